using UnityEngine;

public class ChuotgiaNoControl : MonoBehaviour {

	// Use this for initialization
	private float time_xoa;
	public GameObject than;
	void Start () {
		// Gives a random sideways push and a strong upward push, once, at spawn.
		rigidbody.AddForce(Random.Range (-1300,1300),Random.Range (3000,3500),0);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y >1){
			transform.Rotate (0,0,400*Time.deltaTime);
		}
		// Once it has fallen below y = 1 after its first second, it shows than and turns its
		// collider off.
		if(transform.position.y<1 && time_xoa>1){
			than.SetActive(true);
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		time_xoa = time_xoa + Time.deltaTime;
		// Until then, after its first second, the collider is on.
		if(time_xoa>1 && transform.position.y >= 1){
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		if(time_xoa>4){
			Destroy(gameObject);
		}
	}
}
