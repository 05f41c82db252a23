using UnityEngine;

public class vongtrondandich : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rotation is held at identity every frame while scale eases toward 0.01.
		transform.rotation = Quaternion.Euler (0, 0, 0);

		transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (0.01f, 0.01f, 0.01f), Time.deltaTime);

	}
}
