using UnityEngine;

/// <summary>
/// time wraps back to zero whenever it reaches time_an seconds.
/// </summary>
public class anchu : MonoBehaviour {

	public float time_an;
	float time;
	// Use this for initialization
	void Start () 
	{
		time = 0;

	}
	
	// Update is called once per frame
	void Update () 
	{

		time += Time.deltaTime;

		if (time >= time_an)
		{
			time = 0;
		}
	
	}
}
