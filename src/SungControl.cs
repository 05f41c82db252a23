/*
 * Keeps one entry of sung, chosen by RamboState.state_sung, and destroys all the others. It then
 * moves hieuungnongsung to a local offset that is fixed per index in a 30-case switch.
 */
using UnityEngine;

public class SungControl : MonoBehaviour {
	/// <summary>
	/// Each index matches one switch case. Only the element at RamboState.state_sung survives
	/// Start.
	/// </summary>
	public GameObject[] sung;
	public GameObject hieuungnongsung;
	// Use this for initialization
	void Start () {
		// Activation happens first, so an index outside the array throws here before any object is
		// destroyed.
		sung[RamboState.state_sung].SetActive(true);
		for(int i=0; i<sung.Length; i++){
			if(i != RamboState.state_sung){
				// Unity's Destroy takes effect at the end of the frame, so the discarded objects
				// still exist for the rest of Start.
				Destroy(sung[i]);
			}
		}
		// Indices 4/5, 7/8, 10/11, 14/15, 24/25 and 28/29 share offsets. An index above 29 falls
		// to default and leaves the position unchanged.
		switch(RamboState.state_sung){
		case 0:
			hieuungnongsung.transform.localPosition = new Vector3(-0.2f,-0.008f,-0.011f);
			break;
		case 1:
			hieuungnongsung.transform.localPosition = new Vector3(-0.35f,-0.01f,-0.002f);
			break;
		case 2:
			hieuungnongsung.transform.localPosition = new Vector3(-0.46f,-0.011f,0.15f);
			break;
		case 3:
			hieuungnongsung.transform.localPosition = new Vector3(-0.76f,-0.0048f,0.022f);
			break;
		case 4:
			hieuungnongsung.transform.localPosition = new Vector3(-0.88f,-0.0048f,-0.042f);
			break;
		case 5:
			hieuungnongsung.transform.localPosition = new Vector3(-0.88f,-0.0048f,-0.042f);
			break;
		case 6:
			hieuungnongsung.transform.localPosition = new Vector3(-0.98f,-0.011f,-0.037f);
			break;
		case 7:
			hieuungnongsung.transform.localPosition = new Vector3(-0.63f,-0.007f,0.122f);
			break;
		case 8:
			hieuungnongsung.transform.localPosition = new Vector3(-0.63f,-0.007f,0.122f);
			break;
		case 9:
			hieuungnongsung.transform.localPosition = new Vector3(-0.51f,0.006f,0.07f);
			break;
		case 10:
			hieuungnongsung.transform.localPosition = new Vector3(-0.63f,-0.026f,0.13f);
			break;
		case 11:
			hieuungnongsung.transform.localPosition = new Vector3(-0.63f,-0.026f,0.13f);
			break;
		case 12:
			hieuungnongsung.transform.localPosition = new Vector3(-0.65f,0.004f,0.1246f);
			break;
		case 13:
			hieuungnongsung.transform.localPosition = new Vector3(-0.66f,-0.007f,0.0746f);
			break;
		case 14:
			hieuungnongsung.transform.localPosition = new Vector3(-0.75f,-0.011f,0.076f);
			break;
		case 15:
			hieuungnongsung.transform.localPosition = new Vector3(-0.75f,-0.011f,0.076f);
			break;
		case 16:
			hieuungnongsung.transform.localPosition = new Vector3(-0.77f,-0.009f,0.021f);
			break;
		case 17:
			hieuungnongsung.transform.localPosition = new Vector3(-0.73f,-0.0065f,0.021f);
			break;
		case 18:
			hieuungnongsung.transform.localPosition = new Vector3(-0.74f,-0.0024f,-0.0068f);
			break;
		case 19:
			hieuungnongsung.transform.localPosition = new Vector3(-0.79f,-0.009f,0.06f);
			break;
		case 20:
			hieuungnongsung.transform.localPosition = new Vector3(-0.786f,-0.001f,0.01f);
			break;
		case 21:
			hieuungnongsung.transform.localPosition = new Vector3(-0.8f,-0.0009f,0.005f);
			break;
		case 22:
			hieuungnongsung.transform.localPosition = new Vector3(-0.8f,-0.006f,-0.018f);
			break;
		case 23:
			hieuungnongsung.transform.localPosition = new Vector3(-0.94f,0.006f,-0.022f);
			break;
		case 24:
			hieuungnongsung.transform.localPosition = new Vector3(-1f,-0.006f,-0.012f);
			break;
		case 25:
			hieuungnongsung.transform.localPosition = new Vector3(-1f,-0.006f,-0.012f);
			break;
		case 26:
			hieuungnongsung.transform.localPosition = new Vector3(-0.87f,0.007f,-0.012f);
			break;
		case 27:
			hieuungnongsung.transform.localPosition = new Vector3(-0.959f,-0.014f,-0.111f);
			break;
		case 28:
			hieuungnongsung.transform.localPosition = new Vector3(-0.95f,-0.006f,-0.03f);
			break;
		case 29:
			hieuungnongsung.transform.localPosition = new Vector3(-0.95f,-0.006f,-0.03f);
			break;
		default:
			break;
	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
