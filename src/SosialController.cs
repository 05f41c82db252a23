using UnityEngine;
using System.Collections;

public class SosialController : MonoBehaviour 
{
	public string ScreenshotName = "screenshot.png";

	// Use this for initialization
	void Start ()
	 {
	
	}


	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){ 
		
		print ("111111");
		
		ShareScreenshotWithText (string.Empty);
		
		
	}
	
	/// <summary>
	/// On Android a relative screenshot name is written under persistentDataPath, so the share path
	/// is built there. The screenshot is written at the end of the frame, so the share waits for
	/// the new file.
	/// </summary>
	public void  ShareScreenshotWithText (string text)
	{
		string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
		System.IO.File.Delete (screenShotPath);
		Application.CaptureScreenshot (ScreenshotName);
		
		StartCoroutine (ShareWhenWritten (text, screenShotPath));
	}
	
	IEnumerator ShareWhenWritten (string text, string screenShotPath)
	{
		while (!System.IO.File.Exists (screenShotPath))
		{
			yield return null;
		}
		Share (text, screenShotPath, string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Builds an ACTION_SEND intent with the PNG as EXTRA_STREAM and shareText as EXTRA_TEXT, then
	/// opens the system chooser titled by subject, then releases the Java objects.
	/// </summary>
	public void  Share (string shareText, string imagePath, string url, string subject = "")
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");

		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + imagePath);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject> ("setType", "image/png");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), shareText);
		
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, subject);
		currentActivity.Call ("startActivity", jChooser);
		jChooser.Dispose ();
		currentActivity.Dispose ();
		unity.Dispose ();
		uriObject.Dispose ();
		uriClass.Dispose ();
		intentObject.Dispose ();
		intentClass.Dispose ();
	}
}
