using UnityEngine;

/// <summary>
/// Shakes the camera for time_rung seconds when check_rung is set, then puts it back and clears
/// the flag.
/// </summary>
public class CameraControl : MonoBehaviour {
	public bool check_rung;
	public float time_rung = 0.5f;
	private bool rung;
	private float time;
	private Vector3 vitri;

	void Update () {
		if (check_rung) {
			if (!rung) {
				vitri = transform.localPosition;
				rung = true;
				time = 0;
			}
			time += Time.deltaTime;
			if (time < time_rung) {
				transform.localPosition = vitri + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
			} else {
				transform.localPosition = vitri;
				rung = false;
				check_rung = false;
			}
		}
	}
}
