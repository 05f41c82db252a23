using UnityEngine;

/// <summary>
/// Starts at zero scale and appears at half size after one second.
/// </summary>
public class saochetControl : MonoBehaviour {

	float time;

	// Use this for initialization
	void Start () {
	
		transform.localScale = new Vector3 (0, 0, 0);
	
		time = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;

		if (time > 1)
		{
			transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			time = 0;
		}

	}
}
