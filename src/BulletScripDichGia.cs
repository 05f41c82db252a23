using UnityEngine;

/// <summary>
/// A harmless enemy bullet: flies to its target at a fixed speed, hits the fence with its sound
/// and is destroyed.
/// </summary>
public class BulletScripDichGia : MonoBehaviour {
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
			GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
			Destroy(gameObject);
		} else {
			transform.position += (target - transform.position).normalized * step;
		}
	}
}
