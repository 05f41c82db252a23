/*
 * Plays the click clip once at RamboState.sfxVol volume.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour {

	public AudioClip click;

	public void play()
	{
		audio.volume = RamboState.sfxVol;

		audio.PlayOneShot (click);
	}
}
