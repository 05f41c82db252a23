/*
 * Handles quit-dialog clicks: Quit saves PlayerPrefs then exits, No clears MenuOnClick.isShowQuit
 * so the panel hides, Yes opens a fixed URL.
 */
using UnityEngine;

public class ConfirmQuitClick : MonoBehaviour {
	
	public void OnClick( dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "Button Quit") {
			MenuOnClick.isShowQuit = true;
			PlayerPrefs.Save();
				Application.Quit();
		} else if (control.name == "Button No") {
			MenuOnClick.isShowQuit = false;
		} 
		else if (control.name == "Button Yes") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.placeholder");
		}
	}
}
