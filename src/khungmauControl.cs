/*
 * Pulses this sprite's opacity between 0 and 0.9 at 1.8 per second, about half a second each way,
 * and keeps its ZOrder at 0.
 */
using UnityEngine;

public class khungmauControl : MonoBehaviour {

	float time;

	bool check = true;

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<dfSprite> ().Opacity = 0.9f;

	}
	
	// Update is called once per frame
	void Update () {

		if (check)
		{
			gameObject.GetComponent<dfSprite> ().Opacity += Time.deltaTime * 1.8f;
		}

		if (!check)
		{
			gameObject.GetComponent<dfSprite> ().Opacity -= Time.deltaTime * 1.8f;
		}


		if (gameObject.GetComponent<dfSprite> ().Opacity >= 0.9f )
		{
			check = false;
		}

		if (gameObject.GetComponent<dfSprite> ().Opacity <= 0)
		{
			check = true;
		}

		gameObject.GetComponent<dfSprite> ().ZOrder = 0;

	}
}
