using UnityEngine;

public class xoa : MonoBehaviour {

	/// <summary>
	/// Lifetime in seconds before this object is destroyed.
	/// </summary>
	public float time = 1;

	// Use this for initialization
	void Start () {
	
		Destroy (gameObject, time);

	}
}
