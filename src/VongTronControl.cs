/*
 * Each physics step eases scale toward (10.8, 2.4, 2.4) and position toward the point set by sety,
 * spinning 300 degrees per second around z.
 */
using UnityEngine;

public class VongTronControl : MonoBehaviour {

	Vector3 vantoc = new Vector3 (0,0,0);

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () 
	{





		transform.localScale  = Vector3.Lerp(transform.localScale , new Vector3(10.8f , 2.4f , 2.4f) , 2.5f * Time.deltaTime);

		transform.Rotate (0 , 0 , 300 * Time.deltaTime);

		// Before sety is called the target is the origin.
		transform.position = Vector3.Lerp(transform.position , vantoc, 2.5f * Time.deltaTime);

	}

	public void sety(Vector3 yx)
	{
		vantoc = yx;
	}
}
