/*
 * Plays a scripted two-speaker dialogue and then loads the "Loading" scene. Start picks the entry
 * state from RamboState.check_story (1→1, 2→3, 3→5, 4→7), and each pair of states forms one scene.
 * The first state of a pair reveals text1, hides nv1 and shows nv2 to reveal text2, then clears
 * every label and advances. The second reveals text1, text3 and text2 in turn, then calls
 * AutoFade.LoadLevel. A label is revealed by widening it 1.5 units per frame until its width
 * passes that step's threshold. OnClick skips straight to loading.
 */
using UnityEngine;

public class Story : MonoBehaviour {

	public GameObject text1;
	public GameObject text2;
	public GameObject text3;
	public GameObject nv1;
	public GameObject nv2;
	/// <summary>
	/// Defaults to 1, so a check_story value outside 1–4 plays the first scene.
	/// </summary>
	int state = 1;
	void Start () {
		// Only nv1 shows while the first line is revealed; nv2 appears when the reply starts.
		nv2.SetActive(false);
		if (RamboState.check_story == 1) {
			state = 1;
		}
		if (RamboState.check_story == 2) {
			state = 3;
		}
		if (RamboState.check_story == 3) {
			state = 5;
		}
		if (RamboState.check_story == 4) {
			state = 7;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			text1.GetComponent<dfLabel>().Text = "嘿， 亚历克斯 ,你有一个使命";
			// Starting from width 0, text1 needs 209 frames to pass 312: 208 × 1.5 = 312 still
			// satisfies <=, and one more step gives 313.5.
			if (text1.GetComponent<dfLabel>().Width <= 312){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 177){
				nv2.SetActive(true);
				nv1.SetActive(false); 
				text2.GetComponent<dfLabel>().Text ="什么 ??";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				// Widths go back to 0 because text1 is already over 312, which is above state 2's
				// 292 threshold. Without the reset, the next line would appear at once with no
				// reveal.
				state = 2;
				text1.GetComponent<dfLabel>().Text = string.Empty;
				text2.GetComponent<dfLabel>().Text = string.Empty;
				text3.GetComponent<dfLabel>().Text = string.Empty;
				text1.GetComponent<dfLabel>().Width =0;
				text2.GetComponent<dfLabel>().Width =0;
				text3.GetComponent<dfLabel>().Width =0;
				nv1.SetActive(true);
				nv2.SetActive(false); 
			}
		}
		// This is a separate if rather than else-if, so state 2 starts in the same frame that
		// state 1 switches to it.
		if (state == 2) {
			text1.GetComponent<dfLabel>().Text = "周围的敌人，他们";
			if (text1.GetComponent<dfLabel>().Width <= 292){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text3.GetComponent<dfLabel>().Width <= 365){
				text3.GetComponent<dfLabel>().Text ="拥有我们的财富！去找到它";
				text3.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 208){
				nv2.SetActive(true);
				text2.GetComponent<dfLabel>().Text ="是的，女士";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				// This is reached only once text1, text3 and text2 have all passed their
				// thresholds.
				AutoFade.LoadLevel("Loading", 0.8f, 0.8f, Color.black);
			}
		}
		if (state == 3) {
			text1.GetComponent<dfLabel>().Text = "很好，亚历克斯，但这还不够";
			if (text1.GetComponent<dfLabel>().Width <= 302){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 177){
				nv2.SetActive(true);
				nv1.SetActive(false); 
				text2.GetComponent<dfLabel>().Text ="????";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				state = 4;
				text1.GetComponent<dfLabel>().Text = string.Empty;
				text2.GetComponent<dfLabel>().Text = string.Empty;
				text3.GetComponent<dfLabel>().Text = string.Empty;
				text1.GetComponent<dfLabel>().Width =0;
				text2.GetComponent<dfLabel>().Width =0;
				text3.GetComponent<dfLabel>().Width =0;
				nv1.SetActive(true);
				nv2.SetActive(false); 
			}
		}
		if (state == 4) {
			text1.GetComponent<dfLabel>().Text = "我们刚找到另一个敌人的";
			if (text1.GetComponent<dfLabel>().Width <= 282){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text3.GetComponent<dfLabel>().Width <= 355){
				text3.GetComponent<dfLabel>().Text ="基地，去杀了他们";
				text3.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 208){
				nv2.SetActive(true);
				text2.GetComponent<dfLabel>().Text ="-_- ! ohhh.....";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				AutoFade.LoadLevel("Loading", 0.8f, 0.8f, Color.black);
			}
		}
		if (state == 5) {
			text1.GetComponent<dfLabel>().Text = "你必须去太阳公园";
			if (text1.GetComponent<dfLabel>().Width <= 302){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 277){
				nv2.SetActive(true);
				nv1.SetActive(false); 
				text2.GetComponent<dfLabel>().Text ="没问题 , 女士";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				state = 6;
				text1.GetComponent<dfLabel>().Text = string.Empty;
				text2.GetComponent<dfLabel>().Text = string.Empty;
				text3.GetComponent<dfLabel>().Text = string.Empty;
				text1.GetComponent<dfLabel>().Width =0;
				text2.GetComponent<dfLabel>().Width =0;
				text3.GetComponent<dfLabel>().Width =0;
				nv1.SetActive(true);
				nv2.SetActive(false); 
			}
		}
		if (state == 6) {
			text1.GetComponent<dfLabel>().Text = "小心，亚历克斯 ";
			if (text1.GetComponent<dfLabel>().Width <= 282){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text3.GetComponent<dfLabel>().Width <= 355){
				text3.GetComponent<dfLabel>().Text ="他们非常危险";
				text3.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 308){
				nv2.SetActive(true);
				text2.GetComponent<dfLabel>().Text =" 喵 . . . .  !  战斗 ";
				text2.GetComponent<dfLabel>().Width += 1.5f;
			}else{
				AutoFade.LoadLevel("Loading", 0.8f, 0.8f, Color.black); 
			}
		}
		if (state == 7) {
			text1.GetComponent<dfLabel>().Text = "和平再次归来";
			if (text1.GetComponent<dfLabel>().Width <= 302){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 377){
				nv2.SetActive(true);
				nv1.SetActive(false); 
				text2.GetComponent<dfLabel>().Text ="庆祝吧 , 干的漂亮亚历克斯";
				text2.GetComponent<dfLabel>().Width += 1.5f;
				}else{
					state = 8;
					text1.GetComponent<dfLabel>().Text = string.Empty;
					text2.GetComponent<dfLabel>().Text = string.Empty;
					text3.GetComponent<dfLabel>().Text = string.Empty;
					text1.GetComponent<dfLabel>().Width =0;
					text2.GetComponent<dfLabel>().Width =0;
					text3.GetComponent<dfLabel>().Width =0;
					nv1.SetActive(true);
					nv2.SetActive(false); 
				}
		}
		if (state == 8) {
			text1.GetComponent<dfLabel>().Text = "哦 . . .  没问题，长官  :))";
			if (text1.GetComponent<dfLabel>().Width <= 282){
				text1.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text3.GetComponent<dfLabel>().Width <= 20){
				text3.GetComponent<dfLabel>().Text ="";
				text3.GetComponent<dfLabel>().Width += 1.5f;
			}else if(text2.GetComponent<dfLabel>().Width <= 208){
				nv2.SetActive(true);
				text2.GetComponent<dfLabel>().Text ="好的...:)";
				text2.GetComponent<dfLabel>().Width += 1.5f;
				}else{
					AutoFade.LoadLevel("Loading", 0.8f, 0.8f, Color.black); 
				}
		}
	}
	/// <summary>
	/// Bound as a dfControl click handler, it loads the next scene at any point and skips the rest
	/// of the dialogue.
	/// </summary>
	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent){
		AutoFade.LoadLevel("Loading", 0.8f, 0.8f, Color.black); 
	}
}
