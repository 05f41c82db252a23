/*
 * Drives a two-step picker: a coverflow of five states, each a group of ten levels, then a
 * coverflow of ten maps inside the chosen state, whose choice sets RamboState.level and loads the
 * next scene. Start shows or hides the state lock overlays from saved progress for the current
 * difficulty mode, and when play is being continued it jumps straight to the map panel. Update
 * copies each coverflow's selectedIndex into the static stateIndex and mapIndex every frame, and
 * the click handlers read those statics rather than the coverflows. Opening a state adds to the
 * counter z, and only Start and BackMapClick set it back to 0.
 */
using UnityEngine;

public class ChooseMapButtonScripts : MonoBehaviour  {
	/// <summary>
	/// Coverflow for the states; Update copies its selectedIndex into stateIndex every frame, and
	/// the Next and Prev state buttons keep it within 0..stateLock.
	/// </summary>
	public dfCoverflow slide;
	/// <summary>
	/// Coverflow for the ten maps of the open state; its selectedIndex becomes mapIndex and,
	/// through ChooseMapButtonClick, the level number.
	/// </summary>
	public dfCoverflow mapSilde;
	
	public GameObject ChooseMapPanel;
	public GameObject ChooseStatePanel;
	/// <summary>
	/// Overlays on the second to fifth state. Start hides one when the last level of the previous
	/// state has a positive entry in the current mode's array, or when its RamboState.lockmapN flag
	/// is 1.
	/// </summary>
	public GameObject lockmap2;
	public GameObject lockmap3;
	public GameObject lockmap4;
	public GameObject lockmap5;
	

	/// <summary>
	/// Static, so the values are shared by every instance and outlive a scene load; Update
	/// overwrites both every frame from the coverflows.
	/// </summary>
	public static int stateIndex = 0;
	public static int mapIndex = 0;
	/// <summary>
	/// Highest index the state coverflow may reach: 4 allows states 0 to 4.
	/// </summary>
	static int stateLock = 4;
	/// <summary>
	/// Highest map index: 9 allows ten maps, matching the ten-entry loops and the ten buttons.
	/// </summary>
	static int mapLock = 9;
	
	
	/// <summary>
	/// True while the state panel is up; BackMapClick does nothing unless it is false.
	/// </summary>
	bool isShowStatePanel = true;
	
	/// <summary>
	/// The ten map buttons, whose sprites are swapped to the open state's artwork each time a state
	/// is opened.
	/// </summary>
	public dfButton btn0, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9;
	public GameObject panelRotation;
	public dfLabel labelMission;
	/// <summary>
	/// Last mouse position and last Android touch, refreshed by Update and read by
	/// ChooseStateButtonClick for its hit test.
	/// </summary>
	Vector2 input;
	Touch touch;
	/// <summary>
	/// Count of cleared levels in the open state, used to preselect the first uncleared map;
	/// opening a state adds to it and does not reset it.
	/// </summary>
	int z;
	public float rotateSpeed = 4;
	
	/// <summary>
	/// Per-map lock images. Start and BackMapClick switch all nine on, and BackMapClick also moves
	/// them back to one shared local point.
	/// </summary>
	public GameObject lock1,lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9;
	void Start(){
		
		lock1.SetActive (true);
		lock2.SetActive (true);
		lock3.SetActive (true);
		lock4.SetActive (true);
		lock5.SetActive (true);
		lock6.SetActive (true);
		lock7.SetActive (true);
		lock8.SetActive (true);
		lock9.SetActive (true);
		// Fresh scene: no cleared levels counted yet, and both coverflows start at their first
		// item.
		z = 0;
		slide.selectedIndex = 0;
		mapSilde.selectedIndex = 0;
		isShowStatePanel = true;
		labelMission.IsVisible = false;
		
		// Only modes 1, 2 and 3 are handled; any other mode leaves the label and all four state
		// locks as the scene set them.
		if(RamboState.mode==1){
			GameObject.Find("Textmode").GetComponent<dfLabel>().Text = "简单";
			// Index 9 is the tenth level of state 0, so a positive entry there opens state 1;
			// indices 19, 29 and 39 do the same for the states after it.
			if(RamboState.state_level1[9] >0 || RamboState.lockmap2 == 1){
				lockmap2.SetActive (false);
			}
			if(RamboState.state_level1[19] >0 || RamboState.lockmap3 == 1){
				lockmap3.SetActive (false);
			}
			if(RamboState.state_level1[29] >0 || RamboState.lockmap4 == 1){
				lockmap4.SetActive (false);
			}
			if(RamboState.state_level1[39] >0 || RamboState.lockmap5 == 1){
				lockmap5.SetActive (false);
			}
		}
		if(RamboState.mode==2){
			GameObject.Find("Textmode").GetComponent<dfLabel>().Text = "一般";
			if(RamboState.state_level2[9] >0 || RamboState.lockmap2 == 1){
				lockmap2.SetActive (false);
			}
			if(RamboState.state_level2[19] >0 || RamboState.lockmap3 == 1){
				lockmap3.SetActive (false);
			}
			if(RamboState.state_level2[29] >0 || RamboState.lockmap4 == 1){
				lockmap4.SetActive (false);
			}
			if(RamboState.state_level2[39] >0 || RamboState.lockmap5 == 1){
				lockmap5.SetActive (false);
			}
		}
		if(RamboState.mode==3){
			GameObject.Find("Textmode").GetComponent<dfLabel>().Text = "困难";
			if(RamboState.state_level3[9] >0 || RamboState.lockmap2 == 1){
				lockmap2.SetActive (false);
			}
			if(RamboState.state_level3[19] >0 || RamboState.lockmap3 == 1){
				lockmap3.SetActive (false);
			}
			if(RamboState.state_level3[29] >0 || RamboState.lockmap4 == 1){
				lockmap4.SetActive (false);
			}
			if(RamboState.state_level3[39] >0 || RamboState.lockmap5 == 1){
				lockmap5.SetActive (false);
			}
		}
		// When returning from a level with check_continue_map set, the map panel of the state in
		// state_continue reopens instead of the state list. The flag is cleared, so the jump
		// happens once.
		if(RamboState.check_continue_map){
			// After level 10, 20, 30, 40 or 50, the last level of its state, the state list is
			// shown as usual and the flag stays set.
			if(RamboState.level!=10 && RamboState.level != 20 && RamboState.level != 30 && RamboState.level != 40 && RamboState.level != 50){
				RamboState.check_continue_map = false;
				                labelMission.IsVisible = true;
				                ChooseStatePanel.SetActive (false);
				                ChooseMapPanel.SetActive (true);
				                isShowStatePanel = false;
				if(RamboState.state_continue == 0){
					stateIndex = 0;
					// Counts positive entries among indices 0-9 of the current mode's array; with
					// a mode outside 1-3, z stays 0 and the first map is selected.
					for(int i = 0;i<10;i++){
						if(RamboState.mode==1){
							if(RamboState.state_level1[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==2){
							if(RamboState.state_level2[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==3){
							if(RamboState.state_level3[i] > 0){
								z++;
							}
						}
					}
					// Example: stages 1-3 cleared gives z = 3, which selects stage 4. If all ten
					// are cleared, z = 10, and the last stage is selected.
					mapSilde.selectedIndex = z > mapLock ? mapLock : z;
					// Artwork of the ten map buttons for state 0. ChooseStateButtonClick repeats
					// the same sprite lists, so a change must be made in both places.
					btn0.BackgroundSprite = "City_10";
					btn1.BackgroundSprite = "City_9";
					btn2.BackgroundSprite = "City_3";
					btn3.BackgroundSprite = "City_4";
					btn4.BackgroundSprite = "City_5";
					btn5.BackgroundSprite = "City_6";
					btn6.BackgroundSprite = "City_7";
					btn7.BackgroundSprite = "City_8";
					btn8.BackgroundSprite = "City_2";
					btn9.BackgroundSprite = "City_1";
				}else if(RamboState.state_continue == 1){
					stateIndex = 1;
					// The same count over this state's own slice: state s covers indices 10*s to
					// 10*s+9.
					for(int i = 10;i<20;i++){
						if(RamboState.mode==1){
							if(RamboState.state_level1[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==2){
							if(RamboState.state_level2[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==3){
							if(RamboState.state_level3[i] > 0){
								z++;
							}
						}
					}
					mapSilde.selectedIndex = z > mapLock ? mapLock : z;
					btn0.BackgroundSprite = "Jungle_1";
					btn1.BackgroundSprite = "Jungle_2";
					btn2.BackgroundSprite = "Jungle_3";
					btn3.BackgroundSprite = "Jungle_4";
					btn4.BackgroundSprite = "Jungle_5";
					btn5.BackgroundSprite = "Jungle_6";
					btn6.BackgroundSprite = "Jungle_7";
					btn7.BackgroundSprite = "Jungle_8";
					btn8.BackgroundSprite = "Jungle_9";
					btn9.BackgroundSprite = "Jungle_10";
				}else if(RamboState.state_continue == 2){
					stateIndex = 2;
					for(int i = 20;i<30;i++){
						if(RamboState.mode==1){
							if(RamboState.state_level1[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==2){
							if(RamboState.state_level2[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==3){
							if(RamboState.state_level3[i] > 0){
								z++;
							}
						}
					}
					mapSilde.selectedIndex = z > mapLock ? mapLock : z;
					btn0.BackgroundSprite = "Park_1";
					btn1.BackgroundSprite = "Park_2";
					btn2.BackgroundSprite = "Park_3";
					btn3.BackgroundSprite = "Park_4";
					btn4.BackgroundSprite = "Park_5";
					btn5.BackgroundSprite = "Park_6";
					btn6.BackgroundSprite = "Park_7";
					btn7.BackgroundSprite = "Park_8";
					btn8.BackgroundSprite = "Park_9";
					btn9.BackgroundSprite = "Park_10";
				}else if(RamboState.state_continue == 3){
					stateIndex = 3;
					for(int i = 30;i<40;i++){
						if(RamboState.mode==1){
							if(RamboState.state_level1[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==2){
							if(RamboState.state_level2[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==3){
							if(RamboState.state_level3[i] > 0){
								z++;
							}
						}
					}
					mapSilde.selectedIndex = z > mapLock ? mapLock : z;
					btn0.BackgroundSprite = "Garage_1";
					btn1.BackgroundSprite = "Garage_2";
					btn2.BackgroundSprite = "Garage_3";
					btn3.BackgroundSprite = "Garage_4";
					btn4.BackgroundSprite = "Garage_5";
					btn5.BackgroundSprite = "Garage_6";
					btn6.BackgroundSprite = "Garage_7";
					btn7.BackgroundSprite = "Garage_8";
					btn8.BackgroundSprite = "Garage_9";
					btn9.BackgroundSprite = "Garage_10";
				}else if(RamboState.state_continue == 4){
					// stateIndex is set here, but on the next frame Update replaces it with the
					// state coverflow's index, which Start left at 0. The level number later uses
					// state_continue instead.
					stateIndex = 4;
					for(int i = 40;i<50;i++){
						if(RamboState.mode==1){
							if(RamboState.state_level1[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==2){
							if(RamboState.state_level2[i] > 0){
								z++;
							}
						}
						if(RamboState.mode==3){
							if(RamboState.state_level3[i] > 0){
								z++;
							}
						}
					}
					mapSilde.selectedIndex = z > mapLock ? mapLock : z;
					btn0.BackgroundSprite = "Garage_1";
					btn1.BackgroundSprite = "Garage_2";
					btn2.BackgroundSprite = "Garage_3";
					btn3.BackgroundSprite = "Garage_4";
					btn4.BackgroundSprite = "Garage_5";
					btn5.BackgroundSprite = "Garage_6";
					btn6.BackgroundSprite = "Garage_7";
					btn7.BackgroundSprite = "Garage_8";
					btn8.BackgroundSprite = "Garage_9";
					btn9.BackgroundSprite = "Garage_10";
				}
			}
		}
	}
	
	
	/// <summary>
	/// Handler for the lock overlays: the clicked control's name picks which product id goes to
	/// OpenIAB.purchaseProduct. It only starts the purchase; Start hides an overlay when
	/// RamboState.lockmapN is 1.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
		{
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		if(control.name == "Lockmap2"){
			OnePF.OpenIAB.purchaseProduct("unlockmap2");
		}
		if(control.name == "Lockmap3"){
			OnePF.OpenIAB.purchaseProduct("unlockmap3");
		}
		if(control.name == "Lockmap4"){
			OnePF.OpenIAB.purchaseProduct("unlockmap4");
		}
		if(control.name == "Lockmap5"){
			OnePF.OpenIAB.purchaseProduct("unlockmap5");
		}

	}
	
	/// <summary>
	/// Plays the click sound and starts the tween on the object named IAB_dola.
	/// </summary>
	public void AddCoinButtonClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
	}
	/// <summary>
	/// Update picks up the index change on the next frame and copies it into mapIndex.
	/// </summary>
	public void NextMapClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		// This clamps at mapLock rather than wrapping around.
		if(mapSilde.selectedIndex >= mapLock)
		{
			mapSilde.selectedIndex = mapLock;
		}
		else
		{
			// For example, index 4 becomes 5, while at 9 the branch above keeps it at 9.
			mapSilde.selectedIndex = mapSilde.selectedIndex + 1;
		}	
	}
	
	public void PrevMapClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		// Stops at the first map instead of wrapping.
		if(mapSilde.selectedIndex == 0)
		{
			mapSilde.selectedIndex = 0;
		}
		else
		{
			mapSilde.selectedIndex = mapSilde.selectedIndex - 1;
		}
	}
	
	public void NextStateClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		// An equality test: starting within range, the index steps 0, 1, ... 4 and then stays at
		// 4.
		if(slide.selectedIndex == stateLock)
		{
			slide.selectedIndex = stateLock;
		}
		else
		{
			slide.selectedIndex = slide.selectedIndex + 1;
		}
	}
	public void PrevStateClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		if(slide.selectedIndex == 0)
		{
			slide.selectedIndex = 0;
		}
		else
		{
			slide.selectedIndex = slide.selectedIndex - 1;
		}	
	}
	
	/// <summary>
	/// Returns from the map panel to the state list and undoes what opening a state changed: z goes
	/// back to 0 so the next count starts clean, and every map lock is switched on at its starting
	/// position.
	/// </summary>
	public void BackMapClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		labelMission.IsVisible = false;
		if(!isShowStatePanel)
		{
			ChooseMapPanel.SetActive (false);
			ChooseStatePanel.SetActive (true);
			isShowStatePanel = true;
			
			z=0;
			lock1.SetActive (true);
			lock2.SetActive (true);
			lock3.SetActive (true);
			lock4.SetActive (true);
			lock5.SetActive (true);
			lock6.SetActive (true);
			lock7.SetActive (true);
			lock8.SetActive (true);
			lock9.SetActive (true);
			// All nine locks share this one local position.
			lock1.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock2.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock3.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock4.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock5.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock6.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock7.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock8.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
			lock9.transform.localPosition = new Vector3(-0.4895f,0.4083f,0);
		}				
	}
	
	/// <summary>
	/// Fades to the Mode scene with the same black fade that Update uses for the Escape key.
	/// </summary>
	public void BackStateButtonClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		AutoFade.LoadLevel ("Mode",  0.8f,0.8f, Color.black);
	}
	
	/// <summary>
	/// Requests an interstitial ad, then loads the Achievement scene directly, without the fade
	/// used elsewhere.
	/// </summary>
	public void AchievementOnClick(){
		SDK.ShowAD(ADType.Interstitial);
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		Application.LoadLevel ("Achievement");
	}
	/// <summary>
	/// Opens the map panel for the state at stateIndex and records that state in
	/// RamboState.state_continue for ChooseMapButtonClick. It then counts the state's cleared
	/// levels into z and preselects the map at index z, capped at mapLock.
	/// </summary>
	public void ChooseStateButtonClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		// The button only reacts when the last touch from Update (the mouse elsewhere than on
		// Android) lies inside this rectangle of an 800x480 screen, scaled to the real screen.
		Vector2 p = Application.platform == RuntimePlatform.Android ? touch.position : input;
		// For example, on a 1600x960 screen the point (800, 480) scales to (400, 240), which lies
		// inside the rectangle.
		p = new Vector2(p.x * 800 / Screen.width, p.y * 480 / Screen.height);
		if(p.x <= 521 & p.x >= 275 & p.y <= 345 & p.y >= 158){
		
			labelMission.IsVisible = true;
			ChooseStatePanel.SetActive (false);
			ChooseMapPanel.SetActive (true);
			isShowStatePanel = false;
			if(stateIndex == 0){
				for(int i = 0;i<10;i++){
					if(RamboState.mode==1){
						if(RamboState.state_level1[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==2){
						if(RamboState.state_level2[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==3){
						if(RamboState.state_level3[i] > 0){
							z++;
						}
					}
				}
				// Because Start or BackMapClick zeroed z, it holds this state's count: 4 cleared
				// levels select map index 4, the fifth map.
				mapSilde.selectedIndex = z > mapLock ? mapLock : z;
				// ChooseMapButtonClick builds the level number from this value, and Start reads it
				// to reopen this state.
				RamboState.state_continue = 0;
				btn0.BackgroundSprite = "City_10";
				btn1.BackgroundSprite = "City_9";
				btn2.BackgroundSprite = "City_3";
				btn3.BackgroundSprite = "City_4";
				btn4.BackgroundSprite = "City_5";
				btn5.BackgroundSprite = "City_6";
				btn6.BackgroundSprite = "City_7";
				btn7.BackgroundSprite = "City_8";
				btn8.BackgroundSprite = "City_2";
				btn9.BackgroundSprite = "City_1";
			}else if(stateIndex == 1){
				for(int i = 10;i<20;i++){
					if(RamboState.mode==1){
						if(RamboState.state_level1[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==2){
						if(RamboState.state_level2[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==3){
						if(RamboState.state_level3[i] > 0){
							z++;
						}
					}
				}
				mapSilde.selectedIndex = z > mapLock ? mapLock : z;
				RamboState.state_continue = 1;
				btn0.BackgroundSprite = "Jungle_1";
				btn1.BackgroundSprite = "Jungle_2";
				btn2.BackgroundSprite = "Jungle_3";
				btn3.BackgroundSprite = "Jungle_4";
				btn4.BackgroundSprite = "Jungle_5";
				btn5.BackgroundSprite = "Jungle_6";
				btn6.BackgroundSprite = "Jungle_7";
				btn7.BackgroundSprite = "Jungle_8";
				btn8.BackgroundSprite = "Jungle_9";
				btn9.BackgroundSprite = "Jungle_10";
			}else if(stateIndex == 2){
				for(int i = 20;i<30;i++){
					if(RamboState.mode==1){
						if(RamboState.state_level1[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==2){
						if(RamboState.state_level2[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==3){
						if(RamboState.state_level3[i] > 0){
							z++;
						}
					}
				}
				mapSilde.selectedIndex = z > mapLock ? mapLock : z;
				RamboState.state_continue = 2;
				btn0.BackgroundSprite = "Park_1";
				btn1.BackgroundSprite = "Park_2";
				btn2.BackgroundSprite = "Park_3";
				btn3.BackgroundSprite = "Park_4";
				btn4.BackgroundSprite = "Park_5";
				btn5.BackgroundSprite = "Park_6";
				btn6.BackgroundSprite = "Park_7";
				btn7.BackgroundSprite = "Park_8";
				btn8.BackgroundSprite = "Park_9";
				btn9.BackgroundSprite = "Park_10";
			}else if(stateIndex == 3){
				for(int i = 30;i<40;i++){
					if(RamboState.mode==1){
						if(RamboState.state_level1[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==2){
						if(RamboState.state_level2[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==3){
						if(RamboState.state_level3[i] > 0){
							z++;
						}
					}
				}
				mapSilde.selectedIndex = z > mapLock ? mapLock : z;
				RamboState.state_continue = 3;
				btn0.BackgroundSprite = "Garage_1";
				btn1.BackgroundSprite = "Garage_2";
				btn2.BackgroundSprite = "Garage_3";
				btn3.BackgroundSprite = "Garage_4";
				btn4.BackgroundSprite = "Garage_5";
				btn5.BackgroundSprite = "Garage_6";
				btn6.BackgroundSprite = "Garage_7";
				btn7.BackgroundSprite = "Garage_8";
				btn8.BackgroundSprite = "Garage_9";
				btn9.BackgroundSprite = "Garage_10";
			}else if(stateIndex == 4){
				for(int i = 40;i<50;i++){
					if(RamboState.mode==1){
						if(RamboState.state_level1[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==2){
						if(RamboState.state_level2[i] > 0){
							z++;
						}
					}
					if(RamboState.mode==3){
						if(RamboState.state_level3[i] > 0){
							z++;
						}
					}
				}
				mapSilde.selectedIndex = z > mapLock ? mapLock : z;
				RamboState.state_continue = 4;
				btn0.BackgroundSprite = "Garage_1";
				btn1.BackgroundSprite = "Garage_2";
				btn2.BackgroundSprite = "Garage_3";
				btn3.BackgroundSprite = "Garage_4";
				btn4.BackgroundSprite = "Garage_5";
				btn5.BackgroundSprite = "Garage_6";
				btn6.BackgroundSprite = "Garage_7";
				btn7.BackgroundSprite = "Garage_8";
				btn8.BackgroundSprite = "Garage_9";
				btn9.BackgroundSprite = "Garage_10";
			}
		}
	}
	
	/// <summary>
	/// Turns the selected map into a level number and loads the next scene: Shop when
	/// check_huongdan is 1, otherwise Story.
	/// </summary>
	public void ChooseMapButtonClick(){
		GameObject.Find("Click").GetComponent<SoundClick>().play();
		// Only map indices 0 to 9 are acted on; any other value does nothing.
		if(mapIndex == 0 || mapIndex == 1 || mapIndex == 2 || mapIndex == 3 || mapIndex == 4 || mapIndex == 5 || mapIndex == 6 || mapIndex == 7  || mapIndex == 8 || mapIndex == 9){
			GameObject.Find("Click").GetComponent<SoundClick>().play();
			
			// Ten levels per state, counted from 1: state_continue 2 with mapIndex 3 gives
			// (3+1)+20 = 24.
			RamboState.level = (mapIndex +1) + RamboState.state_continue*10;
			if(RamboState.check_huongdan==1){
				AutoFade.LoadLevel ("Shop",  0.8f,0.8f, Color.black);
			}else{
				AutoFade.LoadLevel ("Story",  0.8f,0.8f, Color.black);
			}
			
		}
	}
	
	/// <summary>
	/// Each frame, handles Escape, refreshes the money label, spins panelRotation, and copies the
	/// input and the coverflow indices into the fields the click handlers read.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown (KeyCode.Escape)){
			AutoFade.LoadLevel ("Mode",  0.8f,0.8f, Color.black);
		}
		GameObject.Find("Money").GetComponent<dfLabel>().Text = formatString(RamboState.dola);
		// Turns by rotateSpeed degrees about z each frame; the step is not scaled by
		// Time.deltaTime.
		panelRotation.transform.Rotate (new Vector3 (0, 0, rotateSpeed));
		input = Input.mousePosition;
		// Uses Unity's object truth test, so an unassigned or destroyed coverflow is skipped.
		if(slide)
		{
			stateIndex = slide.selectedIndex;
		}
		if(mapSilde)
		{
			mapIndex = mapSilde.selectedIndex;
		}
		// GetTouch(0) throws when no finger is down, so the last touch is kept until the next one.
		if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
		{
			touch = Input.GetTouch (0);
		}
	}
	/// <summary>
	/// Returns the digits of numb with a comma after every three from the right, building the text
	/// backwards and then reversing it. For 1234567, the first pass gives "765,432,1" and the
	/// reversal gives "1,234,567".
	/// </summary>
	public string formatString(int numb)
	{
		string numstr = "" + numb;
		string result = "";
		int j = 0;
		for (int i = numstr.Length - 1; i >= 0; i--)
		{
			j++;
			// j counts digits from the right, and no comma follows the leftmost digit, so 123456
			// gives "123,456" rather than ",123,456".
			if ((j % 3) == 0 && j != numstr.Length)
			{
				result = result + numstr[i] + ",";
			}
			else
			{
				result = result + numstr[i];
			}
		}
		string numfor = "";
		// The second pass reverses the text back into reading order.
		for (int i = result.Length - 1; i >= 0; i--)
		{
			numfor = numfor + result[i];
		}
		return numfor;
	}
}
