/*
 * Shows a fashion-shop tutorial hint only when RamboState.huongdan_fashion is not 1 and
 * RamboState.level is 4. Update repositions the hand sprite and the label each frame for the
 * public state 0–3.
 */
using UnityEngine;

public class TutorialShopFashion : MonoBehaviour {
	public int state;
	public GameObject bantay;
	public GameObject text;
	// Use this for initialization
	void Start () {
		state = 0;
		// Either condition alone removes the object; for example, level 3 removes it even when the
		// tutorial has not been done.
		if(RamboState.huongdan_fashion == 1 || RamboState.level != 4){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(state ==0){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(665f,492,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(318,503,0);
			text.GetComponent<dfLabel>().Text = "选择时装";
		}
		if(state ==1){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(207,674f,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(35,496,0);
			text.GetComponent<dfLabel>().Text = "选择时装";
		}
		if(state ==2){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(423,676f,0);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(35,496,0);
			text.GetComponent<dfLabel>().Text = "点击这里购买";
		}
		if(state ==3){
			bantay.GetComponent<dfSprite>().RelativePosition = new Vector3(548,858f,0);
			// As in the other shop tutorial, only the last step sets a rotation, and earlier steps
			// keep the current one.
			bantay.GetComponent<dfSprite>().transform.rotation = Quaternion.Euler(0,0,131);
			text.GetComponent<dfLabel>().RelativePosition = new Vector3(85,676,0);
			text.GetComponent<dfLabel>().Text = "好的点击这里开始";
		}
		
	}
}
