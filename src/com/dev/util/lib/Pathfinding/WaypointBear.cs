using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
    /// <summary>
    /// The bear's walker: loops over its path as WaypointAgent's looping walk does. EnemyBearScrip
    /// holds it (move false) when it turns toward waypoint 0, fires its bursts and lets it go.
    /// </summary>
    public class WaypointBear : MonoBehaviour
    {
        public Path path;
        public int currentWaypoint = 1;
        public bool move = true;
        public bool checkMove;
        // Units per second.
        public float speed = 4f;
        public int HP = 10;
        private Vector3 velocity;
        private bool check_cong_number = true;

        void Start()
        {
            currentWaypoint = 1;
            check_cong_number = true;
            // Placed on waypoint 0 while heading for waypoint 1, as WaypointAgent.
            if (path != null && path.isValidWaypointIndex(currentWaypoint))
            {
                transform.position = path.waypointList[0].waypointPos;
            }
        }

        void Update()
        {
            if (path != null)
            {
                if (path.isReachWaypoint(transform.position, currentWaypoint))
                {
                    checkMove = false;
                    check_cong_number = true;
                    currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                    this.transform.LookAt(GameObject.Find("Rambo").transform);
                }
                else
                {
                    if (path.isValidWaypointIndex(currentWaypoint) && move)
                    {
                        checkMove = true;
                        // Counted in RamboState.number_enemy once per trip out of waypoint 0, as
                        // WaypointAgent; EnemyBearScrip takes it off when the bear leaves its stop.
                        if (currentWaypoint == 1 && check_cong_number)
                        {
                            RamboState.number_enemy++;
                            check_cong_number = false;
                        }
                        velocity = (path.waypointList[currentWaypoint].waypointPos - this.transform.position).normalized * speed * Time.deltaTime;
                        transform.position += velocity;
                        if (velocity != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(velocity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each head shot takes one HP; the last one scores the kill and removes the bear.
        /// </summary>
        public void head_shot()
        {
            GameObject.Find("Cube").GetComponent<Control>().play_headshot();
            HP = HP - 1;
            if (HP <= 0)
            {
                // Gives back its place in RamboState.number_enemy if it holds one, with the same
                // three tests as WaypointAgent's kills.
                if (currentWaypoint != 0 && currentWaypoint != 1)
                {
                    RamboState.number_enemy = RamboState.number_enemy - 1;
                }
                if (currentWaypoint == 1 && checkMove == true)
                {
                    RamboState.number_enemy = RamboState.number_enemy - 1;
                }
                if (currentWaypoint == 0 && checkMove == false)
                {
                    RamboState.number_enemy = RamboState.number_enemy - 1;
                }
                RamboState.score += 100;
                RamboState.combo += 1;
                GetComponent<EnemyBearScrip>().Dead();
            }
        }
    }
}
