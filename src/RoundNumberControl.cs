/*
 * Sets this object's dfSprite name once at start to the level's place within its block of ten, so
 * levels 1, 11, 21 and 31 all show sprite "1".
 */
using UnityEngine;

public class RoundNumberControl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		

			if ( RamboState.level <11  )
			{
			 gameObject.GetComponent<dfSprite>().SpriteName = RamboState.level + "";
			}

		

		
		// Example: level 14 gives sprite "4"; levels 10 and 20 both give "10".
		if ( RamboState.level >= 11 && RamboState.level <21  )
		{
			gameObject.GetComponent<dfSprite>().SpriteName = (RamboState.level-10) + "";
		}

		
		if ( RamboState.level >= 21 && RamboState.level < 31 )
		{
			gameObject.GetComponent<dfSprite>().SpriteName = (RamboState.level-20) + "";
		}


		if ( RamboState.level >= 31  )
		{
			gameObject.GetComponent<dfSprite>().SpriteName = (RamboState.level-30) + "";
		}


	

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
