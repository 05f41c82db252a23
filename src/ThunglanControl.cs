/*
 * Moves this object toward Rambo at speed 3 once Rambo, while running, comes within Khoangcach,
 * and shows Rambo's jump button at that moment. After xoa is called it waits half a second, calls
 * an_btjump on Rambo's TouchScreen and destroys itself.
 */
using UnityEngine;

public class ThunglanControl : MonoBehaviour 
{
	private Vector3 v = new Vector3(0, 0, 0);
	
	public float Khoangcach = 8f;

	float time;
	
	bool check; 
	Vector3 rambo = new Vector3 ();
	
	bool check_lan;
	
	float khoangcach;
	
	GameObject gb_rambo;
	// Use this for initialization
	void Start () 
	{
		gb_rambo = GameObject.Find("Rambo");
		check_lan = false;
		
		
		
	}
	
	
	void Update () 
	{
		

		khoangcach = Vector3.Distance(transform.position , gb_rambo.transform.position);
		
		// The target drops Rambo's y to 0, so the chase direction points at ground level.
		rambo = new Vector3(gb_rambo.transform.position.x ,  0 , gb_rambo.transform.position.z); 
		
		
		if (!check && check_lan)
		{
			v = (rambo - transform.position).normalized * 3;
		}
		
		
		rigidbody .velocity = v ;



		if (check)
		{
			time += Time.deltaTime;
			
			if (time > 0.5f)
			{
					gb_rambo.GetComponent<TouchScreen>().an_btjump();
				
				Destroy (gameObject);
			}
			
		}
		
		
		if (khoangcach > 0 && khoangcach < Khoangcach && RamboState.state == RamboState.RAMBO_RUN && !check && !check_lan)
		{
			check_lan = true;

			gb_rambo.GetComponent<TouchScreen>().hien_btjump();
		}



	}
	
	public void xoa()
	{
		check = true;
	}
}
