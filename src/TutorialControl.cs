/*
 * Runs an in-game tutorial as a step machine on state, placing the bantay sprite and the text
 * label for each hint. Some steps advance on their own: a 3-second timer, named enemies
 * disappearing, RamboState.bullet exceeding 2, the shield flag, or check_vip followed by 4
 * seconds. Steps 3, 33 and 6 have no exit in this class, and state is public. Step 7 zeroes item
 * counts, grants achievement 36 once, and after 5 seconds marks the tutorial done and loads
 * "Gameplay".
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {
	public int state;
	public GameObject bantay;
	public GameObject text;
	public GameObject text1;
	float time;
	float time2;
	bool check;
	// Use this for initialization
	void Start () {
		check = false;
		time = 0;
		time2 =0;
		// Destroy is deferred, so the rest of Start still runs this frame.
		if(RamboState.check_huongdan == 1){
			Destroy(gameObject);
		}
		if(RamboState.check_huongdan == 0){
			Destroy(GameObject.Find("IconMission"));
			Destroy(GameObject.Find("MissionNumber"));
		}
		state = 0;
		bantay.SetActive(false);
		text.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(state ==0){
			time += Time.deltaTime;
			if(time >3){
				state =1;
				Destroy(text1);
			}
		}
		if(state==1){
			bantay.SetActive(true);
			text.SetActive(true);
			text.GetComponent<dfLabel>().Text =  "轻点屏幕射击";
					// GameObject.Find only returns active objects. The hint therefore tracks
					// Dich14 first, then Dich11, and moves on once neither is found.
					if(GameObject.Find("Dich14") !=null){
						bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(6f,-163f,0);
						bantay.transform.rotation = Quaternion.Euler(0,0,317);
						text.GetComponent<dfLabel>().RelativePosition = new Vector3(45,-102,0);
					}else if(GameObject.Find("Dich11") !=null){
						bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(66,-11,0);
						bantay.transform.rotation = Quaternion.Euler(0,0,317);
						text.GetComponent<dfLabel>().RelativePosition = new Vector3(93,38,0);
					}else
						{
					state =2;
					// Step 2 waits for bullet to exceed 2, so it starts from 1.
					RamboState.bullet =1;
				}
		}
		if(state == 2){
			text.GetComponent<dfLabel>().Text = "再次点击重新加载";
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(-258,175,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(-216,68,0);
			if(RamboState.bullet >2){
				state =3;
			}
		}
		if(state ==3){
			text.GetComponent<dfLabel>().Text = "点击手榴弹换武器";
			bantay.GetComponent<dfSprite>().RelativePosition =new Vector3(-191,181,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(-137,79,0);
		}
		if(state ==33){
			text.GetComponent<dfLabel>().Text = "点击投掷";
			bantay.GetComponent<dfSprite>().RelativePosition =new Vector3(125,-10,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(163,-73,0);
		}
		if(state == 4){
			text.GetComponent<dfLabel>().Text = "点击此处激活防护";
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(-123,181,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(-69,79,0);
			// This searches by name every frame; it requires an object named "Rambo" with a
			// TouchScreen component, or it throws.
			if(GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield){
				state =5;
			}
		}
		if(state==5){
			text.GetComponent<dfLabel>().Text =  "点击此处使用闪电";
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(-50,181,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(-11,68,0);
			// check latches, so once check_vip has been seen true the 4-second timer keeps running
			// even if the flag changes back.
			if(RamboState.check_vip ==true){
				check =true;
			}
			if(check ==true){

				time2 += Time.deltaTime;
				if(time2 >4){
					state =6;
					// These named enemies are removed at the moment step 6 begins.
					Destroy(GameObject.Find("Dich12"));
					Destroy(GameObject.Find("Dich13"));
					Destroy(GameObject.Find("Dich15"));
					Destroy(GameObject.Find("Enemy_hama13"));
				
				}
			}
		
		}
		if(state==6){
			text.GetComponent<dfLabel>().Text = "当操作按钮出现时点击此处";
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(398,181,0);
			bantay.transform.rotation = Quaternion.Euler(0,0,134);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(-70,-79,0);
			// Holding time at 0 here resets the counter that step 0 left above 3. Step 7's
			// 5-second wait then starts fresh.
			time = 0;
		}
		if(state == 7){
			RamboState.number_grenede =0;
			RamboState.number_shield =0;
			RamboState.number_vip =0;
			// The flag in slot 36 and the "stateachievement36" PlayerPrefs key make the reward and
			// notice happen only once.
			if(AchievementState.achievement[36] ==0){
				AchievementState.achievement[36] =1;
				PlayerPrefs.SetInt("stateachievement36", 1);
				GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("100","完成教程游戏",3);
				
			}
			text.GetComponent<dfLabel>().Text =  "干的漂亮!\n继续!";
			time += Time.deltaTime;
			if(time >5){
				RamboState.check_huongdan =1;
				PlayerPrefs.SetInt("huongdan",1);
				LoadInfo.saveAchievement();
				AutoFade.LoadLevel("Gameplay", 0.8f, 0.8f, Color.black); 
			}
			bantay.SetActive(false);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(0,-148,0);
		}
	}
}
