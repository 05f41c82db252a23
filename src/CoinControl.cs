/*
 * Spins a pickup for one second, then credits 200 dola and 300 score, shows a "200" text and an
 * effect, plays a sound and destroys itself.
 */
using UnityEngine;

public class CoinControl : MonoBehaviour {
	public GameObject hieuungbanvang;
	private float time=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0,200*Time.deltaTime,0);
		time = time + Time.deltaTime;
		// Runs once, because the object is destroyed in the same frame.
		if(time>1){
			RamboState.dola = RamboState.dola + 200;
			GameObject.Find("Cube").GetComponent<Control>().creat_text(transform.position+new Vector3(0,0,-1),"200");
			Instantiate (hieuungbanvang, transform.position,hieuungbanvang.transform.rotation);
			GameObject.Find("ms").GetComponent<MusicControl>().play_anvatpham();
			RamboState.score+=300;
			Destroy(gameObject);
		}
	}
}
