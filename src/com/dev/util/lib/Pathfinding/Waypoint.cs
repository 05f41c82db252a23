using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
    /// <summary>
    /// One point of a Path.
    /// </summary>
    [System.Serializable]
    public class Waypoint
    {
        public Vector3 waypointPos;
    }
}
