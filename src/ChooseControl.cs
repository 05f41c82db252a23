/*
 * Turns a clicked control's name into a level number offset by ten per map, caps it at 33 and
 * loads the Shop scene. On map 2, control "3" gives 3 + 11 = 14.
 */
using UnityEngine;

public class ChooseControl : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(RamboState.state_map == 1)
			RamboState.level = int.Parse(control.name)+1;
		if(RamboState.state_map == 2)
			RamboState.level = int.Parse(control.name)+11;		
		if(RamboState.state_map == 3)
			RamboState.level = int.Parse(control.name)+21;
		if(RamboState.state_map == 4)
			RamboState.level = int.Parse(control.name)+31;	
			
		if(RamboState.level > 33)		
		{
			RamboState.level = 33;
		}
		Application.LoadLevel("Shop");
	}
}
