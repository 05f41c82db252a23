using UnityEngine;

/// <summary>
/// Rambo runs along +z while move is set, and takes cover (move cleared) once he reaches stop_z.
/// </summary>
public class PlayerMove : MonoBehaviour {
	public bool move = true;
	// Units per second.
	public float speed = 3f;
	public float stop_z;

	void Update () {
		if (move) {
			RamboState.state = RamboState.RAMBO_RUN;
			transform.position += new Vector3(0, 0, GetVantoc());
			if (transform.position.z >= stop_z) {
				move = false;
				RamboState.state = RamboState.RAMBO_NUP;
			}
		}
	}

	/// <summary>
	/// The run speed in units per frame; enemies lead their shots by it.
	/// </summary>
	public float GetVantoc () {
		return speed * Time.deltaTime;
	}
}
