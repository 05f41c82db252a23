/*
 * Puts the outfit texture chosen by RamboState.state_clothes on the player material and derives
 * the starting HP from that outfit. Each outfit index adds a fixed bonus to the base
 * RamboState.HP_RAMBO, and outfits 5, 6, 7 and 11 also set RamboState.saveme_free to 1 through 4.
 */
using UnityEngine;

public class Clothers : MonoBehaviour {
	public Material mt_rambo;
	public Texture[] clothes;
	// Use this for initialization
	public float max_hprambo = 0;
	public float min_hprambo = 0;
	void Start () {
		// Zeroed first, so outfits whose case does not set it keep 0.
		RamboState.saveme_free = 0;
		// state_clothes must be a valid index into clothes, or this line throws.
		mt_rambo.SetTexture ("_MainTex",clothes[RamboState.state_clothes]);
		switch(RamboState.state_clothes){
		case 0:
			min_hprambo = 3;
			break;
		case 1:
			min_hprambo = 4;
			break;
		case 2:
			min_hprambo = 3;
			break;
		case 3:
			min_hprambo = 5;
			break;
		case 4:
			min_hprambo = 5;
			break;
		case 5:
			min_hprambo = 10;
			RamboState.saveme_free = 1;
			break;
		case 6:
			min_hprambo = 10;
			RamboState.saveme_free = 2;
			break;
		case 7:
			min_hprambo = 10;
			RamboState.saveme_free = 3;
			break;
		case 8:
			min_hprambo = 5;
			break;
		case 9:
			min_hprambo = 5;
			break;
		case 10:
			min_hprambo = 15;
			break;
		case 11:
			min_hprambo = 15;
			RamboState.saveme_free = 4;
			break;
		case 12:
			min_hprambo = 8;
			break;
		default:
			break;
		}
	
		// For example, outfit 3 with HP_RAMBO 20 gives 5 + 20 = 25, which is also stored as
		// max_hprambo; indices outside 0-12 add nothing.
		RamboState.hp_rambo = min_hprambo + RamboState.HP_RAMBO;
		max_hprambo = RamboState.hp_rambo;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
