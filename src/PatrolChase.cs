using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Patrols waypoints, and walks straight at the target while it is in range and in sight.
/// </summary>
public class PatrolChase : MonoBehaviour
{
    /// <summary>
    /// AI's state.
    /// </summary>
    enum _State { Patroling, Chasing };
    /// <summary>
    /// Starts as Patroling, the enum's first value.
    /// </summary>
    _State state;

    /// <summary>
    /// Waypoint list.
    /// </summary>
    public Transform[] waypoints;
    private int currentWP;

    /// <summary>
    /// Target we are chasing.
    /// </summary>
    public Transform target;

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
    /// Radius used to detect the player by the agent.
    /// </summary>
    public float chaseRange = 5;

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
        yield return null;

        if (waypoints != null && waypoints.Length > 0)
        {
            SearchPath(waypoints[currentWP].position);
        }
    }
    
    /// <summary>
    /// Performs the state functions.
    /// Checks if target is close enough. If so, it will check for lineOfSight. 
    /// This prevents the AI to see the target is infinite range and only perform the LOS if the target is close enough.
    /// </summary>
    void Update()
    {
        // Patrol
        if (state == _State.Patroling)
        {
            if (path.Count > 0)
            {
                // First key in the key value pair
                Vector3 currentPoint = path[0];

                Move(currentPoint);

                // If close enough, remove this point
                if (Vector3.Distance(transform.position, currentPoint) < 0.02f)
                {
                    path.RemoveAt(0);
                }

                // Last point removed, move on to next waypoint
                if (path.Count == 0)
                {
                    // Runs once per drained path, as in Patrol.
                    StartCoroutine(DestinationReached());
                }
            }
        }
        // Chase
        else if (state == _State.Chasing && target != null)
        {
            // If close enough, estimate end point
            Move(target.position);
        }


        // State updates
        if (target != null)
        {
            // The range test comes first, so the linecast runs only within chaseRange.
            if (Vector3.Distance(target.position, transform.position) <= chaseRange)
            {
                // Cast a ray towards target
                LayerMask mask = 1 << NodeGeneratorC.nodeGenerator.walkableLayer;
                // The mask excludes the walkable layer. A hit on any other collider between the
                // two points counts as blocked sight.
                if (!Physics.Linecast(transform.position, target.position, ~mask))
                {
                    if (state != _State.Chasing)
                    {
                        state = _State.Chasing;
                    }
                }
                // Target is wrapped in a wall! Unable to detect
                else
                {
                    if (state == _State.Chasing)
                    {
                        // Player is in chasing state
                        // Lost player, resume patrolling
                        state = _State.Patroling;
                        // Repaths to the waypoint it was heading for, since the patrol path was
                        // not followed during the chase.
                        ResumePatrol();
                    }
                }
            }
            // In case the target is out of range, and the AI is in chasing state, resume patrolling
            else if (state == _State.Chasing)
            {
                state = _State.Patroling;
                ResumePatrol();
            }
        }
        // Target destroyed while chasing, resume patrolling
        else if (state == _State.Chasing)
        {
            // Also covers a target that was destroyed or unassigned mid-chase.
            state = _State.Patroling;
            ResumePatrol();
        }
    }

    /// <summary>
    /// Unlike ChaseTransform, height is not flattened, so the agent can pitch toward points above
    /// or below it.
    /// </summary>
    void Move(Vector3 point)
    {
        // Start rotating to look at next point
        Vector3 direction = point - transform.position;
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

        // Apply movement
        transform.Translate(velocity * Mathf.Min(dis, moveSpeed * Time.deltaTime), Space.World);
    }
    
    /// <summary>
    /// Called when the AI is unable to see the player. Called once.
    /// </summary>
    void ResumePatrol()
    {
        if (waypoints != null && waypoints.Length > 0)
            SearchPath(waypoints[currentWP].position);
    }

    /// <summary>
    /// Called when destination is reached.
    /// </summary>
    /// <returns>Next waypoint delay.</returns>
    IEnumerator DestinationReached()
    {
        // Delay before continuing the patrolling
        yield return new WaitForSeconds(delayAtWaypoint);

        // Move to next waypoint then start pathfinding
        currentWP++;
        if (currentWP >= waypoints.Length)
            currentWP = 0;

        SearchPath(waypoints[currentWP].position);
    }
    
    /// <summary>
    /// Searches the pahway.
    /// </summary>
    /// <param name="point">Target to move to.</param>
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
        if (showGizmo && path != null && path.Count > 0)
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
