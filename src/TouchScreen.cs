using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// The player's round on "Rambo": taps fire the gun or throw a grenade at what lies under them,
/// reload, shield and buy-bullet timers, the jump button, and the end of the round.
/// </summary>
public class TouchScreen : MonoBehaviour {
	// The reserve of the weapon in hand.
	public int total_bullet;
	public bool check_shield;
	public float time_check_shield;
	public bool check_reload;
	public float time_check_buybullet;
	// Set by the scene: both start hidden, where GameObject.Find can't see them.
	public GameObject buybullet;
	public GameObject bt_jump;

	void Start () {
		RamboState.Game_state = RamboState.GAME_PLAY;
		RamboState.score = 0;
		RamboState.combo = 0;
		RamboState.number_enemy = 0;
		RamboState.bullet = RamboState.max_bullet;
		RamboState.check_hiencanhbao = true;
		// The same weapon groups ScreenControl saves the reserve by.
		if (RamboState.state_sung <= 2) {
			total_bullet = RamboState.total_bullet_sungluc;
		} else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6) {
			total_bullet = RamboState.total_bullet_sungshotgun;
		} else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25) {
			total_bullet = RamboState.total_bullet_sungngam;
		} else if (RamboState.state_sung == 29 || RamboState.state_sung == 32) {
			total_bullet = RamboState.total_bullet_sung_tenlua;
		} else {
			total_bullet = RamboState.total_bullet_sungtia;
		}
	}

	void Update () {
		if (RamboState.Game_state == RamboState.GAME_PLAY) {
			// One tap a frame: a touch that begins, or else a left click.
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began) {
					tap(new Vector3(touch.position.x, touch.position.y, 0));
				}
			} else if (Input.GetMouseButtonDown(0)) {
				tap(Input.mousePosition);
			}
		}

		// Pistols (state_sung up to 2) reload without spending the reserve.
		if (check_reload) {
			if (RamboState.state_sung <= 2) {
				RamboState.bullet = RamboState.max_bullet;
			} else {
				int n = RamboState.max_bullet - RamboState.bullet;
				if (n > total_bullet) {
					n = total_bullet;
				}
				RamboState.bullet += n;
				total_bullet -= n;
			}
			GameObject.Find("Cube").GetComponent<Control>().play_reload();
			check_reload = false;
		}

		if (check_shield) {
			time_check_shield -= Time.deltaTime;
			// The label is gone with the HUD once the round has ended.
			if (GameObject.Find("timesheild") != null) {
				GameObject.Find("timesheild").GetComponent<dfLabel>().Text = (int)time_check_shield + "";
			}
			if (time_check_shield <= 0) {
				check_shield = false;
			}
		}

		// Out of bullets for a second: offer to buy some. The count stops once the popup shows;
		// the reload button sets it back to 0.
		if (RamboState.bullet <= 0 && total_bullet <= 0) {
			if (time_check_buybullet <= 1) {
				time_check_buybullet += Time.deltaTime;
				if (time_check_buybullet > 1) {
					buybullet.SetActive(true);
				}
			}
		} else {
			time_check_buybullet = 0;
		}

		if (RamboState.Game_state == RamboState.GAME_PLAY) {
			if (RamboState.hp_rambo <= 0) {
				RamboState.Game_state = RamboState.GAME_OVER;
				GameObject.Find("Cube").GetComponent<Control>().play_nhanvatchet();
				GameObject.Find("Cube").GetComponent<Control>().play_nhacthua();
			} else if (GameObject.Find("Tutorial") == null && FindObjectsOfType(typeof(WaypointAgent)).Length == 0 && FindObjectsOfType(typeof(WaypointBear)).Length == 0) {
				// Not in the tutorial: its wave ends with the tutorial, which then starts the level itself.
				// Stars: 3 with no life lost, 2 with at least half left, else 1.
				float max_hp = GetComponent<Clothers>().max_hprambo;
				if (RamboState.hp_rambo >= max_hp) {
					RamboState.number_start = 3;
				} else if (RamboState.hp_rambo >= max_hp / 2) {
					RamboState.number_start = 2;
				} else {
					RamboState.number_start = 1;
				}
				RamboState.Game_state = RamboState.GAME_COMPLETE;
				GameObject.Find("Cube").GetComponent<Control>().play_nhacthang();
			}
		}
	}

	void tap (Vector3 position) {
		if (RamboState.state_vukhi == RamboState.RAMBO_SUNG && RamboState.bullet > 0) {
			RamboState.bullet--;
			GameObject.Find("Cube").GetComponent<Control>().playtiengsung();
			GameObject target = hitAt(position);
			if (target != null) {
				HeadControl head = target.GetComponent<HeadControl>();
				WaypointAgent agent = target.GetComponent<WaypointAgent>();
				if (head != null) {
					if (head.enemy.GetComponent<WaypointBear>() != null) {
						head.headshotgau();
					} else {
						head.headshot();
					}
				} else if (agent != null) {
					agent.shot();
				}
			}
		} else if (RamboState.state_vukhi == RamboState.RAMBO_LUUDAN && RamboState.number_grenede > 0) {
			RamboState.number_grenede--;
			GameObject.Find("ms").GetComponent<MusicControl>().play_nembom();
			GameObject target = hitAt(position);
			if (target != null) {
				HeadControl head = target.GetComponent<HeadControl>();
				WaypointAgent agent = target.GetComponent<WaypointAgent>();
				if (head != null) {
					agent = head.enemy.GetComponent<WaypointAgent>();
				}
				if (agent != null) {
					agent.kill_grenade();
				}
			}
			RamboState.state_vukhi = RamboState.RAMBO_SUNG;
			// The tutorial's throwing step (33) is done with the throw; the shield step follows.
			if (RamboState.check_huongdan == 0 && GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 33) {
				GameObject.Find("Tutorial").GetComponent<TutorialControl>().state = 4;
			}
		}
	}

	// What lies under the screen point, or null.
	GameObject hitAt (Vector3 position) {
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(position), out hit)) {
			return hit.collider.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Jumps over the rolling barrels: each one is cleared (ThunglanControl hides the button).
	/// </summary>
	public void jump () {
		GameObject.Find("ms").GetComponent<MusicControl>().play_nhay();
		Object[] thunglan = FindObjectsOfType(typeof(ThunglanControl));
		for (int i = 0; i < thunglan.Length; i++) {
			((ThunglanControl)thunglan[i]).xoa();
		}
	}

	public void hien_btjump () {
		bt_jump.SetActive(true);
	}

	public void an_btjump () {
		bt_jump.SetActive(false);
	}
}
