/*
 * Drives the in-game HUD and its buttons through the shared static RamboState. Update copies ammo,
 * gold, lives, score, grenade, shield and VIP counts into dfLabel controls found by name each
 * frame, runs a size pulse on the gold label, and swaps button sprites when items run out. OnClick
 * dispatches on the clicked control's name to switch weapons, use items, jump, reload, open
 * purchase panels or pause. While check_huongdan is 0, each of these actions waits for its
 * TutorialControl step. Start must run first, since it caches the "Rambo" object and its Animator.
 */
using UnityEngine;

public class GuiGameplayControl : MonoBehaviour {
	private GameObject rambo;
	private Animator ani;
	/// <summary>
	/// Pulse phase for the gold label: 0 idle, 1 growing, 2 shrinking; public static so it can be
	/// set from outside this class to start a pulse.
	/// </summary>
	public static int state_font;
	private float font_size;
	private float time_vip;
	// Use this for initialization
	void Start () {
		rambo = GameObject.Find ("Rambo");
		ani = rambo.GetComponent<Animator> ();
		state_font = 0;
		font_size = 30;
		time_vip = 0;
	}
	 
	// Update is called once per frame
	void Update () {
		// Clamped before display so the label never shows a negative count.
		if (RamboState.bullet < 0) {
			RamboState.bullet = 0;
		}
		// Weapon states 0 to 2 show the loaded count alone; any other state adds the TouchScreen
		// reserve after a slash, such as "12/90".
		if(RamboState.state_sung == 0||RamboState.state_sung == 1||RamboState.state_sung == 2){
			GameObject.Find("sodan").GetComponent<dfLabel>().Text = RamboState.bullet + ""; 	
		}else{
			GameObject.Find("sodan").GetComponent<dfLabel>().Text = RamboState.bullet + "/"+rambo.GetComponent<TouchScreen>().total_bullet; 	
		}
		
		GameObject.Find("sovang").GetComponent<dfLabel>().Text = formatString(RamboState.dola); 	
		GameObject.Find("somang").GetComponent<dfLabel>().Text = "X "+ RamboState.hp_rambo; 	
		GameObject.Find("score").GetComponent<dfLabel>().Text = formatString((int)RamboState.score); 	

		GameObject.Find("sovang").GetComponent<dfLabel>().Font.FontSize = (int)font_size; 	

		GameObject.Find("Number_grenade").GetComponent<dfLabel>().Text = RamboState.number_grenede + "";
		// Size grows at 100 points per second, so going from 30 to 60 takes about 0.3 s before
		// state 2 takes over; state 2 shrinks back to 30 at the same rate and ends the pulse at 0.
		if (state_font == 1) {
			if (font_size <60) {
				font_size += Time.deltaTime*100;
			}else{
				font_size = 60;
				state_font = 2;
			}		
		}
		
		if (state_font == 2) {
			if (font_size > 30) {
				font_size -= Time.deltaTime*100;
			}else{
				font_size = 30;
				state_font = 0;
			}
		}
		// The shield and VIP labels may be absent from the scene, so they are checked for null;
		// while a shield is active its count label is blanked.
		if(GameObject.Find("numbersheild") != null){
			if(!GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield){
				GameObject.Find ("numbersheild").GetComponent<dfLabel>().Text = RamboState.number_shield+"";
				GameObject.Find ("timesheild").GetComponent<dfLabel>().Text = "";
			}
			else
			{
				GameObject.Find ("numbersheild").GetComponent<dfLabel>().Text = "";
			}
		}
		if(GameObject.Find("numbervip") != null){
			GameObject.Find ("numbervip").GetComponent<dfLabel>().Text = RamboState.number_vip+"";
		}
		if(RamboState.number_shield <= 0){
			GameObject.Find("Bt_sheild").GetComponent<dfButton>().BackgroundSprite = "Vector Smart Object copy 61";	
		}
		// Besides running out, the VIP button takes this sprite on levels 9, 10, 19, 20, 29, 30,
		// 39 and 40, which include the boss levels listed in Level.
		if(RamboState.number_vip <= 0||RamboState.level == 9||RamboState.level == 10||RamboState.level == 19||RamboState.level == 20||RamboState.level == 29||RamboState.level == 30||RamboState.level == 39||RamboState.level == 40){
			GameObject.Find("Bt_vip").GetComponent<dfButton>().BackgroundSprite = "Vector Smart Object copy 6";	
		}
		
	}
	
	public void OnClick( dfControl control, dfMouseEventArgs mouseEvent)
	{
		// Every click plays the click sound before dispatch, even for names handled nowhere below.
		GameObject.Find("Cube").GetComponent<Control>().play_click();
		if (control.name == "luudan") {
			if (RamboState.number_grenede > 0) {
				// In the tutorial the grenade switch happens only at step 3; outside it, only the
				// grenade count matters.
				if (RamboState.check_huongdan == 0) {
						if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 3 )
						{
							if(RamboState.state == RamboState.RAMBO_NUP){
								ani.SetBool("nup",true);	
							}
							ani.SetBool("ban",false);
							RamboState.state_vukhi = RamboState.RAMBO_LUUDAN;
						}
				} else {
					if(RamboState.state == RamboState.RAMBO_NUP){
						ani.SetBool("nup",true);	
					}
					ani.SetBool("ban",false);
					RamboState.state_vukhi = RamboState.RAMBO_LUUDAN;
				}
			}
			// This must run after the switch above, which still needs to see step 3 before it
			// becomes 33.
			if(RamboState.check_huongdan == 0){
				if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 3 )
				{
					GameObject.Find("Tutorial").GetComponent<TutorialControl>().state = 33;
				}
			}
				
		}
		if (control.name == "Bt_sheild") {
			// Outside the tutorial a shield needs a spare charge; using one sets TouchScreen's
			// shield timer to 15 and turns the shield on.
			if(RamboState.number_shield > 0&&RamboState.check_huongdan == 1){
				GameObject.Find("Cube").GetComponent<Control>().play_baove();
				RamboState.number_shield --;
				GameObject.Find("Rambo").GetComponent<TouchScreen>().time_check_shield = 15;
				GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield = true;			
			}
			if (RamboState.check_huongdan == 0) {
				if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 4 )
				{
						GameObject.Find("Cube").GetComponent<Control>().play_baove();
						RamboState.number_shield --;
						GameObject.Find("Rambo").GetComponent<TouchScreen>().time_check_shield = 15;
						GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield = true;	
				}
			}
			

		}

		
		// Both purchase buttons freeze gameplay with timeScale 0 and silence Rambo's AudioSource
		// while the panel tween plays.
		if (control.name == "btnaptien") {
			GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
			RamboState.check_iab = true;
			Time.timeScale = 0;
			GameObject.Find("Rambo").GetComponent<AudioSource>().enabled = false;
		}
		if (control.name == "btnapmau") {
			RamboState.check_iab = true;
			GameObject.Find("IAB_mang").GetComponent<dfTweenVector3>().Play();
			Time.timeScale = 0;
			GameObject.Find("Rambo").GetComponent<AudioSource>().enabled = false;
		}
		if (control.name == "Bt_vip") {
			// VIP needs a spare charge, no VIP already running, the crouch state and check_next
			// false; the second block adds the tutorial step 5 gate.
			if(RamboState.number_vip > 0 && !RamboState.check_vip && RamboState.state == RamboState.RAMBO_NUP &&!RamboState.check_next && RamboState.check_huongdan == 1){
				RamboState.number_vip --;				
				RamboState.check_vip = true;			
			}
			if (RamboState.number_vip > 0 && !RamboState.check_vip && RamboState.state == RamboState.RAMBO_NUP
				&& !RamboState.check_next && RamboState.check_huongdan == 0) {
				if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 5 )
				{
					RamboState.number_vip --;				
					RamboState.check_vip = true;	
				}
			}			
		}
		
		
		if (control.name == "sung") {
			RamboState.state_vukhi = RamboState.RAMBO_SUNG;
		}
		if (control.name == "sungsang") {
			// Reload starts only below max_bullet, but the buy-bullet timer resets on every press.
			if(RamboState.bullet < RamboState.max_bullet){
				rambo.GetComponent<TouchScreen>().check_reload = true;
			}
			rambo.GetComponent<TouchScreen>().time_check_buybullet = 0;		
		} 
		if (control.name == "Bt_jump") {
			GameObject.Find("Rambo").GetComponent<TouchScreen>().jump();
			if (RamboState.check_huongdan == 0){
				if(GameObject.Find("Tutorial").GetComponent<TutorialControl>().state == 6 )
				{
					GameObject.Find("Tutorial").GetComponent<TutorialControl>().state = 7;	
				}
			}
			
		}
		if (control.name == "Bt_Pause") {
			SDK.ShowAD(ADType.FULLSCREEN);
			RamboState.Game_state = RamboState.GAME_PAUSE;
		    Time.timeScale = 0f;
		}
	}
	
	/// <summary>
	/// Inserts a comma every three digits by building the digits reversed with commas, then
	/// reversing again: 1234567 gives "765,432,1", then "1,234,567".
	/// </summary>
	public string formatString(int numb){
		string result = string.Empty + numb; 
		string result2 = string.Empty; 
		int dem = 0;
		for (int i = result.Length-1; i >= 0 ; i--) {
			dem ++;
			// The dem != length test stops a leading comma, so 123456 gives "123,456" rather than
			// ",123,456".
			if(dem%3 == 0 && dem != result.Length){
				result2 = result2 + result[i] + ",";
			}else{
				result2 += result[i];
			}
		} 
		string result3 = string.Empty; 
		for (int i = result2.Length-1; i >= 0; i--) {
			result3 += result2[i];
		}
		return result3;
	}
}
