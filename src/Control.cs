/*
 * Sets up a level scene and acts as its sound board. Start spawns the enemy prefab for
 * RamboState.level, or quai0 when check_huongdan is not 1. It then applies the skybox and light
 * settings for that level's band of ten and destroys the other maps. Update toggles pause on
 * Escape, clears RamboState.check_vip about one second after it becomes true, and turns this
 * object toward the mouse. The public play methods and effect spawners play one-shot clips through
 * the attached AudioSource.
 */
using UnityEngine;

public class Control : MonoBehaviour {
	public GameObject map1;
	public GameObject map2;
	public GameObject map3;
	public GameObject map4;
	public GameObject map5;
	
	public GameObject quai0;
	
	public AudioClip headshot;
	public AudioClip tho;
	public AudioClip reload;
	public AudioClip nhanvatchet;
	public AudioClip set;
	public AudioClip chuotchet;
	public AudioClip click;
	public AudioClip achievement;
	public AudioClip tiengsungluc1;
	public AudioClip tiengsungshotgun2;
	public AudioClip baove;
	public AudioClip tiengsungkip3;
	public AudioClip tiengbazoka;
	public AudioClip sung31;
	public AudioClip sungtia;
	public AudioClip sungtia1;
	public AudioClip glock18;
	public AudioClip sung43;
	public AudioClip nhacthang;
	public AudioClip nhacthua;
	public GameObject[] quailvs;
	private GameObject quailv;
	
	public Material skybox1;
	public Material skybox3;
	public Material skybox2;
	public Material skybox4;
	public Material skybox5;
 	private Vector3 v;
	
	public GameObject eff_vip;
	public GameObject text111;
	private float time_vip;
	void Start()
	{
		time_vip = 0;
		// quailvs is indexed by level minus one, so level 1 uses element 0, and the array needs an
		// entry for every level that can be loaded.
		quailv = quailvs[RamboState.level-1];
		if(RamboState.check_huongdan==1){
			Instantiate(quailv, quailv.transform.position, quailv.transform.rotation);
		}else{
				Instantiate(quai0, quai0.transform.position, quai0.transform.rotation);
		}
			
		// Bands are 1–10 (map1, skybox1), 11–20 (map2), 21–30 (map3), 31–40 (map4) and above 40
		// (map5), and each band destroys the other four maps.
		if(RamboState.level<11)
		{	
		// The lens flare is switched on only in the first and third bands; the other bands leave
		// it unchanged.
		GameObject.Find("Directional light").GetComponent<LensFlare>().enabled = true;
		GameObject.Find("Directional light").GetComponent<Light>().intensity = 0.6f;
		RenderSettings.skybox= skybox1;
		Destroy(map2);
		Destroy(map3);
		Destroy(map4);
		Destroy(map5);
		}
		
		if(RamboState.level>10 && RamboState.level<21)
		{
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 0.3f;
			RenderSettings.skybox= skybox2;
			Destroy(map1);
			Destroy(map3);
			Destroy(map4);
			Destroy(map5);
		}
		
		if(RamboState.level>20 && RamboState.level<31)
		{
			GameObject.Find("Directional light").GetComponent<LensFlare>().enabled = true;
			RenderSettings.skybox= skybox3;
			Destroy(map1);
			Destroy(map2);
			Destroy(map4);
			Destroy(map5);
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 0.5f;
		}
		
		if(RamboState.level>30 && RamboState.level<41)
		{
			RenderSettings.skybox= skybox4;
			Destroy(map1);
			Destroy(map2);
			Destroy(map3);
			Destroy(map5);
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 0.9f;
		}
		
		if(RamboState.level>40)
		{
			RenderSettings.skybox= skybox5;
			Destroy(map4);
			Destroy(map1);
			Destroy(map2);
			Destroy(map3);
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 0.2f;
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Pausing is refused while check_iab is set or a SaveMe or BuyBullet object exists;
			// a press while paused resumes.
			if(RamboState.Game_state == RamboState.GAME_PLAY && !RamboState.check_iab && GameObject.Find("SaveMe") == null && GameObject.Find("BuyBullet") == null)
			{
				RamboState.Game_state=RamboState.GAME_PAUSE;
				// A time scale of zero stops Time.deltaTime from advancing, which also freezes the
				// check_vip timer below.
				Time.timeScale=0;
			}
			else if (RamboState.Game_state == RamboState.GAME_PAUSE)
			{
				Time.timeScale=1;
                RamboState.Game_state=RamboState.GAME_PLAY;
			}
		}
		
		if(RamboState.check_vip == true)
		{
			// time_vip advances only while check_vip is true, so the flag lasts just over one
			// second of scaled time before it is cleared.
			time_vip += Time.deltaTime;
			if(time_vip > 1f)
			{
				time_vip = 0f;
				RamboState.check_vip = false;
			}
		}
		
		
		// Projecting the mouse onto the far clip plane gives LookAt a world point in the direction
		// the pointer aims.
		Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane));
        transform.LookAt(target);
	}
	public void play_reload(){
		audio.PlayOneShot(reload);
	}
	
	public void play_headshot(){
		audio.PlayOneShot(headshot);
	}
	public void play_tho(){
		audio.PlayOneShot(tho);
	}
	
	public void playchuotchet(){
		audio.PlayOneShot(chuotchet);
	}
	
	public void play_nhanvatchet(){
		audio.PlayOneShot(nhanvatchet);
	}
	public void play_thongbao(){
		audio.PlayOneShot(achievement);
	}
	
	/// <summary>
	/// eff_vip is spawned 0.3 units below v only when qualitys is 4, but the set clip and the
	/// camera's check_rung flag are triggered at every quality.
	/// </summary>
	public void creat_effvip(Vector3 v){
		if(RamboState.qualitys == 4)
			Instantiate(eff_vip,v + new Vector3(0,-0.3f,0), eff_vip.transform.rotation);
		
		audio.PlayOneShot(set);
		GameObject.Find("Main Camera").GetComponent<CameraControl>().check_rung = true;
	}
	
	public void creat_text(Vector3 v, string number){
		// The floating text is placed 1.5 units above v and uses eff_vip's rotation.
		GameObject a = (GameObject) Instantiate(text111,v+ new Vector3(0,1.5f,0), eff_vip.transform.rotation);
		a.GetComponent<Text>().setText(number);
	}
	
	public void play_nhacthang(){
		audio.PlayOneShot(nhacthang);
	}

	public void play_baove(){
		audio.PlayOneShot(baove);
	}
	
	public void play_nhacthua(){
		audio.PlayOneShot(nhacthua);
	}
	public void play_click(){
		audio.PlayOneShot(click);
	}
	
	
	/// <summary>
	/// Maps state_sung to a clip: 0–2 tiengsungluc1, 3–6 tiengsungshotgun2, 7–8 sung31, 9–11
	/// sungtia, 12–14 sungtia1, 15–18 sung43, 19–22 and 26–28 glock18, 23–25 tiengsungkip3, and 29
	/// tiengbazoka. Any other value plays nothing.
	/// </summary>
	public void playtiengsung(){
	switch (RamboState.state_sung){
	case 0:
		audio.PlayOneShot(tiengsungluc1);
		break;
	case 1:
		audio.PlayOneShot(tiengsungluc1);
		break;
	case 2:
		audio.PlayOneShot(tiengsungluc1);
		break;
	case 3:
		audio.PlayOneShot(tiengsungshotgun2);
		break;
	case 4:
		audio.PlayOneShot(tiengsungshotgun2);
		break;
	case 5:
		audio.PlayOneShot(tiengsungshotgun2);
		break;
	case 6:
		audio.PlayOneShot(tiengsungshotgun2);
		break;
		case 7:
		audio.PlayOneShot(sung31);
		break;
	case 8:
		audio.PlayOneShot(sung31);
		break;
	case 9:
		audio.PlayOneShot(sungtia);
		break;
	case 10:
		audio.PlayOneShot(sungtia);
		break;
	case 11:
		audio.PlayOneShot(sungtia);
		break;
	case 12:
		audio.PlayOneShot(sungtia1);
		break;
	case 13:
		audio.PlayOneShot(sungtia1);
		break;
	case 14:
		audio.PlayOneShot(sungtia1);
		break;
		case 15:
		audio.PlayOneShot(sung43);
		break;
	case 16:
		audio.PlayOneShot(sung43);
		break;
	case 17:
		audio.PlayOneShot(sung43);
		break;
		case 18:
		audio.PlayOneShot(sung43);
		break;
		
		case 19:
		audio.PlayOneShot(glock18);
		break;
	case 20:
		audio.PlayOneShot(glock18);
		break;
	case 21:
		audio.PlayOneShot(glock18);
		break;
	case 22:
		audio.PlayOneShot(glock18);
		break;
		
		case 23:
		audio.PlayOneShot(tiengsungkip3);
		break;
	case 24:
		audio.PlayOneShot(tiengsungkip3);
		break;
	case 25:
		audio.PlayOneShot(tiengsungkip3);
		break;
		
		case 26:
		audio.PlayOneShot(glock18);
		break;
	case 27:
		audio.PlayOneShot(glock18);
		break;
	case 28:
		audio.PlayOneShot(glock18);
		break;
		case 29:
		audio.PlayOneShot(tiengbazoka);
		break;
		
	default:
		break;
	}}
}
