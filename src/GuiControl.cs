/*
 * Shows luudansang or sungsang each frame according to RamboState.state_vukhi, and sizes the
 * hienthimau sprite as the health ratio times 111.
 */
using UnityEngine;

	public class GuiControl : MonoBehaviour
	{
		public GameObject  luudansang, sungsang;
		private GameObject hienthimau;
		// Use this for initialization
		void Start ()
		{
			hienthimau = GameObject.Find ("hienthimau");
		
		}
	
		// Update is called once per frame
		void Update ()
		{
			if (RamboState.state_vukhi == RamboState.RAMBO_LUUDAN) {
 
				luudansang.SetActive (true);
				sungsang.SetActive (false);
			}
			if (RamboState.state_vukhi == RamboState.RAMBO_SUNG) {
		
				luudansang.SetActive (false);
				sungsang.SetActive (true);
			}
			// At full health the ratio is 1 and the width is 111; the cap stops health above
			// max_hprambo from stretching the bar.
			hienthimau.GetComponent<dfSprite> ().Width = (int)(RamboState.hp_rambo / GameObject.Find ("Rambo").GetComponent<Clothers> ().max_hprambo * 111);
			if (hienthimau.GetComponent<dfSprite> ().Width >= 111) {
				hienthimau.GetComponent<dfSprite> ().Width = 111;
			}
		
		}
	}
