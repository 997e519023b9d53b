using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Agent that repaths toward a moving Transform. It walks straight at the target once its path is
/// used up.
/// </summary>
public class ChaseTransform : MonoBehaviour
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
    /// If true, the script is currently searching for a path.
    /// </summary>
    bool searching;

    /// <summary>
    /// Target we are chasing.
    /// </summary>
    public Transform target;

    /// <summary>
    /// Used by actual path follower.
    /// </summary>
    List<Vector3> path = new List<Vector3>();

	private float m_StartHeight;

	/// <summary>
	/// Last normalized movement direction written by Move. It is zero when already at the point.
	/// </summary>
	public Vector3 m_Direction;

    /// <summary>
    /// If true, the agent draws its path.
    /// </summary>
    public bool showGizmo = false;

    /// <summary>
    /// Color of the path. Random variation assined at Start.
    /// </summary>
    Color gizmoColor;

	/// <summary>
	/// When false, Move neither turns nor moves the agent. Path points are still removed only on
	/// arrival.
	/// </summary>
	public bool m_CanMove = true;

    void Start()
    {
		m_StartHeight = transform.position.y;
        StartCoroutine(CustomUpdate());
        gizmoColor = new Color(Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), 1);
    }

    /// <summary>
    /// Custom update.
    /// !!! Before testing, set execution order on PathFinder to a value higher than PathFollower !!!
    /// </summary>
    IEnumerator CustomUpdate()
    {
        yield return new WaitForSeconds(0.1f);
        
        gridSize = NodeGeneratorC.GetGridSize();

        while (true)
        {
            if (target != null)
            {
                // Repaths only when the target has moved more than one grid cell from the last
                // path end. This is checked every 0.5 s.
                if (Vector3.Distance(target.position, currentDestination) > gridSize * 1f)
                {
                    // Start seraching
                    if (!searching)
                        SearchPath(target.position);
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    void Update()
    {
        if (path.Count > 0)
        {
            // First key in the key value pair
            Vector3 currentPoint = path[0];

            Move(currentPoint);

            // If close enough, remove this point
            if (Vector3.Distance(transform.position, new Vector3(currentPoint.x, transform.position.y, currentPoint.z)) < 0.1f)
            {
                path.RemoveAt(0);
            }
        }
        // No path left, move straight towards the target
        else if (target)
        {
            // With no path left, the agent heads straight for the target every frame.
            Move(target.position);
        }
    }

    void Move(Vector3 point)
    {
		if (m_CanMove)
		{
			// Get direction the game object should look at
			point.y = transform.position.y;

			// Start rotating to look at next point
			Vector3 direction = point - transform.position;

            // With more than two points left, the agent faces two points ahead to smooth turns.
            // Movement still goes toward the given point.
            if (path.Count > 2)
            {
                direction = path[2] - transform.position;
            }

            // Flattened so the agent only turns around the vertical axis.
            direction.y = 0;

			if (direction != Vector3.zero)
			{
				// Get direction the game object should look at
				Quaternion lookRotation = Quaternion.LookRotation(direction);
				// Smoothly rotate towards the next point
				transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 15);
			}

			// Calculate distance from point
			float dis = Vector3.Distance(transform.position, point);
			
			// Calculate direction of travel
			Vector3 velocity = (point - transform.position).normalized;

			m_Direction = velocity;
			// Apply movement
			transform.Translate(velocity * Mathf.Min(dis, moveSpeed * Time.deltaTime), Space.World);
		}
    }

    /// <summary>
    /// Path search delegate.
    /// </summary>
    /// <param name="point">Position to move to.</param>
    void SearchPath(Vector3 point)
    {
        // Blocks further searches until SetPath runs.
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
