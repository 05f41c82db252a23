using UnityEngine;

/// <summary>
/// Hides its panel three seconds after it is moved on screen by moving it to x = -1000.
/// </summary>
public class Tatthongbao : MonoBehaviour {
	float time; 
	// Use this for initialization
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// A positive x counts as showing. Once the panel is moved off, the timer stops until
		// something moves it back.
		if(GetComponent<dfPanel>().RelativePosition.x >0f){
			time += Time.deltaTime;
			if(time >3f){
				GetComponent<dfPanel>().RelativePosition =new Vector3(-1000,0,0);
				// The timer resets so that the next time the panel is shown it gets a full three
				// seconds.
				time =0;
			}
		}
	}
}
