using UnityEngine;

/// <summary>
/// Flung once at spawn by a random force, then destroyed after one second.
/// </summary>
public class VodanControl : MonoBehaviour {

	float time;


	// Use this for initialization
	void Start () {
		rigidbody.AddForce(Random.Range(-500, 1000), Random.Range(2000, 2500), -1000);
	}
	
	// Update is called once per frame
	void Update () {
	
		time+=Time.deltaTime;
		
		if (time>1)
		{
			Destroy(gameObject);
		}
	
	}
}
