using UnityEngine;

/// <summary>
/// The bomb: shows a random six-digit code; DefuseBoom types into inputString and sets dead (the
/// bomb goes off, game over) or enter (defused, the bomb is removed).
/// </summary>
public class Bomb : MonoBehaviour {
	public static string inputString = "";
	public static string randomString = "";
	public static bool dead;
	public static bool enter;
	public dfLabel label;

	void Start () {
		randomString = Random.Range(100000, 1000000) + "";
		label.Text = randomString;
		inputString = "";
		dead = false;
		enter = false;
	}

	void Update () {
		if (dead) {
			RamboState.Game_state = RamboState.GAME_OVER;
		}
		if (enter) {
			Destroy(gameObject);
		}
	}
}
