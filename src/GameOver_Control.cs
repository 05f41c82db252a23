/*
 * Runs the end-of-level and pause screens: it animates the score label, records a star rating once
 * the level is complete, and handles the buttons on those panels. Update reads RamboState each
 * frame and writes the dola and score labels. When Game_state reaches GAME_COMPLETE, it stores the
 * best star count for the current mode and level both in a RamboState array and in PlayerPrefs,
 * hides the stars not earned, and sets check so this happens once. OnClick dispatches on the
 * clicked control's name to buy bullets, resume play, or save bullets, health and achievements
 * before loading another scene through AutoFade. formatString inserts thousands separators for the
 * labels.
 */
using System.Xml.Serialization;
using UnityEngine;

public class GameOver_Control : MonoBehaviour
{
    /// <summary>
    /// The score shown on screen, which climbs toward RamboState.score.
    /// </summary>
    private float scoreView;

    /// <summary>
    /// Set after the star result is saved, so the save runs once for the life of this object.
    /// </summary>
    private bool check;

    void Start()
    {
        check = false;
    }

    // Update is called once per frame
    void Update()
    {

		// Labels are looked up by name every frame, and the write is skipped when the object is
		// absent.
		if (GameObject.Find("Number_dola_complete") != null) {
			GameObject.Find("Number_dola_complete").GetComponent<dfLabel>().Text =
				formatString(RamboState.dola) + " $";
		}
        // Climbs by score/2 per second, so the count takes about two seconds whatever the score;
        // for example, 1000 rises by 500 per second.
        if (scoreView < RamboState.score)
        {
            scoreView += Time.deltaTime * RamboState.score / 2;
        }
        else
        {
            // A negative score skips the climb and lands here, and the clamp below then shows 0.
            scoreView = RamboState.score;
        }
        if (scoreView < 0)
        {
            scoreView = 0;
        }
       if(GameObject.Find("Score")!=null)
        GameObject.Find("Score").GetComponent<dfLabel>().Text = formatString((int) scoreView);
        // number_start is the star count. A count of 3 is written outright, while 2 or less only
        // raises the stored value, so a better earlier result is kept.
        if (RamboState.Game_state == RamboState.GAME_COMPLETE && check == false)
        {
			if (RamboState.mode == 1)
            {
                if (RamboState.number_start == 3)
                {
					RamboState.state_level1[RamboState.level-1] = 3;
					// The key is the mode's prefix plus the zero-based level index; for example,
					// level 4 gives "statelevel13".
					PlayerPrefs.SetInt("statelevel1"+(RamboState.level-1), 3);
                }
                if (RamboState.number_start == 2)
                {
					if (RamboState.state_level1[RamboState.level - 1] < 2)
                    {
						RamboState.state_level1[RamboState.level-1] = 2;
						PlayerPrefs.SetInt("statelevel1"+(RamboState.level-1), 2);
                    }
					// Only Star3 is hidden for two stars. GameObject.Find returns null for
					// inactive objects, hence the null checks.
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);

                }
                // Fewer than two stars, including 0, store at least 1 and hide both Star3 and
                // Star2; a count above 3 matches no branch.
                if (RamboState.number_start < 2)
                {
					if (RamboState.state_level1[RamboState.level-1] < 1)
                    {
						RamboState.state_level1[RamboState.level-1] = 1;
						PlayerPrefs.SetInt("statelevel1"+(RamboState.level-1), 1);
                    }
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);
					if(GameObject.Find("Star2")!=null)
                    GameObject.Find("Star2").SetActive(false);

                }
            }
			// Same rules as mode 1, using state_level2 and the statelevel2 keys.
			if (RamboState.mode == 2)
            {
                if (RamboState.number_start == 3)
                {
					RamboState.state_level2[RamboState.level-1] = 3;
					PlayerPrefs.SetInt("statelevel2"+(RamboState.level-1), 3);
                }
                if (RamboState.number_start == 2)
                {
					if (RamboState.state_level2[RamboState.level-1] < 2)
                    {
						RamboState.state_level2[RamboState.level-1] = 2;
						PlayerPrefs.SetInt("statelevel2"+(RamboState.level-1), 2);
                    }
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);

                }
                if (RamboState.number_start < 2)
                {
					if (RamboState.state_level2[RamboState.level-1] < 1)
                    {
						RamboState.state_level2[RamboState.level-1] = 1;
						PlayerPrefs.SetInt("statelevel2"+(RamboState.level-1), 1);
                    }
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);
					if(GameObject.Find("Star2")!=null)
                    GameObject.Find("Star2").SetActive(false);

                }
            }
			// Same rules again, using state_level3 and the statelevel3 keys.
			if (RamboState.mode == 3)
            {
                if (RamboState.number_start == 3)
                {
					RamboState.state_level3[RamboState.level-1] = 3;
					PlayerPrefs.SetInt("statelevel3"+(RamboState.level-1), 3);
                }
                if (RamboState.number_start == 2)
                {
					if (RamboState.state_level3[RamboState.level-1] < 2)
                    {
						RamboState.state_level3[RamboState.level-1] = 2;
						PlayerPrefs.SetInt("statelevel3"+(RamboState.level-1), 2);
                    }
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);

                }
                if (RamboState.number_start < 2)
                {
					if (RamboState.state_level3[RamboState.level-1] < 1)
                    {
						RamboState.state_level3[RamboState.level-1] = 1;
						PlayerPrefs.SetInt("statelevel3"+(RamboState.level-1), 1);
                    }
					if(GameObject.Find("Star3")!=null)
                    GameObject.Find("Star3").SetActive(false);
					if(GameObject.Find("Star2")!=null)
                    GameObject.Find("Star2").SetActive(false);

                }
            }
            check = true;
        }

    }


    /// <summary>
    /// Plays a click through the Control on "Cube", then compares control.name with each distinct
    /// button name, so at most one branch acts on a click.
    /// </summary>
    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {

        GameObject.Find("Cube").GetComponent<Control>().play_click();
        if (control.name == "Bt_nobullet")
        {
            GameObject.Find("BuyBullet").SetActive(false);
        }
        if (control.name == "BT_yesrecomend")
        {
			AutoFade.LoadLevel("Shop",0.8f, 0.8f, Color.black);
			RamboState.check_chonsung = true;
        }
        if (control.name == "BT_norecomend")
        {
            GameObject.Find("Recom").SetActive(false);
        }
        if (control.name == "Bt_yesbullet")
        {
			// Price and bullets per purchase depend on the state_sung range: up to 2 costs 500 for
			// 100, 3 to 6 costs 1000 for 50, 23 to 25 costs 1000 for 15, 29 or 32 costs 500 for 5,
			// and any other value costs 500 for 50.
			if(RamboState.state_sung <=2){
				if (RamboState.dola >= 500)
				{
					RamboState.dola -= 500;
					// The bullets go to TouchScreen.total_bullet on "Rambo", and dola is lowered
					// only when the balance covers the price.
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 100;
				}
				else
				{
					// Without enough dola the purchase is refused: the IAB_dola tween plays,
					// check_iab is set, and a time scale of 0 stops game time.
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0;
				}
			}else if(RamboState.state_sung >=3 && RamboState.state_sung <=6){
				if (RamboState.dola >= 1000)
				{
					RamboState.dola -= 1000;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 50;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0;
				}
			}else if(RamboState.state_sung >=23 && RamboState.state_sung <=25){
				if (RamboState.dola >= 1000)
				{
					RamboState.dola -= 1000;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 15;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0;
				}
			}else if(RamboState.state_sung == 29 || RamboState.state_sung == 32){
				if (RamboState.dola >= 500)
				{
					RamboState.dola -= 500;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 5;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0;
				}
			
			}else{
				if (RamboState.dola >= 500)
				{
					RamboState.dola -= 500;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 50;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0;
				}
			}

            // The dialog closes whether or not the purchase went through.
            GameObject.Find("BuyBullet").SetActive(false);

        }
		if (control.name == "Bt_Continue")
        {
			// Bt_Continue also sets check_continue_map, while btarchievement loads the same scene
			// without it.
			AutoFade.LoadLevel("Achievement", 0.8f, 0.8f, Color.black);
			RamboState.check_continue_map = true;
        }
		if (control.name == "btarchievement")
		{
			AutoFade.LoadLevel("Achievement",0.8f, 0.8f, Color.black);
		}
        if (control.name == "Bt_menu")
        {
		
          AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		
        }
        if (control.name == "Bt_restart")
        {
			AutoFade.LoadLevel("Shop", 0.8f, 0.8f, Color.black);

			// HP_RAMBO and the "hp" pref are overwritten only when hp_rambo exceeds min_hprambo;
			// for example, 80 and 30 save 50, while 20 and 30 leave the old value.
			if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0)
			{
				RamboState.HP_RAMBO = RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
			
				PlayerPrefs.SetFloat("hp", RamboState.HP_RAMBO);
			}
			LoadInfo.saveAchievement ();
			// state_sung ranges map to bullet stores in the same way as the price table: up to 2
			// to sungluc, 3 to 6 to sungshotgun, 23 to 25 to sungngam, 29 or 32 to sung_tenlua,
			// and the rest to sungtia. The live TouchScreen count goes into the store for the gun
			// in use before SaveBullet runs.
			if(RamboState.state_sung<=2){
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung>=3 && RamboState.state_sung<=6){
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung >=23 && RamboState.state_sung<=25){
				RamboState.total_bullet_sungngam  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung==29 || RamboState.state_sung==32){
				RamboState.total_bullet_sung_tenlua  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}
			LoadInfo.SaveBullet();
        }
        if (control.name == "Bt_Continue_pause")
        {
            // Undoes the zero time scale of the pause and re-enables the camera's AudioSource.
            Time.timeScale = 1;
            RamboState.Game_state = RamboState.GAME_PLAY;
			GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled= true;
        }
        if (control.name == "Bt_menu_pause")
        {
            // Time.timeScale is global and persists across scene loads, so it is set back to 1
            // before the paused game is left.
            Time.timeScale = 1;
			if(RamboState.state_sung<=2){
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung>=3 && RamboState.state_sung<=6){
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung >=23 && RamboState.state_sung<=25){
				RamboState.total_bullet_sungngam  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung==29 || RamboState.state_sung==32){
				RamboState.total_bullet_sung_tenlua  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}
			LoadInfo.SaveBullet();
            AutoFade.LoadLevel("ChooseMap", 0.8f, 0.8f, Color.black);
			// Health and achievements are saved after the load call, under the same rule as
			// Bt_restart.
			if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0)
			{
				RamboState.HP_RAMBO = RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
			
				PlayerPrefs.SetFloat("hp", RamboState.HP_RAMBO);
			}
			LoadInfo.saveAchievement ();
			// The bullet store is written and saved a second time here with the same values.
			if(RamboState.state_sung<=2){
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung>=3 && RamboState.state_sung<=6){
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung >=23 && RamboState.state_sung<=25){
				RamboState.total_bullet_sungngam  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung==29 || RamboState.state_sung==32){
				RamboState.total_bullet_sung_tenlua  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}
			LoadInfo.SaveBullet();
        }
        if (control.name == "Bt_restart_pause")
        {
            // Restarts Gameplay after storing the current gun's bullets; health and achievements
            // are not saved on this path.
            Time.timeScale = 1;
			if(RamboState.state_sung<=2){
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung>=3 && RamboState.state_sung<=6){
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung >=23 && RamboState.state_sung<=25){
				RamboState.total_bullet_sungngam  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else if(RamboState.state_sung==29 || RamboState.state_sung==32){
				RamboState.total_bullet_sung_tenlua  = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}else{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().
					total_bullet;
			}
			LoadInfo.SaveBullet();
            AutoFade.LoadLevel("Gameplay", 0.8f, 0.8f, Color.black);
        }
    }
    /// <summary>
    /// Builds the digits in reverse, adding a comma after every third digit unless it is the last
    /// one, then reverses the result. For example, 1234567 gives "765,432,1" on the first pass and
    /// "1,234,567" at the end, and 123456 gives "123,456" with no leading comma.
    /// </summary>
    public string formatString(int numb)
    {
        string ss = string.Empty + numb;
        string ss1 = string.Empty;
        int dem = 0;
        for (int i = ss.Length - 1; i >= 0; i--)
        {
            dem++;
            if (dem % 3 == 0 && dem != ss.Length)
            {
                ss1 = ss1 + ss[i] + ",";
            }
            else
                ss1 += ss[i];
        }
        string ss2 = string.Empty;
        for (int i = ss1.Length - 1; i >= 0; i--)
        {
            ss2 += ss1[i];
        }
        return ss2;
    }
}
