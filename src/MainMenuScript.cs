using UnityEngine;

public class MainMenuScript : MonoBehaviour{

	public GameObject panelRotation;
	public float rotateSpeed = 4;	// speed of rotation of menu settings button
	
	void Update(){
		panelRotation.transform.Rotate(new Vector3(0, 0, rotateSpeed));
	}
}
