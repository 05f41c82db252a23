using UnityEngine;

public class ShopControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The clicked control's name must parse as the outfit number, or int.Parse throws and Gameplay
	/// is not loaded.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){ 
		RamboState.state_clothes = int.Parse(control.name);

		AutoFade.LoadLevel ("Gameplay", 0.8f, 0.8f, Color.black);
	}
}
