using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
    /// <summary>
    /// A route of waypoints that a WaypointAgent or WaypointBear walks.
    /// </summary>
    public class Path : MonoBehaviour
    {
        public Waypoint[] waypointList = new Waypoint[0];
        // A walker counts as arrived within this distance. It must be larger than one frame's step
        // of the fastest walker (WaypointAgent.speed_lon, 6 units/s, is 0.2 a frame at 30 fps), or
        // a walker could step past its waypoint.
        public float reachDistance = 0.5f;

        public bool isValidWaypointIndex(int index)
        {
            return index >= 0 && index < waypointList.Length;
        }

        /// <summary>
        /// False for an index outside the list: the walkers ask this before they check the index.
        /// </summary>
        public bool isReachWaypoint(Vector3 pos, int index)
        {
            return isValidWaypointIndex(index) && Vector3.Distance(pos, waypointList[index].waypointPos) <= reachDistance;
        }
    }
}
