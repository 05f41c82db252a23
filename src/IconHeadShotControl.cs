using UnityEngine;

/// <summary>
/// Keeps the icon fully visible for 0.5 s, then fades it out over about 1 s. The timer resets once
/// the icon is fully transparent.
/// </summary>
public class IconHeadShotControl : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The exact match on 1 means the hold timer only runs while nothing has started the fade.
		if (GetComponent<dfSprite> ().Opacity == 1) {
			time += Time.deltaTime;
		}
		if (GetComponent<dfSprite> ().Opacity <= 0) {
			time = 0;
		}
		if (time >= 0.5f) {
			GetComponent<dfSprite>().Opacity -= Time.deltaTime;
		}
	}
}
