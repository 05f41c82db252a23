using UnityEngine;

/// <summary>
/// A real enemy bullet: flies to its target at a fixed speed; on arrival it costs Rambo one life
/// unless his shield is on, and is destroyed.
/// </summary>
public class BulletScripDichThat : MonoBehaviour {
	// Units per second.
	public float speed = 20f;
	private Vector3 target;

	public void SetVantoc (Vector3 target) {
		this.target = target;
		transform.LookAt(target);
	}

	void Update () {
		float step = speed * Time.deltaTime;
		if (Vector3.Distance(transform.position, target) <= step) {
			transform.position = target;
			if (!GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield) {
				RamboState.hp_rambo -= 1;
			}
			Destroy(gameObject);
		} else {
			transform.position += (target - transform.position).normalized * step;
		}
	}
}
