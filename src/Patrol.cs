using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Walks a loop of waypoints, pathing to each in turn and pausing at every one.
/// </summary>
public class Patrol : MonoBehaviour
{
    /// <summary>
    /// Waypoint list.
    /// </summary>
    public Transform[] waypoints;
    /// <summary>
    /// Index into waypoints; it wraps back to 0 after the last one.
    /// </summary>
    private int currentWP;

    /// <summary>
    /// The agent's move speed.
    /// </summary>
    public float moveSpeed = 5;

    /// <summary>
    /// Delay before continuing the path at any waypoint.
    /// </summary>
    public float delayAtWaypoint = 1;

    /// <summary>
    /// Used by actual path follower.
    /// </summary>
    List<Vector3> path = new List<Vector3>();

    /// <summary>
    /// If true, the agent draws its path.
    /// </summary>
    public bool showGizmo = true;

    /// <summary>
    /// Color of the path. Random variation assined at Start.
    /// </summary>
    Color gizmoColor;

    void Start()
    {
        StartCoroutine(DelayStart());
        gizmoColor = new Color(Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), 1);
    }

    IEnumerator DelayStart()
    {
        // Waits one frame before the first search.
        yield return null;

        if (waypoints != null && waypoints.Length > 0)
        {
            SearchPath(waypoints[currentWP].position);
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
            if (Vector3.Distance(transform.position, currentPoint) < 0.02f)
            {
                // The 0.02 tolerance is tighter than the chase scripts' 0.1, so the agent settles
                // closer to each point.
                path.RemoveAt(0);
            }

            // Last point removed, move on to next waypoint
            if (path.Count == 0)
            {
                // Started only on the frame the last point is removed. On later frames the path is
                // empty, so this block is skipped.
                StartCoroutine(DestinationReached());
            }
        }
    }

    /// <summary>
    /// Actions done after destination is reached.
    /// </summary>
    /// <returns>Delay at waypoint.</returns>
    IEnumerator DestinationReached()
    {
        // Delay before continuing the path
        yield return new WaitForSeconds(delayAtWaypoint);

        // Move to next waypoint
        currentWP++;
        // Wraps around; with 3 waypoints the order is 0, 1, 2, 0, ...
        if (currentWP >= waypoints.Length)
            currentWP = 0;

        SearchPath(waypoints[currentWP].position);
    }

    /// <summary>
    /// Path search delegate.
    /// </summary>
    /// <param name="point">Position to move to.</param>
    void SearchPath(Vector3 point)
    {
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
    }

    void OnDrawGizmos()
    {
        if (showGizmo)
        {
            // Draw path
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

            // Draw sphere on target
            if (waypoints != null && waypoints.Length > 0)
                Gizmos.DrawSphere(waypoints[currentWP].position, 0.15f);
        }
    }
}
