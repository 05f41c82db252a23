using UnityEngine;

/// <summary>
/// Spins continuously by x, y and z degrees per second.
/// </summary>
public class Xoay : MonoBehaviour {

	public float x;
	public float y;
	public float z;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate (x * Time.deltaTime , y * Time.deltaTime , z * Time.deltaTime);

	}
}
