using UnityEngine;
using System.Collections;

/// <summary>
/// Stretches the loading bar sprite to 235 times the async load progress.
/// </summary>
public class Loadingcontrol : MonoBehaviour {
	private AsyncOperation async;
	// Use this for initialization
	void Start () {
		StartCoroutine (Load ());
	}
	
	// Update is called once per frame
	void Update () {
		// The bar reads async, which is set in the first coroutine step run from Start.
		GetComponent<dfSprite>().Width = 235* async.progress;
	}
	
	IEnumerator  Load()
	{
		async = Application.LoadLevelAsync ("Gameplay");
		yield return async;
	}
}
