using UnityEngine;

/// <summary>
/// Removes its object about four seconds after it appears.
/// </summary>
public class ChuotgiaBanControl : MonoBehaviour {

	// Use this for initialization
	private float time_xoa;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time_xoa = time_xoa + Time.deltaTime;
		if(time_xoa>4){
			Destroy(gameObject);
		}
	}
}
