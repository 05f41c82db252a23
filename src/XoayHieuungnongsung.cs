using UnityEngine;

/// <summary>
/// Spins around z at 500 degrees per second, independent of frame rate.
/// </summary>
public class XoayHieuungnongsung : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate (0 , 0 , Time.deltaTime * 500);
	}
}
