/*
 * Runs the main menu: it switches among the menu, options and daily-gift panels, plays tweens and
 * ads, and stores settings through RamboState and PlayerPrefs. Awake forces the screen setup and
 * loads the volume sliders from RamboState, and Update copies them back each frame, so slider
 * moves reach RamboState at once. The static isShowQuit is shared with ConfirmQuitClick. Update
 * mirrors it onto ConfirmPanel every frame, so either class can show or hide the quit dialog by
 * setting it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;


public class MenuOnClick : MonoBehaviour {
	
	public GameObject OptionPanel;
	public GameObject MenuPanel;
	public GameObject DailyPanel;
	public GameObject ConfirmPanel;
	public dfTweenVector3 optionTween;
	public dfTweenVector3 infoTween;
    public dfTweenGroup group;
	public GameObject panelRotation;
    public dfProgressBar musicProgress;
    public dfProgressBar sfxProgress;
    public dfTweenVector2 show;
    public static bool isShowQuit = false;
    public static bool checkDaily = false;
	public float rotateSpeed = -4;	// speed of rotation of menu settings button

	
    void Awake()
    {
        // Forces an 800x480 fullscreen mode and disables screen sleep.
        Screen.SetResolution(800, 480, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        musicProgress.Value = RamboState.musicVol;
        sfxProgress.Value = RamboState.sfxVol;

       
    }
	void Start(){
        // The stored count wins, and the current RamboState value is only the default when no key
        // exists; a count of 1 opens the daily panel alone and records the current time under
        // "LastPlay".
        RamboState.dailyCount = PlayerPrefs.GetInt("DailyCountDown", RamboState.dailyCount);
        if (RamboState.dailyCount == 1)
        {
            DailyPanel.SetActive(true);
            OptionPanel.SetActive(false);
            MenuPanel.SetActive(false);
            PlayerPrefs.SetString("LastPlay", DateTime.Now.ToString());
        }
	}
	public void OnClick( dfControl control, dfMouseEventArgs mouseEvent)
	{
        GameObject.Find("Click").GetComponent<SoundClick>().play();
		if (control.name == "Button Play") {
			AutoFade.LoadLevel("Mode",0.8F,0.8F, Color.black);
		}
		else if (control.name == "Button Free"){
			GameObject.Find("Freecoin").GetComponent<dfTweenVector3>().Play();
			
			
		}
		else if (control.name == "Button Setting"){
            SDK.ShowAD(ADType.INTERACT);
			OptionPanel.SetActive(true);
			MenuPanel.SetActive(false);
			optionTween.Play();
			// qualitys 1 is shown as low and 4 as high, by ticking the matching sprite.
			if(RamboState.qualitys == 1){
                GameObject.Find("Spritehigh").GetComponent<dfSprite>().SpriteName = "checkbox";
                GameObject.Find("Spritelow").GetComponent<dfSprite>().SpriteName = "tick";
			}else{
                GameObject.Find("Spritehigh").GetComponent<dfSprite>().SpriteName = "tick";
                GameObject.Find("Spritelow").GetComponent<dfSprite>().SpriteName = "checkbox";
			}
		}
        else if (control.name == "Button Achievement")
        {
            SDK.ShowAD(ADType.SPONSOR);
            Application.LoadLevel("Achievement");
		}else if(control.name == "Button Back Options"){
			MenuPanel.SetActive(true);
			OptionPanel.SetActive(false);
            group.Play();
            // Volume changes are saved when leaving options through this button.
            LoadInfo.saveMusic();
		}else if(control.name == "Button Close"){
            Debug.Log("11");
			MenuPanel.SetActive(true);
			OptionPanel.SetActive(false);
            DailyPanel.SetActive(false);
			group.Play();
		}else if(control.name == "Spritehigh"){
			// Switches only from the other value, so clicking the option that is already ticked
			// changes nothing.
			if(RamboState.qualitys == 1){
				RamboState.qualitys = 4;
				PlayerPrefs.SetInt("qualitys",4);
                GameObject.Find("Spritehigh").GetComponent<dfSprite>().SpriteName = "tick";
                GameObject.Find("Spritelow").GetComponent<dfSprite>().SpriteName = "checkbox";
			}
		}else if(control.name == "Spritelow"){
			if(RamboState.qualitys == 4){
				RamboState.qualitys = 1;
				PlayerPrefs.SetInt("qualitys",1);
                GameObject.Find("Spritehigh").GetComponent<dfSprite>().SpriteName = "checkbox";
                GameObject.Find("Spritelow").GetComponent<dfSprite>().SpriteName = "tick";
			}
		}
	}
	void Update(){
		panelRotation.transform.Rotate(new Vector3(0, 0, rotateSpeed));
        RamboState.musicVol = musicProgress.Value;
        RamboState.sfxVol = sfxProgress.Value;
        // Escape does nothing more while the daily-gift panel exists. Otherwise it returns to the
        // menu panel from a sub-panel, or on the menu itself toggles the quit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
            {
                SDK.ShowAD(ADType.EXIT);
                if (GameObject.Find("Panel Daily Gift") == null)
                {
                    if (!MenuPanel.activeInHierarchy)
                    {
                        SDK.ShowAD(ADType.EXIT);
                        MenuPanel.SetActive(true);
                        OptionPanel.SetActive(false);
                        DailyPanel.SetActive(false);
                    }
                    else
                    {
                        isShowQuit = !isShowQuit;
                    }
                }
            }
        ConfirmPanel.SetActive(isShowQuit);
	}
}
