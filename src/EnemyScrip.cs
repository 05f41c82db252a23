/*
 * Drives an enemy that walks a WaypointAgent path, stops at waypointAttack, fires for TIME_ATTACK
 * seconds and then walks on. Update latches the attack state from the agent's flags, counts down
 * timeAttack for the stay and timeShot for the shot interval, and switches the banthat and ban
 * animation flags around each shot. Shot chooses the bulletgia or bulletthat prefab with a roll
 * weighted by mode and level, but only when RamboState.check_huongdan is 1; otherwise it fires
 * bulletgia. On leaving it sets WaypointAgent.move, and it lowers RamboState.number_enemy only
 * when the agent is at waypoint 0.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class EnemyScrip : MonoBehaviour
{
    public int dudoan = 80;
    public Vector3 lech = new Vector3(0, -0.3f, 0);
    private int ATTACK = 1;

    /// <summary>
    /// Defaults to 0, which is what keeps it distinct from ATTACK.
    /// </summary>
    private int MOVE;
    private int state;
    private float timeAttack;
    private float timeShot;
    /// <summary>
    /// The default 0.6 with TIME_SHOT 0.25 gives shots at about 0, 0.25 and 0.5 seconds, so three
    /// per stop.
    /// </summary>
    public float TIME_ATTACK = 0.6f;
    public float TIME_SHOT = 0.25f;
    private GameObject player;
    public GameObject vitriban;
    public GameObject bulletthat;
    public GameObject bulletgia;
    public int waypointAttack;
    private Animator ani;
    public GameObject vongtron;
    // Use this for initialization
    void Start()
    {
        ani = gameObject.GetComponent<Animator>();
        state = MOVE;
        player = GameObject.Find("Rambo");
        timeAttack = TIME_ATTACK;
        // timeShot starts at 0, so the first shot fires on the first attack frame.
        timeShot = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<WaypointAgent>().checkMove == false &&
            gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
        {
            gameObject.GetComponent<WaypointAgent>().move = false;
            state = ATTACK;
            ani.SetBool("banthat", true);
        }

        if (state == ATTACK)
        {
            timeAttack -= Time.deltaTime;
            timeShot -= Time.deltaTime;
            // Once 0.2 seconds of a shot interval have passed, banthat is dropped and ban is
            // raised; with TIME_SHOT 0.25 that covers the last 0.05 seconds before the next shot.
            // On the first attack frame timeShot is 0, so this branch runs before the shot sets
            // banthat again.
            if (TIME_SHOT - timeShot > 0.2f)
            {
                ani.SetBool("banthat", false);
                ani.SetBool("ban", true);
            }
            // With TIME_ATTACK 0.6 this window covers the first 0.5 of the 0.6 seconds; clearing
            // check_hiencanhbao limits it to one vongtron.
            if (TIME_ATTACK - timeAttack < 0.5f && RamboState.check_hiencanhbao == true)
            {
                GameObject a = (GameObject) Object.Instantiate(vongtron,
                    GameObject.Find("Main Camera").transform.position, vongtron.transform.rotation);

                a.GetComponent<VongTronControl>().sety(transform.position + new Vector3(0, 0.5f, 0));
                RamboState.check_hiencanhbao = false;
                GameObject.Find("ms").GetComponent<MusicControl>().play_vongtron();
            }
            if (timeShot <= 0)
            {
                timeShot = TIME_SHOT;
                ani.SetBool("banthat", true);
                if (gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
                {
                    Shot();
                }
            }
            // Unlike the bear script there is no pause: the stop ends as soon as timeAttack
            // reaches 0, and timeShot goes back to 0 so the next stop fires at once.
            if (timeAttack <= 0)
            {
                timeAttack = TIME_ATTACK;
                timeShot = 0;
                state = MOVE;
                gameObject.GetComponent<WaypointAgent>().move = true;
                // number_enemy is lowered only when the stop was at waypoint 0; stops at other
                // waypoints leave it unchanged.
                if (gameObject.GetComponent<WaypointAgent>().currentWaypoint == 0)
                {
                    RamboState.number_enemy--;
                }
            }
        }
    }

    void Shot()
    {
        GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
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
        if (RamboState.check_huongdan == 1)
        {
            // The roll is 1 to 9, and bulletthat is chosen on rolls up to pt; for example, mode 3
            // on level 2 gives pt 6 and a 6 in 9 chance.
            if (Random.Range(1, 10) > pt)
            {
                GameObject a =
                    Instantiate(bulletgia, vitriban.transform.position, transform.rotation) as GameObject;
                // A moving player is aimed ahead on z by GetVantoc times dudoan; a still player is
                // aimed at 0.5 above its position.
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
                GameObject a =
                    Instantiate(bulletthat, vitriban.transform.position, transform.rotation) as GameObject;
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
        else
        {
            GameObject a = Instantiate(bulletgia, vitriban.transform.position, transform.rotation) as GameObject;
            if (player.GetComponent<PlayerMove>().move == true)
            {
                a.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x,
                    player.transform.position.y,
                    player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
            }
            else
                a.GetComponent<BulletScripDichGia>()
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

    public Vector3 Getlech()
    {
        return lech;
    }
}
