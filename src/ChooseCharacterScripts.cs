/*
 * Drives a selection screen. Enabling it plays the appear and fly tweens. The buttons play the
 * Click sound, then either load ChooseMap or fade back to Menu. Each frame it refreshes the Money
 * label from RamboState.dola, spins panelRotation, and returns to Menu on Escape.
 */
using UnityEngine;

public class ChooseCharacterScripts : MonoBehaviour
{
	public GameObject panelRotation;
	public dfTweenVector3 fly;
	public dfTweenGroup appear;
	void Start ()
	{
	}

    void OnEnable()
    {
        appear.Play();
        fly.Play();
    }

    public void ChooseCharacterOnClick()
	{
        GameObject.Find("Click").GetComponent<SoundClick>().play();
		Application.LoadLevel("ChooseMap");
	}

    public void IABOnClick()
    {
        GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
        GameObject.Find("Click").GetComponent<SoundClick>().play();
    }

    public void BackButtonOnClick()
	{
        GameObject.Find("Click").GetComponent<SoundClick>().play();
        AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
	}

	void Update()
	{
		GameObject.Find("Money").GetComponent<dfLabel>().Text = formatString(RamboState.dola);
		// Rotation is a fixed 4 degrees per frame, so the spin speed follows the frame rate.
		panelRotation.transform.Rotate(new Vector3(0, 0, -4f));
		if(Input.GetKey(KeyCode.Escape))
		{
            AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		}
	}
    /// <summary>
    /// Walks the digits from the end and adds a comma after every third one unless it is the first
    /// digit, then reverses the result. For example, 1234567 builds "765,432,1" and returns
    /// "1,234,567".
    /// </summary>
    public string formatString(int numb)
    {
        string str = string.Empty + numb;
        string svalue = string.Empty;
        int count = 0;
        for (int i = str.Length - 1; i >= 0; i--)
        {
            count++;
            if (count % 3 == 0 && count != str.Length)
            {
                svalue += str[i] + ",";
            }
            else
            {
                svalue += str[i];
            }
        }
        string prime = string.Empty;
        for (int i = svalue.Length - 1; i >= 0; i--)
        {
            prime += svalue[i];
        }
        return prime;
    }
}
