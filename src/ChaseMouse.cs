using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Agent that repaths to the point under the mouse cursor and walks the returned path point by
/// point.
/// </summary>
public class ChaseMouse : MonoBehaviour
{
    /// <summary>
    /// Current destination.
    /// </summary>
    Vector3 currentDestination;

    /// <summary>
    /// The agent's move speed.
    /// </summary>
    public float moveSpeed = 5;

    /// <summary>
    /// The agent's height. Determines the lowest angle the agent can rotate up or down from the ground.
    /// </summary>
    public float agentHeight = 1;

    /// <summary>
    /// Node grid size. Assigned from the spawner.
    /// </summary>
    float gridSize;

    /// <summary>
    /// Last mouse position.
    /// </summary>
    Vector3 lastMousePos;

    /// <summary>
    /// If true, the script is currently searching for a path.
    /// </summary>
    bool searching;

    /// <summary>
    /// Used by actual path follower.
    /// </summary>
    List<Vector3> path = new List<Vector3>();

    /// <summary>
    /// If true, the agent draws its path.
    /// </summary>
    public bool showGizmo = false;

    /// <summary>
    /// Color of the path. Random variation assined at Start.
    /// </summary>
    Color gizmoColor;

    void Start()
    {
        // The coroutine runs up to its first wait right away, before gizmoColor is set.
        StartCoroutine(CustomUpdate());
        gizmoColor = new Color(Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), 1);
    }
    
    /// <summary>
    /// Custom update.
    /// !!! Before testing, set execution order on PathFinder to a value higher than PathFollower !!!
    /// </summary>
    /// <returns>Delay at the start of the function</returns>
    IEnumerator CustomUpdate()
    {
        yield return new WaitForSeconds(0.1f);
        
        // Grid size is read only after the first 0.1 s wait. Until then it is zero.
        gridSize = NodeGeneratorC.GetGridSize();

        // Polls every 0.1 s rather than every frame.
        while (true)
        {
            // If the mouse has moved
            if (lastMousePos != Input.mousePosition && !searching)
            {
                // Recorded only while not searching. A cursor move during a search is picked up on
                // the next poll after SetPath clears the flag.
                lastMousePos = Input.mousePosition;
                // Cast a ray from the camera towards the mouse's position in 3D world space 
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                // Store what the ray hits
                RaycastHit hit;

                // Inifinite ray cast
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    // If the mouse is away from destination
                    if (Vector3.Distance(hit.point, currentDestination) > gridSize * 1f)
                    {
                        // Reached only when the hit point is more than one grid cell from the
                        // current destination. With gridSize 0.5, small cursor moves under 0.5
                        // units do not repath. The target is raised by half agentHeight.
                        if (!searching)
                            // Start seraching
                            SearchPath(hit.point + new Vector3(0, agentHeight / 2, 0));
                    }
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// My vector3 move code. Looks at the path, goes to the next point and checks if its already there, then backs it up. 
    /// </summary>
    void Update()
    {
        if (path.Count > 0)
        {
            // First key in the key value pair
            Vector3 currentPoint = path[0];
            
            // Start rotating to look at next point
            Vector3 direction = currentPoint - transform.position;
            // LookRotation is skipped for a zero vector, which happens when standing on the point.
            if (direction != Vector3.zero)
            {
                // Get direction the game object should look at
                Quaternion lookRotation = Quaternion.LookRotation(direction);
                // Smoothly rotate towards the next point
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 15);
            }

            // Calculate distance from point
            float dis = Vector3.Distance(transform.position, currentPoint);
            
            // Calculate direction of travel
            Vector3 velocity = (currentPoint - transform.position).normalized;
            
            // Apply movement
            transform.Translate(velocity * Mathf.Min(dis, moveSpeed * Time.deltaTime), Space.World);

            // If close enough, remove this point
            if (Vector3.Distance(transform.position, currentPoint) < 0.1f)
            {
                // The step is clamped to the remaining distance, so the agent does not overshoot.
                // The point is dropped within 0.1 units.
                path.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Path search delegate.
    /// </summary>
    /// <param name="point">Position to move to.</param>
    void SearchPath(Vector3 point)
    {
        // Set before calling, so the poll loop starts no new search until SetPath clears it.
        searching = true;
        // Call pathfinder
        PathFinderC.GetPath(transform.position, point, SetPath);
    }
    
    /// <summary>
    /// Set callback for pathfinding.
    /// </summary>
    /// <param name="p">Returning path.</param>
    void SetPath(List<Vector3> p)
    {
        // Path
        path = p;

        // Final position must be the final node
        if (p.Count > 0)
        {
            // An empty path leaves currentDestination unchanged, so the next poll compares against
            // the old destination.
            currentDestination = p[p.Count - 1];
        }

        // Path search complete
        searching = false;
    }

    void OnDrawGizmos()
    {
        if (showGizmo)
        {
            if (path != null && path.Count > 0)
            {
                //The start line is drawn from the agent's position to the first node's position
                Gizmos.color = gizmoColor;
                Gizmos.DrawLine(transform.position, path[0]);

                //Draw a line between each node
                for (int i = 1; i < path.Count; i++)
                {
                    Gizmos.DrawLine(path[i - 1], path[i]);
                }
            }
        }
    }
}
