using UnityEngine;

/// <summary>
/// The in-game achievement notice: shows the text and the reward, sounds, and pays the reward.
/// Tatthongbao on the panel hides it again after 3 seconds.
/// </summary>
public class Achievement_Gameplay : MonoBehaviour {
	public dfPanel panel;
	public dfLabel text;
	public dfLabel reward;
	// Where the panel shows; Tatthongbao counts a positive x as shown.
	public Vector3 vitri = new Vector3(250, 0, 0);

	public void thongbao (string reward, string text, int n) {
		this.text.Text = text;
		this.reward.Text = "+" + reward;
		panel.RelativePosition = vitri;
		GameObject.Find("Cube").GetComponent<Control>().play_thongbao();
		RamboState.dola += int.Parse(reward);
	}
}
