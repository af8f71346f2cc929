/*
 * Walks a worm between the GameObjects in its posArr, at the worm's moveSpeed. OnStart heads for
 * the nearest waypoint. Once HasArrived holds, OnUpdate waits waypointPauseDuration, then picks
 * the next waypoint in order or at random. Random picks never repeat the current waypoint when
 * there are two or more. waypointReachedTime is -1 while travelling and holds the arrival time
 * while paused. The task keeps running.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    using BehaviorDesigner.Runtime;
    using BehaviorDesigner.Runtime.Tasks;

    [TaskDescription("Patrol around the specified waypoints using PolyNav.")]
    [TaskCategory("Movement/PolyNav")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}PatrolIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=7")]
    public class MonsterPatrol : PolyNavMovement
    {
        [Tooltip("Should the agent patrol the waypoints randomly?")]
        public SharedBool randomPatrol = false;
        [Tooltip("The length of time that the agent should pause when arriving at a waypoint")]
        public SharedFloat waypointPauseDuration = 0;
        [Tooltip("The waypoints to move to")]
        private SharedGameObjectList waypoints;
        private int waypointIndex;
        private float waypointReachedTime;
        
        
        Transform box;
        V_Worm worm;

        public override void OnStart()
        {
        	worm = base.GetComponent<V_Worm>();
        	
        	// Both come from the V_Worm on every start, replacing any waypoints set in the tree.
        	speed = worm.moveSpeed;
    		waypoints = worm.posArr;
        	
        
            base.OnStart();

            // Move towards the closest waypoint at the start.
            var closestSqrDistance = Mathf.Infinity;
            for (int i = 0; i < waypoints.Value.Count; ++i) {
                float sqrDistance;
                // Only a strictly nearer waypoint replaces the best, so ties keep the lower index;
                // an empty list leaves waypointIndex unchanged.
                if ((sqrDistance = Vector3.Magnitude(transform.position - waypoints.Value[i].transform.position)) < closestSqrDistance) {
                    closestSqrDistance = sqrDistance;
                    waypointIndex = i;
                }
            }
            waypointReachedTime = -1;
            SetDestination(Target(), false);
        }

        // Pause for a moment if the agent has arrived at a waypoint.
        public override TaskStatus OnUpdate()
        {

            // Re-read every update, so changes to worm.moveSpeed take effect mid-patrol.
            UpdateSpeed(worm.moveSpeed);
            
            if (HasArrived()) {
                // -1 means not yet timed, so the arrival time is taken only on the first arrived
                // update.
                if (waypointReachedTime == -1) {
                    waypointReachedTime = Time.time;
                }
                // The agent has waited at the waypoint for the specified duration - it's time to move on.
                if (waypointReachedTime + waypointPauseDuration.Value <= Time.time) {
                    if (randomPatrol.Value) {
                        // There is at most a single waypoint - set the index to 0.
                        if (waypoints.Value.Count <= 1) {
                            waypointIndex = 0;
                        } else { // Don't recalculate the current waypoint.
                            var newWaypointIndex = waypointIndex;
                            // Redraws until the index differs; integer Random.Range never returns
                            // Count, and with two waypoints this alternates.
                            while (newWaypointIndex == waypointIndex) {
                                newWaypointIndex = Random.Range(0, waypoints.Value.Count);
                            }
                            waypointIndex = newWaypointIndex;
                        }
                    } else {
                        // Example: with 3 waypoints, index 2 wraps to 0.
                        waypointIndex = waypoints.Value.Count > 0 ? (waypointIndex + 1) % waypoints.Value.Count : 0;
                    }
                    SetDestination(Target(), false);
                    waypointReachedTime = -1;
                }
            }
            
            
           
            return TaskStatus.Running;
        }

        // Return the position to move to.
        private Vector3 Target()
        {
            // An index at or past the end holds the agent at its own position instead of throwing.
            if (waypointIndex >= waypoints.Value.Count) {
                return transform.position;
            }
            return waypoints.Value[waypointIndex].transform.position;
            
        }

        // Restart all of the public variables.
        public override void OnReset()
        {
            base.OnReset();

            randomPatrol = false;
            waypointPauseDuration = 0;
            waypoints = null;
        }
    }
}
