/*
 * Moves one enemy along a Path of waypoints and handles its deaths and respawns. Start sets a
 * per-level cap, max_number, from RamboState.level and mode, copies the Inspector lives into
 * working fields and puts the agent on waypoint 0. Each Update runs, in order, a VIP kill latch,
 * the hit blink, removal once mang reaches 0, the respawn delay, a gate against the shared
 * RamboState.number_enemy count, and a step toward currentWaypoint. The four kill methods (shot,
 * head_shot, head_shot_vip, kill_grenade) share most of one sequence. They pay a reward, lower the
 * shared count when this agent was counted, hide the agent and spend one of mang. They then send
 * it back to waypoint 0 with a new 1–4 s delay and update achievement counters.
 */
using System;
using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
    /// <summary>
    /// Waiting, walking and dying are encoded by three fields together: time against time_delay,
    /// currentWaypoint and checkMove. Every kill method sets them to time 0, currentWaypoint 1 and
    /// checkMove false. Update reads that as a hidden agent sitting on waypoint 0, waiting for its
    /// delay before the spawn gate may show it.
    /// </summary>
    public class WaypointAgent : MonoBehaviour
    {
        /// <summary>
        /// Speed for a leg whose gait roll (z, or a in the non-looping branch) is 2 or more; it
        /// goes with the chay animation bool.
        /// </summary>
        public float speed_run = 4f;
        /// <summary>
        /// Speed for a gait roll of 0 or 1, two of the ten values Random.Range(0, 10) can return;
        /// it goes with the lon animation bool.
        /// </summary>
        public float speed_lon = 6f;
        /// <summary>
        /// Waypoint 0 of path.waypointList is the spawn point that Start and every kill method move
        /// the agent back to. The kill methods therefore expect a non-null path with at least one
        /// waypoint.
        /// </summary>
        public Path path;
        /// <summary>
        /// Index of the waypoint being walked toward. Value 1 with checkMove false means the agent
        /// sits on waypoint 0 waiting to leave, which is the state the spawn gate and the
        /// number_enemy bookkeeping test for. Start and each kill reset it to 1.
        /// </summary>
        public int currentWaypoint = 1;
        /// <summary>
        /// When true, the agent laps the path, and both the respawn delay and the spawn gate hold
        /// back its movement. When false, it walks until currentWaypoint equals
        /// destinationWaypoint, and neither of those checks applies to movement.
        /// </summary>
        public bool isLooping = true;
        /// <summary>
        /// Clearing this holds the agent in place without hiding it; arrival checks and the spawn
        /// gate still run.
        /// </summary>
        public bool move = true;
        /// <summary>
        /// xuong and model are hidden and shown together with the BoxCollider by the spawn gate and
        /// by each kill; model alone is also toggled by the hit blink.
        /// </summary>
        public GameObject xuong;
        public GameObject model;
        /// <summary>
        /// Hits per life for shot, and for head_shot while RamboState.state_sung is under 3. With
        /// 2, the first hit blinks and the second kills.
        /// </summary>
        public int HP = 2;
        /// <summary>
        /// Lives before the object is destroyed. Start adjusts it by mode before copying it into
        /// mang: mode 1 turns 3 into 2, and mode 3 turns 3 into 4.
        /// </summary>
        public int MANG = 3;
        /// <summary>
        /// Chooses whether the first appearance waits a random 0–6 whole seconds or none. Every
        /// kill method sets 1–4 s for later respawns whatever this is.
        /// </summary>
        public bool check_delay = true;
        /// <summary>
        /// Starts at 0, so the first moving frame has zero velocity. It is set after the step each
        /// frame, so a gait change takes effect one frame later.
        /// </summary>
        private float speed;
        /// <summary>
        /// Read only when isLooping is false. currentWaypoint stays within 0..Length-1 through the
        /// modulo advance, so a value outside that range is never matched and the agent keeps
        /// walking.
        /// </summary>
        public int destinationWaypoint;
        private Vector3 velocity;
        /// <summary>
        /// True while stepping toward currentWaypoint; false after arriving, after a kill and
        /// before the first step. The spawn gate only runs while it is false, and the kill methods
        /// read it to decide whether this agent is counted in number_enemy.
        /// </summary>
        public bool checkMove;

        private Animator ani; 
        /// <summary>
        /// Latch so that number_enemy is raised once per departure from waypoint 0 rather than
        /// every frame. It is re-armed at each arrival in the looping branch and by every kill.
        /// </summary>
        private bool check_cong_number = true;
        /// <summary>
        /// Seconds before the agent may act. It is a whole number despite the float type, because
        /// the int overload of Random.Range fills it.
        /// </summary>
        private float time_delay;
        /// <summary>
        /// Counts up from 0 and stops growing just past time_delay; the kill methods reset it to 0
        /// to start a new wait.
        /// </summary>
        private float time;
        private int hp;
        /// <summary>
        /// Update destroys the object on the first frame this is 0 or less.
        /// </summary>
        private int mang;
        /// <summary>
        /// Prefab created at the death spot, offset by EnemyScrip.lech, by shot, head_shot and
        /// head_shot_vip; kill_grenade creates none.
        /// </summary>
        public GameObject chuotgia;
        /// <summary>
        /// Gait roll for the current leg in the looping branch. It is 0 until the first waypoint is
        /// reached, so the first leg uses speed_lon.
        /// </summary>
        private int z;
        /// <summary>
        /// Set by a hit that does not kill; Update then plays a 0.3 s blink of model and clears it
        /// again.
        /// </summary>
        private bool check_nhap_nhay;
        private float time_nhap_nhay;
        /// <summary>
        /// A value of 1 or 2 ties this agent to RamboState.check_hostage1 or check_hostage2, which
        /// any kill sets to false; other values touch neither.
        /// </summary>
        public int state_hostage;
        /// <summary>
        /// Result of the last spawn-gate check. The looping branch moves only while it is true, and
        /// it keeps its value while the agent is away from waypoint 0.
        /// </summary>
        private bool check_number_enemy;
        /// <summary>
        /// Cap on RamboState.number_enemy below which this agent may leave waypoint 0; it is set
        /// once in Start.
        /// </summary>
        private int max_number;
        /// <summary>
        /// With time_checkvip, a local latch for the VIP kill, so that a raised
        /// RamboState.check_vip kills this agent once per 2 s rather than every frame.
        /// </summary>
        private bool check_vip;
        private float time_checkvip;

        /// <summary>
        /// Unity runs this before the first Update. It sets max_number, the working lives and the
        /// first delay, and places the agent on waypoint 0.
        /// </summary>
        void Start()
        {
            check_vip = false;
            time_checkvip = 0;
            currentWaypoint = 1;

            // Per-level cap on agents out at once. A level outside 1–50 matches no case and leaves
            // max_number at its default 0. The gate in Update then counts as full whenever
            // number_enemy is 0 or more, unless mode 3 or check_huongdan 0 changes the cap below.
            switch (RamboState.level)
            {
                case 1:
                    this.max_number = 1;
                    break;
                case 2:
                    this.max_number = 1;
                    break;
                case 3:
                    this.max_number = 1;
                    break;
                case 4:
                    this.max_number = 2;
                    break;
                case 5:
                    this.max_number = 2;
                    break;
                case 6:
                    this.max_number = 2;
                    break;
                case 7:
                    this.max_number = 3;
                    break;
                case 8:
                    this.max_number = 3;
                    break;
                case 9:
                    this.max_number = 2;
                    break;
                case 10:
                    this.max_number = 2;
                    break;
                case 11:
                    this.max_number = 2;
                    break;
                case 12:
                    this.max_number = 2;
                    break;
                case 13:
                    this.max_number = 2;
                    break;
                case 14:
                    this.max_number = 3;
                    break;
                case 15:
                    this.max_number = 3;
                    break;
                case 16:
                    this.max_number = 4;
                    break;
                case 17:
                    this.max_number = 5;
                    break;
                case 18:
                    this.max_number = 5;
                    break;
                case 19:
                    this.max_number = 2;
                    break;
                case 20:
                    this.max_number = 3;
                    break;
                case 21:
                    this.max_number = 3;
                    break;
                case 22:
                    this.max_number = 3;
                    break;
                case 23:
                    this.max_number = 3;
                    break;
                case 24:
                    this.max_number = 4;
                    break;
                case 25:
                    this.max_number = 4;
                    break;
                case 26:
                    this.max_number = 4;
                    break;
                case 27:
                    this.max_number = 5;
                    break;
                case 28:
                    this.max_number = 5;
                    break;
                case 29:
                    this.max_number = 2;
                    break;
                case 30:
                    this.max_number = 3;
                    break;
                case 31:
                    this.max_number = 3;
                    break;
                case 32:
                    this.max_number = 4;
                    break;
                case 33:
                    this.max_number = 4;
                    break;
                case 34:
                    this.max_number = 4;
                    break;
                case 35:
                    this.max_number = 5;
                    break;
                case 36:
                    this.max_number = 5;
                    break;
                case 37:
                    this.max_number = 5;
                    break;
                case 38:
                    this.max_number = 5;
                    break;
                case 39:
                    this.max_number = 2;
                    break;
                case 40:
                    this.max_number = 2;
                    break;
                case 41:
                    this.max_number = 3;
                    break;
                case 42:
                    this.max_number = 4;
                    break;
                case 43:
                    this.max_number = 4;
                    break;
                case 44:
                    this.max_number = 4;
                    break;
                case 45:
                    this.max_number = 5;
                    break;
                case 46:
                    this.max_number = 5;
                    break;
                case 47:
                    this.max_number = 5;
                    break;
                case 48:
                    this.max_number = 5;
                    break;
                case 49:
                    this.max_number = 2;
                    break;
                case 50:
                    this.max_number = 2;
                    break;
            }
            // Mode 1 lowers the cap and the lives by one but keeps at least 1 agent and 2 lives.
            // For example, level 4 gives cap 2 → 1 and MANG 3 → 2, while a MANG of 2 is left as
            // is.
            if (RamboState.mode == 1)
            {
                if (max_number > 1)
                {
                    max_number -= 1;
                }
                if (MANG > 2)
                {
                    MANG -= 1;
                }
            }
            // Mode 3 raises both by one with no upper bound; for example, level 17 gives cap 5 → 6
            // and MANG 3 → 4.
            if (RamboState.mode == 3)
            {
                max_number += 1;
                MANG += 1;
            }
            // check_huongdan 0 forces the cap to 5 after the mode changes, so it wins over both;
            // MANG keeps its mode value.
            if (RamboState.check_huongdan == 0)
            {
                max_number = 5;
            }
            check_cong_number = true;
            check_number_enemy = true;
            check_nhap_nhay = false;
            time_nhap_nhay = 0;
            // hp and mang are the working copies. HP and MANG stay as the Inspector values, so
            // shot() and head_shot() can refill hp from HP after each death.
            hp = HP;
            mang = MANG;
            // Range(0, 7) is the int overload, so the first wait is 0..6 whole seconds. With
            // check_delay off, time passes 0 on the first Update and the agent may leave at once
            // if the gate allows.
            if (check_delay)
            {
                time_delay = UnityEngine.Random.Range(0, 7);
            }
            else
            {
                time_delay = 0;
            }

            // The Animator is cached once and given SetBool calls on every moving frame, so the
            // object needs an Animator component.
            ani = this.gameObject.GetComponent<Animator>();
            // Placement needs isValidWaypointIndex to accept index 1, the first waypoint walked
            // to. The agent then starts on waypoint 0 facing its first leg. Otherwise it stays at
            // its scene position and one of the two messages below reports which part is absent.
            if (path != null && path.isValidWaypointIndex(currentWaypoint))
            {
                transform.position = path.waypointList[0].waypointPos;
            }
            else
            {
                if (path == null)
                {
                    Debug.Log("The WaypointAgent of \"" + this.name + "\" doesn't have any Path.\n- You need to create a new Path, then drag and drop into WaypointAgent Path field.\n- To create Path, you have to select this GameObject and find: AI Extension -> Pathfinding -> Waypoint -> Create Path");
                }
                else
                {
                    Debug.Log("The Path in WaypointAgent of \"" + this.name + "\" don't have any Waypoint. You can add more waypoints by select Path, and edit components of that Path");
                }
            }
        }

        // Update is called once per frame
        void Update()
        {
            // RamboState.check_vip is read by every agent, and each agent's own check_vip latch
            // makes it die once per raise. The effect is created at the current spot before
            // head_shot_vip moves the agent to waypoint 0. If the shared flag is still set when
            // the latch clears, the kill repeats.
            if (RamboState.check_vip && !check_vip)
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_effvip(transform.position);
                head_shot_vip();
                check_vip = true;
            }
            // The timer starts in the same frame as the kill, so the latch clears on the first
            // frame time_checkvip goes past 2 s.
            if (check_vip)
            {
                time_checkvip += Time.deltaTime;
                if (time_checkvip > 2f)
                {
                    check_vip = false;
                    time_checkvip = 0;
                }
            }
            // The blink runs only after the respawn delay has passed. model is off from 0 to 0.1
            // s, on until 0.2 s and off until 0.3 s, then on again with the flag cleared. A frame
            // landing exactly on 0.3 matches no branch and leaves model as it is.
            if (check_nhap_nhay && time > time_delay)
            {
                time_nhap_nhay += Time.deltaTime;
                if (time_nhap_nhay < 0.1f)
                {
                    model.SetActive(false);
                }
                if (time_nhap_nhay >= 0.1f && time_nhap_nhay < 0.2f)
                {
                    model.SetActive(true);
                }
                if (time_nhap_nhay >= 0.2f && time_nhap_nhay < 0.3f)
                {
                    model.SetActive(false);
                }
                if (time_nhap_nhay > 0.3f)
                {
                    model.SetActive(true);
                    check_nhap_nhay = false;
                    time_nhap_nhay = 0;
                }
            }
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // once after the last life is spent.
            if (mang <= 0)
            {
                Destroy(this.gameObject);
            }
            // With time_delay 3, time adds deltaTime until it first exceeds 3, say 3.01, and then
            // stops. From then on both the spawn gate (>=) and the movement test (>) pass.
            if (time <= time_delay)
            {
                time += Time.deltaTime;
            }
            // The spawn gate is checked only while the agent sits at waypoint 0 waiting to leave.
            // If the shared number_enemy is under max_number, the agent is shown and armed.
            // Otherwise it is hidden and its collider turned off so it cannot be hit. For example,
            // with max_number 2 and number_enemy 2, this agent stays hidden until a kill lowers
            // the count.
            if (time >= time_delay && currentWaypoint == 1 && !checkMove)
            {
                if (RamboState.number_enemy < max_number)
                {
                    check_number_enemy = true;
                    xuong.SetActive(true);
                    // model is left alone while a blink is running, so the gate does not cut the
                    // blink short.
                    if (!check_nhap_nhay)
                    {
                        model.SetActive(true);
                    }
                    this.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    check_number_enemy = false;
                    xuong.SetActive(false);
                    model.SetActive(false);
                    this.GetComponent<BoxCollider>().enabled = false;

                }

            }
            // A null path skips all movement, though the gate above still shows or hides the
            // agent.
            if (path != null)
            {
                //agent will loop through waypoint forever until we developer pick up the agent
                if (isLooping)
                {
                    // On arrival the agent turns to the object named Rambo, re-arms the count
                    // latch, rolls z for the next leg and advances with modulo so the last
                    // waypoint wraps to 0. With 4 waypoints the index runs 3 → 0 → 1. The LookAt
                    // facing lasts only until the next moving frame sets rotation from velocity.
                    if (path.isReachWaypoint(transform.position, currentWaypoint))//kiem tra den waypoint chua neu den roi thi di den waypoint tiep theo 
                    {
                        checkMove = false;
                        check_cong_number = true;
                        currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                        z = UnityEngine.Random.Range(0, 10);//random toc do
                        this.transform.LookAt(GameObject.Find("Rambo").transform);
                    }

                    else
                    {
                        // Moving needs a valid index, move set, the delay passed and the last gate
                        // result open.
                        if (path.isValidWaypointIndex(currentWaypoint) && move && time > time_delay && check_number_enemy)
                        {
                            checkMove = true;
                            // number_enemy is raised once as the agent leaves waypoint 0, and the
                            // latch then blocks repeats until the next arrival or kill.
                            if (currentWaypoint == 1 && check_cong_number)
                            {
                                RamboState.number_enemy++;
                                check_cong_number = false;
                            }
                            // The step is speed × deltaTime along the normalized direction; for
                            // example, speed 4 at 0.02 s per frame moves 0.08 units. The step is
                            // not clamped to the remaining distance, and arrival is judged by
                            // path.isReachWaypoint on a later frame.
                            velocity = (path.waypointList[currentWaypoint].waypointPos - this.transform.position).normalized * speed * Time.deltaTime;
                            transform.position += velocity;	//add velocity so that actor is moving in the waypoint direction
                            // Skipping LookRotation for a zero vector matters on the first moving
                            // frame, when speed is still 0.
                            if (velocity != Vector3.zero)
                            {
                                transform.rotation = Quaternion.LookRotation(velocity); //rotate to the direction it's heading
                            }
                            ani.SetBool("ban", false);
                            // z was rolled at the last arrival, so one gait holds for the whole
                            // leg. A roll of 0 or 1 gives lon and speed_lon, and 2–9 gives chay
                            // and speed_run. The new speed applies from the next frame's step.
                            if (z < 2)
                            {
                                ani.SetBool("chay", false);
                                ani.SetBool("lon", true);
                                speed = speed_lon;
                            }

                            else
                            {
                                ani.SetBool("chay", true);
                                ani.SetBool("lon", false);
                                speed = speed_run;
                            }
                        }
                    }
                }
                else
                {
                    // In this branch neither the respawn delay nor check_number_enemy is tested,
                    // and number_enemy is never raised. Once currentWaypoint equals
                    // destinationWaypoint nothing moves. Only a kill that resets currentWaypoint
                    // to 1 can start the walk again, provided destinationWaypoint is not 1.
                    if (currentWaypoint != destinationWaypoint)//neu chua den waypoint cuoi cung thi tiep tuc di den waypoint tiep theo
                    {
                        //after arrived at the last waypoint, it doesn't have nextWaypoint, so we need to add more conditional statement___
                        //finished the path not looping
                        if (path.isReachWaypoint(transform.position, currentWaypoint))
                        {
                            // Arrival here advances by modulo and turns to the object named Rambo,
                            // but it rolls no gait and leaves check_cong_number alone.
                            checkMove = false;
                            currentWaypoint = (currentWaypoint + 1) % path.waypointList.Length;
                            this.transform.LookAt(GameObject.Find("Rambo").transform);
                        }
                        else
                        {
                            if (path.isValidWaypointIndex(currentWaypoint) && move)
                            {
                                checkMove = true;
                                velocity = (path.waypointList[currentWaypoint].waypointPos - this.transform.position).normalized * speed * Time.deltaTime;
                                transform.position += velocity;
                                // As in the looping branch, a zero velocity keeps the current facing.
                                if (velocity != Vector3.zero)
                                {
                                    transform.rotation = Quaternion.LookRotation(velocity); //rotate to the direction it's heading
                                }
                                ani.SetBool("ban", false);

                                // The gait is re-rolled every frame in this branch, so the
                                // animation bools and speed can switch from frame to frame, with
                                // about 2 frames in 10 picking lon.
                                int a = UnityEngine.Random.Range(0, 10);
                                if (a < 2)
                                {
                                    ani.SetBool("chay", false);
                                    ani.SetBool("lon", true);
                                    speed = speed_lon;
                                }
                                else
                                {
                                    ani.SetBool("chay", true);
                                    ani.SetBool("lon", false);
                                    speed = speed_run;
                                }

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reacts to a head hit. While RamboState.state_sung is under 3, it costs one hp and kills
        /// only when hp reaches 0, refilling hp afterwards. With state_sung at 3 or more, the else
        /// branch kills at once without touching hp. Either kill also raises the headshot icon,
        /// plays play_headshot and playchuotchet, and may grant the first-headshot achievement.
        /// </summary>
        public void head_shot()
        {
            if (RamboState.state_sung < 3)
            { 
                hp = hp - 1;

                // A hit that leaves both hp and mang above 0 starts the blink. With HP 2, the
                // first hit drops hp to 1 and blinks, and the second drops it to 0 and kills.
                if (hp > 0 && mang > 0)
                {
                    check_nhap_nhay = true;
                }

                if (hp <= 0)
                {
                    // Re-arming the latch lets the next departure from waypoint 0 be counted
                    // again.
                    check_cong_number = true;
                    // The shared count is lowered only in three cases. The agent is heading for
                    // waypoint 2 or later, or walking toward waypoint 1, or has just reached the
                    // last waypoint (currentWaypoint 0, not yet moving). A hidden agent waiting at
                    // waypoint 0 (currentWaypoint 1, not moving) is not subtracted.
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
                    // The reward depends on the tag: 75 for Enemy, 100 for Enemyhippo and 110 for
                    // Enemymonkey. It is added to RamboState.dola with a floating text at the
                    // death spot, and other tags earn nothing.
                    if (this.gameObject.tag == "Enemy")
                    {
                        GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "75");
                        RamboState.dola += 75;
                    }
                    if (this.gameObject.tag == "Enemyhippo")
                    {
                        GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
                        RamboState.dola += 100;
                    }
                    if (this.gameObject.tag == "Enemymonkey")
                    {
                        GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "110");
                        RamboState.dola += 110;
                    }
                    // Clear the hostage flag this agent is tied to, if any.
                    if (state_hostage == 1)
                    {
                        RamboState.check_hostage1 = false;
                    }
                    if (state_hostage == 2)
                    {
                        RamboState.check_hostage2 = false;
                    }
                    // The next respawn waits 1–4 whole seconds, since the int Range excludes its
                    // upper bound, counted from time 0.
                    this.time_delay = UnityEngine.Random.Range(1, 5);
                    time = 0;

                    GameObject.Find("IconHeadshot").GetComponent<dfSprite>().Opacity = 1f;
                    GameObject.Find("Cube").GetComponent<Control>().play_headshot();
                    GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
                    // Hiding the agent and disabling its collider keeps it from being hit while it
                    // waits. currentWaypoint 1 with checkMove false hands it back to the spawn
                    // gate.
                    xuong.SetActive(false);
                    model.SetActive(false);
                    GetComponent<BoxCollider>().enabled = false;
                    checkMove = false;
                    currentWaypoint = 1;
                    // One life is spent here, and Update destroys the object when mang reaches 0,
                    // so with MANG 3 the third kill is the last.
                    mang--;
                    // The prefab is created at the death position, before the agent moves to
                    // waypoint 0 below. The offset needs an EnemyScrip on the same object.
                    Instantiate(chuotgia, transform.position + GetComponent<EnemyScrip>().lech, transform.rotation);
                    // combo rises by one per kill, so the combo > 0 test passes whenever combo was
                    // not negative. The two combo tweens play only while RamboState.hp_rambo is
                    // above 0.
                    RamboState.combo += 1;
                    RamboState.score += 100;
                    if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                    {
                        GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                        GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                    }

                    // The move to waypoint 0 comes after every use of transform.position above
                    // (reward text and prefab), and hp is refilled for the next life.
                    transform.position = path.waypointList[0].waypointPos;
                    hp = HP;
                    // The first-headshot achievement, index 15, is granted only when
                    // check_huongdan is 1. It is saved with PlayerPrefs and flagged in
                    // AchievementState.achievement so it fires once.
                    if (AchievementState.achievement[15] == 0 && RamboState.check_huongdan == 1)
                    {
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "第一次爆头", 2);
                        AchievementState.achievement[15] = 1;
                        PlayerPrefs.SetInt("stateachievement15", 1);
                    }
                    // Per-tag lifetime counters in AchievementState grow by one per kill. Each
                    // threshold is guarded by its own flag in AchievementState.achievement, so its
                    // notice and PlayerPrefs write happen once; for example, the 100th Enemy kill
                    // trips index 16.
                    if (this.gameObject.tag == "Enemy")
                    {
                        AchievementState.number_mouse += 1;
                        if (AchievementState.achievement[16] == 0 && AchievementState.number_mouse >= 100)
                        {
                            AchievementState.achievement[16] = 1;
                            PlayerPrefs.SetInt("stateachievement16", 1);
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "击败 100 老鼠", 2);
                        }
                        if (AchievementState.achievement[17] == 0 && AchievementState.number_mouse >= 300)
                        {
                            AchievementState.achievement[17] = 1;
                            PlayerPrefs.SetInt("stateachievement16", 1);
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("150", "击败 300 老鼠", 2);
                            PlayerPrefs.SetInt("stateachievement17", 1);
                        }
                        if (AchievementState.achievement[18] == 0 && AchievementState.number_mouse >= 1000)
                        {
                            AchievementState.achievement[18] = 1;
                            PlayerPrefs.SetInt("stateachievement16", 1);
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "击败 1000 老鼠", 2);
                            PlayerPrefs.SetInt("stateachievement18", 1);
                        }
                        if (AchievementState.achievement[19] == 0 && AchievementState.number_mouse >= 10000)
                        {
                            AchievementState.achievement[19] = 1;
                            PlayerPrefs.SetInt("stateachievement16", 1);
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("4000", "击败 10000 老鼠", 2);
                            PlayerPrefs.SetInt("stateachievement19", 1);
                        }
                    }
                    // Hippo kills use thresholds 100, 500, 1000 and 2000 on indices 27–30, and the
                    // three higher ones also set index 27 in memory.
                    if (this.gameObject.tag == "Enemyhippo")
                    {
                        AchievementState.number_hippo += 1;
                        if (AchievementState.achievement[27] == 0 && AchievementState.number_hippo >= 100)
                        {
                            AchievementState.achievement[27] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("60", "击败 100 河马", 2);
                            PlayerPrefs.SetInt("stateachievement27", 1);
                        }
                        if (AchievementState.achievement[28] == 0 && AchievementState.number_hippo >= 500)
                        {
                            AchievementState.achievement[28] = 1;
                            AchievementState.achievement[27] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "击败 500 河马", 2);
                            PlayerPrefs.SetInt("stateachievement28", 1);
                        }
                        if (AchievementState.achievement[29] == 0 && AchievementState.number_hippo >= 1000)
                        {
                            AchievementState.achievement[29] = 1;
                            AchievementState.achievement[27] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("600", "击败 1000 河马", 2);
                            PlayerPrefs.SetInt("stateachievement29", 1);
                        }
                        if (AchievementState.achievement[30] == 0 && AchievementState.number_hippo >= 2000)
                        {
                            AchievementState.achievement[30] = 1;
                            AchievementState.achievement[27] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("1300", "击败 2000 河马", 2);
                            PlayerPrefs.SetInt("stateachievement30", 1);
                        }
                    }
                    // Monkey kills use thresholds 100, 500, 1000 and 3000 on indices 31–34.
                    if (this.gameObject.tag == "Enemymonkey")
                    {
                        AchievementState.number_monkey += 1;
                        if (AchievementState.achievement[31] == 0 && AchievementState.number_monkey >= 100)
                        {
                            AchievementState.achievement[31] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("40", "击败 10 猴子", 2);
                            PlayerPrefs.SetInt("stateachievement31", 1);
                        }
                        if (AchievementState.achievement[32] == 0 && AchievementState.number_monkey >= 500)
                        {
                            AchievementState.achievement[32] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("400", "击败 500 猴子", 2);
                            PlayerPrefs.SetInt("stateachievement32", 1);
                        }
                        if (AchievementState.achievement[33] == 0 && AchievementState.number_monkey >= 1000)
                        {
                            AchievementState.achievement[33] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "击败 1000 猴子", 2);
                            PlayerPrefs.SetInt("stateachievement33", 1);
                        }
                        if (AchievementState.achievement[34] == 0 && AchievementState.number_monkey >= 3000)
                        {
                            AchievementState.achievement[34] = 1;
                            GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("2500", "击败 3000 猴子", 2);
                            PlayerPrefs.SetInt("stateachievement34", 1);
                        }
                    }

                }
            }
            else
            {
                // With state_sung 3 or more the kill sequence runs straight away. hp is neither
                // lowered nor refilled here, so it carries its current value into the next life.
                check_cong_number = true;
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
                if (this.gameObject.tag == "Enemy")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "75");
                    RamboState.dola += 75;
                }
                if (this.gameObject.tag == "Enemyhippo")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
                    RamboState.dola += 100;
                }
                if (this.gameObject.tag == "Enemymonkey")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "110");
                    RamboState.dola += 110;
                }
                if (state_hostage == 1)
                {
                    RamboState.check_hostage1 = false;
                }
                if (state_hostage == 2)
                {
                    RamboState.check_hostage2 = false;
                }
                this.time_delay = UnityEngine.Random.Range(1, 5);
                time = 0;

                GameObject.Find("IconHeadshot").GetComponent<dfSprite>().Opacity = 1f;
                GameObject.Find("Cube").GetComponent<Control>().play_headshot();
                // Both sounds play here, as in the hp branch.
                GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
                xuong.SetActive(false);
                model.SetActive(false);
                GetComponent<BoxCollider>().enabled = false;
                checkMove = false;
                currentWaypoint = 1;
                mang--;
                Instantiate(chuotgia, transform.position + GetComponent<EnemyScrip>().lech, transform.rotation);
                RamboState.combo += 1;
                RamboState.score += 100;
                if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                {
                    GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                    GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                }

                transform.position = path.waypointList[0].waypointPos;
                // The achievement updates below are the same as in the hp branch, including the
                // first-headshot check.
                if (AchievementState.achievement[15] == 0 && RamboState.check_huongdan == 1)
                {
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "第一次爆头", 2);
                    AchievementState.achievement[15] = 1;
                    PlayerPrefs.SetInt("stateachievement15", 1);
                }
                if (this.gameObject.tag == "Enemy")
                {
                    AchievementState.number_mouse += 1;
                    if (AchievementState.achievement[16] == 0 && AchievementState.number_mouse >= 100)
                    {
                        AchievementState.achievement[16] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "击败 100 老鼠", 2);
                    }
                    if (AchievementState.achievement[17] == 0 && AchievementState.number_mouse >= 300)
                    {
                        AchievementState.achievement[17] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("150", "击败 300 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement17", 1);
                    }
                    if (AchievementState.achievement[18] == 0 && AchievementState.number_mouse >= 1000)
                    {
                        AchievementState.achievement[18] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "击败 1000 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement18", 1);
                    }
                    if (AchievementState.achievement[19] == 0 && AchievementState.number_mouse >= 10000)
                    {
                        AchievementState.achievement[19] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("4000", "击败 10000 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement19", 1);
                    }
                }
                if (this.gameObject.tag == "Enemyhippo")
                {
                    AchievementState.number_hippo += 1;
                    if (AchievementState.achievement[27] == 0 && AchievementState.number_hippo >= 100)
                    {
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("60", "击败 100 河马", 2);
                        PlayerPrefs.SetInt("stateachievement27", 1);
                    }
                    if (AchievementState.achievement[28] == 0 && AchievementState.number_hippo >= 500)
                    {
                        AchievementState.achievement[28] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "击败 500 河马", 2);
                        PlayerPrefs.SetInt("stateachievement28", 1);
                    }
                    if (AchievementState.achievement[29] == 0 && AchievementState.number_hippo >= 1000)
                    {
                        AchievementState.achievement[29] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("600", "击败 1000 河马", 2);
                        PlayerPrefs.SetInt("stateachievement29", 1);
                    }
                    if (AchievementState.achievement[30] == 0 && AchievementState.number_hippo >= 2000)
                    {
                        AchievementState.achievement[30] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("1300", "击败 2000 河马", 2);
                        PlayerPrefs.SetInt("stateachievement30", 1);
                    }
                }
                if (this.gameObject.tag == "Enemymonkey")
                {
                    AchievementState.number_monkey += 1;
                    if (AchievementState.achievement[31] == 0 && AchievementState.number_monkey >= 100)
                    {
                        AchievementState.achievement[31] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("40", "击败 10 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement31", 1);
                    }
                    if (AchievementState.achievement[32] == 0 && AchievementState.number_monkey >= 500)
                    {
                        AchievementState.achievement[32] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("400", "击败 500 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement32", 1);
                    }
                    if (AchievementState.achievement[33] == 0 && AchievementState.number_monkey >= 1000)
                    {
                        AchievementState.achievement[33] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "击败 1000 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement33", 1);
                    }
                    if (AchievementState.achievement[34] == 0 && AchievementState.number_monkey >= 3000)
                    {
                        AchievementState.achievement[34] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("2500", "击败 3000 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement34", 1);
                    }
                }

            }
        }
        /// <summary>
        /// Kill run from Update when RamboState.check_vip is raised. Unlike head_shot, it skips the
        /// hp check and refill, the headshot icon, playchuotchet and the first-headshot
        /// achievement, and it pays the reward before lowering number_enemy. It still plays
        /// play_headshot, creates the prefab and spends a life.
        /// </summary>
        public void head_shot_vip()
        {
            if (this.gameObject.tag == "Enemy")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "75");
                RamboState.dola += 75;
            }
            if (this.gameObject.tag == "Enemyhippo")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
                RamboState.dola += 100;
            }
            if (this.gameObject.tag == "Enemymonkey")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "110");
                RamboState.dola += 110;
            }
            // Same count rules as head_shot: number_enemy is lowered only for an agent that was
            // counted.
            check_cong_number = true;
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
            if (state_hostage == 1)
            {
                RamboState.check_hostage1 = false;
            }
            if (state_hostage == 2)
            {
                RamboState.check_hostage2 = false;
            }
            this.time_delay = UnityEngine.Random.Range(1, 5);
            time = 0;
            GameObject.Find("Cube").GetComponent<Control>().play_headshot();
            xuong.SetActive(false);
            model.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;
            checkMove = false;
            // Update calls this before its mang check, so a VIP kill that spends the last life is
            // followed by Destroy in the same frame.
            currentWaypoint = 1;
            mang--;
            Instantiate(chuotgia, transform.position + GetComponent<EnemyScrip>().lech, transform.rotation);
            RamboState.combo += 1;
            RamboState.score += 100;
            if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
            {
                GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
            }

            // The move to waypoint 0 comes after the prefab is created, and hp keeps whatever
            // value it had.
            transform.position = path.waypointList[0].waypointPos;
            // Achievement counters and thresholds are as in head_shot.
            if (this.gameObject.tag == "Enemy")
            {
                AchievementState.number_mouse += 1;
                if (AchievementState.achievement[16] == 0 && AchievementState.number_mouse >= 100)
                {
                    AchievementState.achievement[16] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "击败 100 老鼠", 2);
                }
                if (AchievementState.achievement[17] == 0 && AchievementState.number_mouse >= 300)
                {
                    AchievementState.achievement[17] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("150", "击败 300 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement17", 1);
                }
                if (AchievementState.achievement[18] == 0 && AchievementState.number_mouse >= 1000)
                {
                    AchievementState.achievement[18] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "击败 1000 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement18", 1);
                }
                if (AchievementState.achievement[19] == 0 && AchievementState.number_mouse >= 10000)
                {
                    AchievementState.achievement[19] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("4000", "击败 10000 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement19", 1);
                }
            }
            if (this.gameObject.tag == "Enemyhippo")
            {
                AchievementState.number_hippo += 1;
                if (AchievementState.achievement[27] == 0 && AchievementState.number_hippo >= 100)
                {
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("60", "击败 100 河马", 2);
                    PlayerPrefs.SetInt("stateachievement27", 1);
                }
                if (AchievementState.achievement[28] == 0 && AchievementState.number_hippo >= 500)
                {
                    AchievementState.achievement[28] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "击败 500 河马", 2);
                    PlayerPrefs.SetInt("stateachievement28", 1);
                }
                if (AchievementState.achievement[29] == 0 && AchievementState.number_hippo >= 1000)
                {
                    AchievementState.achievement[29] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("600", "击败 1000 河马", 2);
                    PlayerPrefs.SetInt("stateachievement29", 1);
                }
                if (AchievementState.achievement[30] == 0 && AchievementState.number_hippo >= 2000)
                {
                    AchievementState.achievement[30] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("1300", "击败 2000 河马", 2);
                    PlayerPrefs.SetInt("stateachievement30", 1);
                }
            }
            if (this.gameObject.tag == "Enemymonkey")
            {
                AchievementState.number_monkey += 1;
                if (AchievementState.achievement[31] == 0 && AchievementState.number_monkey >= 100)
                {
                    AchievementState.achievement[31] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("40", "击败 10 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement31", 1);
                }
                if (AchievementState.achievement[32] == 0 && AchievementState.number_monkey >= 500)
                {
                    AchievementState.achievement[32] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("400", "击败 500 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement32", 1);
                }
                if (AchievementState.achievement[33] == 0 && AchievementState.number_monkey >= 1000)
                {
                    AchievementState.achievement[33] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "击败 1000 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement33", 1);
                }
                if (AchievementState.achievement[34] == 0 && AchievementState.number_monkey >= 3000)
                {
                    AchievementState.achievement[34] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("2500", "击败 3000 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement34", 1);
                }
            }
        }

        /// <summary>
        /// Kill with no hit count. The reward, shared-count update, lost life and return to
        /// waypoint 0 match the other kill methods. There is no prefab, no play_headshot and no
        /// headshot icon, but playchuotchet is played, and hp is not touched.
        /// </summary>
        public void kill_grenade()
        {
            if (this.gameObject.tag == "Enemy")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "75");
                RamboState.dola += 75;
            }
            if (this.gameObject.tag == "Enemyhippo")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
                RamboState.dola += 100;
            }
            if (this.gameObject.tag == "Enemymonkey")
            {
                GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "110");
                RamboState.dola += 110;
            }
            check_cong_number = true;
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
            if (state_hostage == 1)
            {
                RamboState.check_hostage1 = false;
            }
            if (state_hostage == 2)
            {
                RamboState.check_hostage2 = false;
            }
            // A fresh 1–4 s wait is counted from time 0.
            this.time_delay = UnityEngine.Random.Range(1, 5);
            time = 0;
            
            GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
            xuong.SetActive(false);
            model.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;
            checkMove = false;
            currentWaypoint = 1;
            // The destroy check for a spent last life runs on the next Update.
            mang--;
            RamboState.combo += 1;
            RamboState.score += 100;
            if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
            {
                GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
            }

            // The agent moves back to the spawn point after the reward text used its death
            // position.
            transform.position = path.waypointList[0].waypointPos;
            // Achievement counters and thresholds are as in the other kill methods.
            if (this.gameObject.tag == "Enemy")
            {
                AchievementState.number_mouse += 1;
                if (AchievementState.achievement[16] == 0 && AchievementState.number_mouse >= 100)
                {
                    AchievementState.achievement[16] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "击败 100 老鼠", 2);
                }
                if (AchievementState.achievement[17] == 0 && AchievementState.number_mouse >= 300)
                {
                    AchievementState.achievement[17] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("150", "击败 300 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement17", 1);
                }
                if (AchievementState.achievement[18] == 0 && AchievementState.number_mouse >= 1000)
                {
                    AchievementState.achievement[18] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "击败 1000 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement18", 1);
                }
                if (AchievementState.achievement[19] == 0 && AchievementState.number_mouse >= 10000)
                {
                    AchievementState.achievement[19] = 1;
                    PlayerPrefs.SetInt("stateachievement16", 1);
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("4000", "击败 10000 老鼠", 2);
                    PlayerPrefs.SetInt("stateachievement19", 1);
                }
            }
            if (this.gameObject.tag == "Enemyhippo")
            {
                AchievementState.number_hippo += 1;
                if (AchievementState.achievement[27] == 0 && AchievementState.number_hippo >= 100)
                {
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("60", "击败 100 河马", 2);
                    PlayerPrefs.SetInt("stateachievement27", 1);
                }
                if (AchievementState.achievement[28] == 0 && AchievementState.number_hippo >= 500)
                {
                    AchievementState.achievement[28] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "击败 500 河马", 2);
                    PlayerPrefs.SetInt("stateachievement28", 1);
                }
                if (AchievementState.achievement[29] == 0 && AchievementState.number_hippo >= 1000)
                {
                    AchievementState.achievement[29] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("600", "击败 1000 河马", 2);
                    PlayerPrefs.SetInt("stateachievement29", 1);
                }
                if (AchievementState.achievement[30] == 0 && AchievementState.number_hippo >= 2000)
                {
                    AchievementState.achievement[30] = 1;
                    AchievementState.achievement[27] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("1300", "击败 2000 河马", 2);
                    PlayerPrefs.SetInt("stateachievement30", 1);
                }
            }
            if (this.gameObject.tag == "Enemymonkey")
            {
                AchievementState.number_monkey += 1;
                if (AchievementState.achievement[31] == 0 && AchievementState.number_monkey >= 100)
                {
                    AchievementState.achievement[31] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("40", "击败 10 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement31", 1);
                }
                if (AchievementState.achievement[32] == 0 && AchievementState.number_monkey >= 500)
                {
                    AchievementState.achievement[32] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("400", "击败 500 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement32", 1);
                }
                if (AchievementState.achievement[33] == 0 && AchievementState.number_monkey >= 1000)
                {
                    AchievementState.achievement[33] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "击败 1000 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement33", 1);
                }
                if (AchievementState.achievement[34] == 0 && AchievementState.number_monkey >= 3000)
                {
                    AchievementState.achievement[34] = 1;
                    GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("2500", "击败 3000 猴子", 2);
                    PlayerPrefs.SetInt("stateachievement34", 1);
                }
            }
        }



        /// <summary>
        /// Body hit that costs one hp per call and blinks the agent on a hit that does not kill.
        /// The lethal hit runs the shared kill sequence without headshot effects, stops any blink
        /// and refills hp from HP for the next life. With HP 2 and MANG 3, six calls spend all
        /// three lives.
        /// </summary>
        public void shot()
        {
            hp = hp - 1;
            if (hp > 0 && mang > 0)
            {
                check_nhap_nhay = true;
            }

            if (hp <= 0)
            {
                if (this.gameObject.tag == "Enemy")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "75");
                    RamboState.dola += 75;
                }
                if (this.gameObject.tag == "Enemyhippo")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "100");
                    RamboState.dola += 100;
                }
                if (this.gameObject.tag == "Enemymonkey")
                {
                    GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position, "110");
                    RamboState.dola += 110;
                }
                check_cong_number = true;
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
                if (state_hostage == 1)
                {
                    RamboState.check_hostage1 = false;
                }
                if (state_hostage == 2)
                {
                    RamboState.check_hostage2 = false;
                }
                time = 0;
                // Clearing the blink flag keeps a blink from an earlier hit from resuming and
                // showing model once the new delay passes.
                check_nhap_nhay = false;
                this.time_delay = UnityEngine.Random.Range(1, 5);
                xuong.SetActive(false);
                model.SetActive(false);
                GetComponent<BoxCollider>().enabled = false;
                checkMove = false;
                currentWaypoint = 1;
                mang--;
                // The prefab is created at the death spot, offset by EnemyScrip.lech, before the
                // move to waypoint 0.
                Instantiate(chuotgia, transform.position + GetComponent<EnemyScrip>().lech, transform.rotation);
                GameObject.Find("Cube").GetComponent<Control>().playchuotchet();
                RamboState.combo += 1;
                RamboState.score += 100;
                if (RamboState.combo > 0 && RamboState.hp_rambo > 0)
                {
                    GameObject.Find("combo").GetComponent<dfTweenVector3>().Play();
                    GameObject.Find("combonumber").GetComponent<dfTweenVector3>().Play();
                }

                transform.position = path.waypointList[0].waypointPos;
                // hp was 0 or less at this point, and it is refilled only after the kill
                // bookkeeping is done.
                hp = HP;
                // Achievement counters and thresholds are as in the other kill methods.
                if (this.gameObject.tag == "Enemy")
                {
                    AchievementState.number_mouse += 1;
                    if (AchievementState.achievement[16] == 0 && AchievementState.number_mouse >= 100)
                    {
                        AchievementState.achievement[16] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("50", "击败 100 老鼠", 2);
                    }
                    if (AchievementState.achievement[17] == 0 && AchievementState.number_mouse >= 300)
                    {
                        AchievementState.achievement[17] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("150", "击败 300 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement17", 1);
                    }
                    if (AchievementState.achievement[18] == 0 && AchievementState.number_mouse >= 1000)
                    {
                        AchievementState.achievement[18] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("500", "击败 1000 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement18", 1);
                    }
                    if (AchievementState.achievement[19] == 0 && AchievementState.number_mouse >= 10000)
                    {
                        AchievementState.achievement[19] = 1;
                        PlayerPrefs.SetInt("stateachievement16", 1);
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("4000", "击败 10000 老鼠", 2);
                        PlayerPrefs.SetInt("stateachievement19", 1);
                    }
                }
                if (this.gameObject.tag == "Enemyhippo")
                {
                    AchievementState.number_hippo += 1;
                    if (AchievementState.achievement[27] == 0 && AchievementState.number_hippo >= 100)
                    {
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("60", "击败 100 河马", 2);
                        PlayerPrefs.SetInt("stateachievement27", 1);
                    }
                    if (AchievementState.achievement[28] == 0 && AchievementState.number_hippo >= 500)
                    {
                        AchievementState.achievement[28] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "击败 500 河马", 2);
                        PlayerPrefs.SetInt("stateachievement28", 1);
                    }
                    if (AchievementState.achievement[29] == 0 && AchievementState.number_hippo >= 1000)
                    {
                        AchievementState.achievement[29] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("600", "击败 1000 河马", 2);
                        PlayerPrefs.SetInt("stateachievement29", 1);
                    }
                    if (AchievementState.achievement[30] == 0 && AchievementState.number_hippo >= 2000)
                    {
                        AchievementState.achievement[30] = 1;
                        AchievementState.achievement[27] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("1300", "击败 2000 河马", 2);
                        PlayerPrefs.SetInt("stateachievement30", 1);
                    }
                }
                if (this.gameObject.tag == "Enemymonkey")
                {
                    AchievementState.number_monkey += 1;
                    if (AchievementState.achievement[31] == 0 && AchievementState.number_monkey >= 100)
                    {
                        AchievementState.achievement[31] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("40", "击败 10 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement31", 1);
                    }
                    if (AchievementState.achievement[32] == 0 && AchievementState.number_monkey >= 500)
                    {
                        AchievementState.achievement[32] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("400", "击败 500 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement32", 1);
                    }
                    if (AchievementState.achievement[33] == 0 && AchievementState.number_monkey >= 1000)
                    {
                        AchievementState.achievement[33] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("950", "击败 1000 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement33", 1);
                    }
                    if (AchievementState.achievement[34] == 0 && AchievementState.number_monkey >= 3000)
                    {
                        AchievementState.achievement[34] = 1;
                        GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("2500", "击败 3000 猴子", 2);
                        PlayerPrefs.SetInt("stateachievement34", 1);
                    }
                }

            }
        }

    }
}
