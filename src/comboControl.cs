using UnityEngine;

public class comboControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// At zero combo the label keeps the last value it showed.
		if (RamboState.combo > 0)
		{
			gameObject.GetComponent<dfLabel>().Text = RamboState.combo + "";
		}

	}
}
