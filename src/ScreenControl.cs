/*
 * Switches the gameplay, pause, complete and game-over panels by polling RamboState.Game_state
 * each frame. Game over and level complete are each handled once, guarded by check and check2.
 * Each of them hides the gameplay UI and disables the AudioSource on "Main Camera" and "ms". Each
 * also saves Rambo's remaining HP, the bullet count for the current weapon slot and the
 * achievements through LoadInfo. Pause and play are reapplied every frame, and leaving the app
 * during play sets the pause state and stops time.
 */
using UnityEngine;

public class ScreenControl : MonoBehaviour {
	public GameObject gui_gameplay;
	public GameObject gui_pause;
	public GameObject gui_complete;
	public GameObject gui_over;
	public GameObject guisave_me;

	/// <summary>
	/// Set once the game-over work has run, so it is not repeated on later frames while the state
	/// stays GAME_OVER.
	/// </summary>
	private bool check;
	/// <summary>
	/// Same guard for the level-complete work.
	/// </summary>
	private bool check2;

	// Use this for initialization
	void Start () 
	{
		check = false;
		check2 = false;
	}

	void OnApplicationPause(bool pauseStatus) 
	{
		// Only a live round is paused, and not while check_iab is set; timeScale 0 freezes
		// time-based motion, but Update still runs, so the pause panel below still appears.
		if (pauseStatus && RamboState.Game_state == RamboState.GAME_PLAY && !RamboState.check_iab) 
		{
			RamboState.Game_state = RamboState.GAME_PAUSE;
			Time.timeScale = 0;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (RamboState.Game_state == RamboState.GAME_OVER && !check) 
		{
			if (RamboState.check_ads == 0)
			{
			}

			RamboState.check_recomend ++;

			// Counts game overs; the "Recom" tween plays on every second one, then the count
			// restarts at 0.
			if (RamboState.check_recomend  >= 2)
			{
				RamboState.check_recomend = 0;

				GameObject.Find ("Recom").GetComponent<dfTweenVector3>().Play();

			}

			gui_over.SetActive (true);
			gui_gameplay.SetActive (false);
			guisave_me.SetActive (false);

			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("ms").GetComponent<AudioSource> ().enabled = false;

			if (AchievementState.achievement[41] == 0)
			{
				AchievementState.achievement[41] = 1;

				PlayerPrefs.SetInt("stateachievement41", 1);
			}
			
			
			// HP is saved only when hp_rambo exceeds Clothers.min_hprambo, and the stored value is
			// the difference, e.g. 120 and 20 store 100; otherwise the previously saved HP is
			// kept.
			if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0)
			{
				RamboState.HP_RAMBO =  RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
				
				PlayerPrefs.SetFloat ("hp" , RamboState.HP_RAMBO);
			}

			
			LoadInfo.saveAchievement();

			// The bullet count goes to one of five stores by state_sung: up to 2, 3 to 6, 23 to
			// 25, 29 or 32, and every other value (e.g. 7 or 26) in total_bullet_sungtia.
			if (RamboState.state_sung <= 2)
			{
                RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}

			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}

			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
                RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}

			else if (RamboState.state_sung == 29 || RamboState.state_sung == 32)
			{
                RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			
			else 
			{	
				RamboState.total_bullet_sungtia = GameObject.Find ("Rambo").GetComponent<TouchScreen> ().total_bullet;
			
			}
		LoadInfo.SaveBullet();
			
			check = true;
			
		}
		
		if (RamboState.Game_state == RamboState.GAME_COMPLETE && !check2) 
		{
			if (RamboState.check_ads == 0)
			{
			}

				gui_gameplay.SetActive(false);
				
				gui_complete.SetActive(true);
				
				GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;

				GameObject.Find ("ms").GetComponent<AudioSource> ().enabled = false;

				if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0)
				{
					RamboState.HP_RAMBO =  RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
				
					PlayerPrefs.SetFloat ("hp" , RamboState.HP_RAMBO);
				}

				check2 = true;
				
				
				LoadInfo.saveAchievement();

		if (RamboState.state_sung <= 2)
		{
			RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
		}
		
		else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
		{
			RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
		}
		
		else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
		{
			RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
		}
		
		else if (RamboState.state_sung == 29 || RamboState.state_sung == 32)
		{
			RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
		}

		else 
		{	
			RamboState.total_bullet_sungtia = GameObject.Find ("Rambo").GetComponent<TouchScreen> ().total_bullet;
				
		}

		LoadInfo.SaveBullet();

		}
		
		// Reapplied every frame while paused; Rambo's own AudioSource is also disabled here, not
		// only the camera's.
		if (RamboState.Game_state == RamboState.GAME_PAUSE)
		{
			gui_gameplay.SetActive(false);
			
			gui_pause.SetActive(true);
			
			GameObject.Find ("Rambo").GetComponent<AudioSource> ().enabled = false;
					
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;
		
		}

		if (RamboState.Game_state == RamboState.GAME_PLAY)
		{
			gui_gameplay.SetActive(true);
			
			gui_pause.SetActive(false);
		
		}
	}
}
