/*
 * Drives an enemy that walks a WaypointBear path, stops at waypoint 0, fires in timed bursts and
 * then walks off again. Update reads the WaypointBear flags each frame to enter the attack state,
 * then runs three clocks: timeAttack for the burst-and-pause cycle, timeShot for the gap between
 * shots, and time_delay_gun for the whole stay. Shot chooses between the bulletgia and bulletthat
 * prefabs with a dice roll weighted by mode and level, and aims at the object found by the name
 * "Rambo". On leaving it hands control back by setting WaypointBear.move and lowers
 * RamboState.number_enemy.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class EnemyBearScrip : MonoBehaviour
{
    /// <summary>
    /// Multiplies the player's GetVantoc value to move the aim point ahead along z when the player
    /// is moving; with the default 80 and a value of 0.05 the aim sits 4 units ahead.
    /// </summary>
    public int dudoan = 80;
    public Vector3 lech = new Vector3(0, -0.3f, 0);
    private int ATTACK = 1;

    /// <summary>
    /// MOVE is never assigned, so it keeps the default 0 and differs from ATTACK only because
    /// ATTACK is 1.
    /// </summary>
    private int MOVE;
    private int state;
    private float timeAttack;
    private float timeShot;
    /// <summary>
    /// Length of the firing phase in seconds; each cycle then adds a pause that lasts until
    /// timeAttack reaches -3, so the default 10 gives shooting from 0 to 10 s and idling from 10 to
    /// 13 s.
    /// </summary>
    public float TIME_ATTACK = 10f;
    public float TIME_SHOT = 0.25f;
    private GameObject player;
    public GameObject vitriban;
    public GameObject bulletthat;
    public GameObject bulletgia;
    public int waypointAttack;
    private Animator ani;
    public GameObject vongtron;
    private float time_delay_gun;
    /// <summary>
    /// Seconds to stay at the stop before walking on, compared against time_delay_gun.
    /// </summary>
    private int time_leave;

    void Start()
    {
        ani = gameObject.GetComponent<Animator>();
        state = MOVE;
        player = GameObject.Find("Rambo");
        timeAttack = TIME_ATTACK;
        timeShot = 0;
        time_delay_gun = 0;
        time_leave = Random.Range(9, 13);
    }

    // Update is called once per frame
    void Update()
    {
        // Entering the attack state depends only on WaypointBear reporting no movement at waypoint
        // 0; the check is repeated every frame rather than latched.
        if (gameObject.GetComponent<WaypointBear>().checkMove ==
            false && gameObject.GetComponent<WaypointBear>().currentWaypoint == 0)
        {
            gameObject.GetComponent<WaypointBear>().move = false;
            state = ATTACK;
            ani.SetBool("shot", true);
            ani.SetBool("chay", false);
        }

        if (state == ATTACK && gameObject.GetComponent<WaypointBear>().currentWaypoint == 0)
        {
            // timeAttack and timeShot count down while time_delay_gun counts up across all cycles,
            // so the length of the stay does not depend on where the burst cycle is.
            timeAttack -= Time.deltaTime;
            timeShot -= Time.deltaTime;
            time_delay_gun += Time.deltaTime;
            if (timeAttack > 0)
            {
                ani.SetBool("shot", true);
                ani.SetBool("chay", false);
                // Fires only in the first half second of a cycle and only while check_hiencanhbao
                // is set; clearing the flag right after keeps a new vongtron from being spawned
                // every frame of that window.
                if (TIME_ATTACK - timeAttack < 0.5f && RamboState.check_hiencanhbao == true)
                {
                    GameObject a = (GameObject) Object.Instantiate(vongtron,
                        GameObject.Find("Main Camera").transform.position, vongtron.transform.rotation);

                    // The vongtron object is created at the camera and handed, through sety, a
                    // point 0.5 above this enemy.
                    a.GetComponent<VongTronControl>().sety(transform.position + new Vector3(0, 0.5f, 0));
                    RamboState.check_hiencanhbao = false;
                    GameObject.Find("ms").GetComponent<MusicControl>().play_vongtron();
                }
                if (timeShot <= 0)
                {
                    timeShot = TIME_SHOT;
                    // A shot needs currentWaypoint to equal waypointAttack as well as the 0 that
                    // the enclosing check requires.
                    if (gameObject.GetComponent<WaypointBear>().currentWaypoint == waypointAttack)
                    {
                        Shot();
                    }
                }
            }
            // Pause phase: once timeAttack drops below 0, both animation flags stay off until the
            // restart below.
            if (timeAttack < 0 && timeAttack > -4)
            {
                ani.SetBool("shot", false);
                ani.SetBool("chay", false);
            }

            // At -3 the cycle restarts with timeShot at TIME_SHOT, so the first shot of the new
            // burst comes TIME_SHOT seconds after the restart.
            if (timeAttack <= -3)
            {
                ani.SetBool("shot", true);
                timeAttack = TIME_ATTACK;
                timeShot = TIME_SHOT;
                ani.SetBool("chay", false);

            }

            // The threshold is drawn once per stay; the int overload of Random.Range excludes 13,
            // so it is 9 to 12.
            if (time_delay_gun > time_leave)
            {
                // Example: with time_leave 9 and TIME_ATTACK 10 the enemy leaves during its first
                // burst, and with 11 it leaves during the pause. The timers are reset so the next
                // stop starts a fresh cycle.
                time_delay_gun = 0;
                time_leave = Random.Range(9, 13);
                ani.SetBool("shot", false);
                ani.SetBool("chay", true);
                timeAttack = TIME_ATTACK;
                timeShot = TIME_SHOT;
                state = MOVE;
                gameObject.GetComponent<WaypointBear>().move = true;
                // Lowered once for each departure from the stop.
                RamboState.number_enemy--;
            }
        }
    }

    void Shot()
    {
        GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
        // pt is how many of the nine possible rolls give bulletthat. Mode 1, 2 or 3 gives 1, 2 or
        // 3 on level 1 and 4, 5 or 6 on any other level. Any other mode leaves pt at 0, so every
        // shot uses bulletgia.
        int pt = 0;
        if (RamboState.mode == 1)
        {
            if (RamboState.level == 1)
            {
                pt = 1;
            }
            else
            {
                pt = 4;
            }
        }
        if (RamboState.mode == 2)
        {
            if (RamboState.level == 1)
            {
                pt = 2;
            }
            else
            {
                pt = 5;
            }
        }
        if (RamboState.mode == 3)
        {
            if (RamboState.level == 1)
            {
                pt = 3;
            }
            else
            {
                pt = 6;
            }
        }
        // The int overload of Random.Range excludes its upper bound, so the roll is 1 to 9; with
        // pt 5, rolls 1 to 5 choose bulletthat, a 5 in 9 chance.
        if (Random.Range(1, 10) > pt)
        {
            GameObject a = (GameObject) Object.Instantiate(bulletgia, vitriban.transform.position,
                transform.rotation);
            // A moving player is aimed at a point ahead on z by GetVantoc times dudoan; a still
            // player is aimed at 0.5 above its position.
            if (player.GetComponent<PlayerMove>().move == true)
            {
                a.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x,
                    player.transform.position.y,
                    player.transform.position.z +
                    player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
            }
            else
                a.GetComponent<BulletScripDichGia>()
                    .SetVantoc(player.transform.position + new Vector3(0, 0.5f, 0));
        }
        else
        {
            GameObject a = (GameObject) Object.Instantiate(bulletthat, vitriban.transform.position,
                transform.rotation);
            if (player.GetComponent<PlayerMove>().move == true)
            {
                a.GetComponent<BulletScripDichThat>().SetVantoc(new Vector3(player.transform.position.x,
                    player.transform.position.y,
                    player.transform.position.z +
                    player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
            }
            else
                a.GetComponent<BulletScripDichThat>()
                    .SetVantoc(player.transform.position + new Vector3(0, 0.5f, 0));
        }
    }

    /// <summary>
    /// Destroys the whole enemy object, not only this component.
    /// </summary>
    public void Dead()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Returns the lech offset set in the inspector, which defaults to 0.3 downward.
    /// </summary>
    public Vector3 Getlech()
    {
        return lech;
    }
}
