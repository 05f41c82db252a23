/*
 * Plays one-shot sound effects on the AudioSource that RequireComponent guarantees, through the
 * legacy audio property. Each public method plays its own clip, and Update plays moman once, a
 * little over one second after Start.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class MusicControl : MonoBehaviour {

    public AudioClip meobiban;
    public AudioClip dandichtrungrao;
    public AudioClip dandichtrungrao2;
    public AudioClip oto_no;
    public AudioClip nembom;
    public AudioClip nhay;
    public AudioClip vongtronden;
    public AudioClip chimbay;
    public AudioClip anvatpham;
    public AudioClip giaithoatcontin;
    public AudioClip continchet;
    public AudioClip bossban;
    public AudioClip dichban;
    public AudioClip nhiptim;
    public AudioClip moman;
    /// <summary>
    /// Seconds since Start; check makes the moman clip fire only once.
    /// </summary>
    private float time;
    private bool check;
	// Use this for initialization
	void Start () {
        time = 0;
        check = false;
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        if (!check && time > 1)
        {
            audio.PlayOneShot(moman);
            check = true;
        }
	}

    /// <summary>
    /// Each call starts a new overlapping voice, so rapid calls stack instead of restarting the
    /// clip.
    /// </summary>
    public void playmeobiban()
    {
        audio.PlayOneShot(meobiban);
    }
    /// <summary>
    /// Both rao clips start in the same frame and layer, since PlayOneShot lets them overlap rather
    /// than replace each other.
    /// </summary>
    public void playdandichtrungraochan()
    {
        audio.PlayOneShot(dandichtrungrao);
        audio.PlayOneShot(dandichtrungrao2);
    }
    public void play_otono()
    {
        audio.PlayOneShot(oto_no);
    }
    public void play_nembom()
    {
        audio.PlayOneShot(nembom);
    }
    public void play_nhay()
    {
        audio.PlayOneShot(nhay);
    }
    public void play_vongtron()
    {
        audio.PlayOneShot(vongtronden);
    }
    public void play_chimbay()
    {
        audio.PlayOneShot(chimbay);
    }
    public void play_anvatpham()
    {
        audio.PlayOneShot(anvatpham);
    }
    /// <summary>
    /// play_cintinchet plays the continchet clip; callers must use this spelling.
    /// </summary>
    public void play_cintinchet()
    {
        audio.PlayOneShot(continchet);
    }
    public void play_giaithoatcontin()
    {
        audio.PlayOneShot(giaithoatcontin);
    }
    public void play_dichban()
    {
        audio.PlayOneShot(dichban);
    }
    public void play_bossban()
    {
        audio.PlayOneShot(bossban);
    }
    public void play_nhiptim()
    {
        audio.PlayOneShot(nhiptim);
    }
}
