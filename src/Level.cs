/*
 * Draws a grid of immediate-mode test buttons, each choosing one level and loading the Shop scene
 * through AutoFade with a black fade.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	void OnGUI(){
		// GUI.Button returns true only on the click event among the repeated OnGUI calls, so each
		// press sets the level and starts one load.
		Rect btn1 = new Rect (50,20,100,70);
		if (GUI.Button (btn1, "map1_Lv1")) {
			RamboState.level =1;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn2 = new Rect (200,20,100,70);
		if (GUI.Button (btn2, "map1_Lv2")) {
			RamboState.level =2;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn3 = new Rect (350,20,100,70);
		if (GUI.Button (btn3, "map1_Lv3")) {
			RamboState.level =3;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn4 = new Rect (500,20,100,70);
		if (GUI.Button (btn4, "map1_boss1")) {
			// Level numbers step by ten per map: map 1 uses 1 to 3 with bosses 9 and 10, map 2
			// starts at 11, map 3 at 21 with bosses 29 and 30, and map 4 at 31.
			RamboState.level =9;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn5 = new Rect (650,20,100,70);
		if (GUI.Button (btn5, "map1_boss2")) {
			RamboState.level =10;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		// Rows sit at y 20, 130, 250 and 370, with columns 150 pixels apart starting at x 50.
		Rect btn6 = new Rect (50,130,100,70);
		if (GUI.Button (btn6, "map2_lv1")) {
			RamboState.level =11;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn7 = new Rect (50,250,100,70);
		if (GUI.Button (btn7, "map3_lv1")) {
			RamboState.level =21;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn8 = new Rect (500,250,100,70);
		if (GUI.Button (btn8, "map3_boss1")) {
			RamboState.level =29;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn9 = new Rect (650,250,100,70);
		if (GUI.Button (btn9, "map3_boss2")) {
			RamboState.level =30;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
		Rect btn10 = new Rect (50,370,100,70);
		if (GUI.Button (btn10, "map4_lv1")) {
			RamboState.level =31;
			AutoFade.LoadLevel ("Shop",0.8F,0.8F, Color.black);
		}
	}
}
