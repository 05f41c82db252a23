/*
 * Shows a shop tutorial hint unless RamboState.huongdanshop is 1. Each frame Update places the
 * bantay sprite and the text label for the public state 0–4. This class never changes state
 * itself.
 */
using UnityEngine;

public class TutorialShop : MonoBehaviour {
	public int state;
	public GameObject bantay;
	public GameObject text;
	// Use this for initialization
	void Start () {
		state = 0;
		if(RamboState.huongdanshop == 1){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(state ==0){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(257f,475,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text = "选择武器";
		}
		if(state ==1){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(506,434,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text = "点击这里获得";
		}
		if(state ==2){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(495,491,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text = "点击这里去获得子弹";
		}
		if(state ==3){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(541,468,0);
			// Rotation is set only from step 3 on, so steps 0–2 keep the sprite's existing
			// rotation.
			bantay.GetComponent<dfSprite>().transform.rotation = Quaternion.Euler(0,0,132);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(59,287,0);
			text.GetComponent<dfLabel>().Text = "点击此处升级枪";
		}
		if(state ==4){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(682,632,0);
			bantay.GetComponent<dfSprite>().transform.rotation = Quaternion.Euler(0,0,131);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(155,349,0);
			text.GetComponent<dfLabel>().Text = "好的。点击这个开始";
		}
		
	}
}
