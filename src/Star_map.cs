/*
 * Shows zero to three stars on a level-map button for the stored result of that level. Start hides
 * all three stars. Each frame, Update pins their local positions and picks a star array by
 * RamboState.mode (1, 2 or 3 for state_level1, state_level2, state_level3). It indexes that array
 * by the button's name parsed as an integer, plus ten times state_continue. A stored value of n
 * turns on the first n stars in order and turns off the rest.
 */
using UnityEngine;

public class Star_map : MonoBehaviour {

	/// <summary>
	/// The three star objects, lit left to right; star1 is the leftmost by the positions set in
	/// Update.
	/// </summary>
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	// Use this for initialization
	void Start () 
	{

		// Hidden at start, so a level whose stored value matches no case below shows no stars.
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Set every frame rather than once, so the stars stay in one row at the same y, 0.23 and
		// 0.225 apart in x, overriding any other change to their local position.
		star1.transform.localPosition = new Vector3 (-0.293f, -0.2722f, 0);
		star2.transform.localPosition = new Vector3 (-0.063f, -0.2722f, 0);
		star3.transform.localPosition = new Vector3 (0.162f, -0.2722f, 0);


		// Mode 1 reads state_level1; the name is parsed on each check, so a button whose name is
		// not an integer throws FormatException every frame.
		if (RamboState.mode == 1)
		{

			// state_continue 0 uses the button's own number as the index: button "4" reads
			// state_level1[4].
			if (RamboState.state_continue == 0)
			{
				// The four checks are separate ifs, but a single stored value matches at most one
				// of them.
				if (RamboState.state_level1[int.Parse(gameObject.name)] == 0)
				{
					// A stored 0 hides all three, which also clears stars lit on an earlier frame
					// under another mode or offset.
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				// A value of 1 lights only the leftmost star.
				if (RamboState.state_level1[int.Parse(gameObject.name)] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				// Value 2: first two stars on, third off.
				if (RamboState.state_level1[int.Parse(gameObject.name)] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				// Value 3: all three stars on.
				if (RamboState.state_level1[int.Parse(gameObject.name)] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// state_continue 1 adds 10, e.g. button "4" reads state_level1[14].
			if (RamboState.state_continue == 1)
			{
				// Because the offset is added before indexing, the same button shows a different
				// level's result when state_continue changes, with no change to its name.
				if (RamboState.state_level1[int.Parse(gameObject.name) + 10] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 10] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name)+ 10] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name)+ 10] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// state_continue 2 adds 20: button "7" reads state_level1[27].
			if (RamboState.state_continue == 2)
			{
				if (RamboState.state_level1[int.Parse(gameObject.name) + 20] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 20] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 20] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 20] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// state_continue 3 adds 30, e.g. button "2" reads state_level1[32].
			if (RamboState.state_continue == 3)
			{
				if (RamboState.state_level1[int.Parse(gameObject.name) + 30] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 30] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 30] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 30] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
			
			
			
			// state_continue 4 adds 40, the largest offset here; a state_continue outside 0 to 4
			// matches no block and leaves the stars as they were.
			if (RamboState.state_continue == 4)
			{
				if (RamboState.state_level1[int.Parse(gameObject.name) + 40] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 40] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 40] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level1[int.Parse(gameObject.name) + 40] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
			
		}


		// Mode 2 repeats the same offsets and value-to-star mapping on state_level2; e.g. with
		// state_continue 1, button "3" reads state_level2[13], and a stored 2 lights star1 and
		// star2.
		if (RamboState.mode == 2)
		{
			
			// Offset 0: the button's own number is the index.
			if (RamboState.state_continue == 0)
			{
				if (RamboState.state_level2[int.Parse(gameObject.name)] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name)] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name)] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name)] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 10 into state_level2.
			if (RamboState.state_continue == 1)
			{
				if (RamboState.state_level2[int.Parse(gameObject.name) + 10] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 10] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name)+ 10] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name)+ 10] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 20, e.g. button "5" reads state_level2[25].
			if (RamboState.state_continue == 2)
			{
				if (RamboState.state_level2[int.Parse(gameObject.name) + 20] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 20] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 20] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 20] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 30 into state_level2.
			if (RamboState.state_continue == 3)
			{
				if (RamboState.state_level2[int.Parse(gameObject.name) + 30] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 30] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 30] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 30] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
			
			
			
			// Offset 40, e.g. button "10" reads state_level2[50]; the array must be long enough
			// for that index or an IndexOutOfRangeException is thrown.
			if (RamboState.state_continue == 4)
			{
				if (RamboState.state_level2[int.Parse(gameObject.name) + 40] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 40] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 40] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level2[int.Parse(gameObject.name) + 40] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
		}
		
		
		
		// Mode 3 uses state_level3 with the same offsets; any mode other than 1, 2 or 3 changes no
		// star, leaving what Start or the last frame set.
		if (RamboState.mode == 3)
		{
			
			// Offset 0, e.g. button "6" reads state_level3[6].
			if (RamboState.state_continue == 0)
			{
				if (RamboState.state_level3[int.Parse(gameObject.name)] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name)] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name)] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name)] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 10 into state_level3.
			if (RamboState.state_continue == 1)
			{
				if (RamboState.state_level3[int.Parse(gameObject.name) + 10] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 10] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name)+ 10] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name)+ 10] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 20 into state_level3.
			if (RamboState.state_continue == 2)
			{
				if (RamboState.state_level3[int.Parse(gameObject.name) + 20] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 20] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 20] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 20] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}
				
			}
			
			
			
			// Offset 30, e.g. button "1" reads state_level3[31].
			if (RamboState.state_continue == 3)
			{
				if (RamboState.state_level3[int.Parse(gameObject.name) + 30] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 30] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 30] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 30] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
			
			
			
			// Offset 40 into state_level3, the last block checked.
			if (RamboState.state_continue == 4)
			{
				if (RamboState.state_level3[int.Parse(gameObject.name) + 40] == 0)
				{
					star1.SetActive (false);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 40] == 1)
				{
					star1.SetActive (true);
					star2.SetActive (false);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 40] == 2)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (false);
				}
				
				if (RamboState.state_level3[int.Parse(gameObject.name) + 40] == 3)
				{
					star1.SetActive (true);
					star2.SetActive (true);
					star3.SetActive (true);
				}	
			}
		}

	}
}
