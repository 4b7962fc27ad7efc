using UnityEngine;
using System.Collections;

public class Twitter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Android posts through the generic share target and iPhone through Twitter. Other systems
	/// only capture the screenshot. The screenshot is written at the end of the frame, so the post
	/// waits for it.
	/// </summary>
	IEnumerator Exec(){
		Application.CaptureScreenshot("screenshot.png");
		yield return new WaitForEndOfFrame();
		
		if (SystemInfo.operatingSystem.Contains("Android")){
			SocialConector.PostMessage(SocialConector.ServiceType.OTHER, Const.APPLICATION_NAME_FOR_SNS, "https://play.google.com/store/apps/details?id=" + Const.ANDROID_PACKAGE_NAME, Application.persistentDataPath + "/screenshot.png");
			
		}else if(SystemInfo.operatingSystem.Contains("iPhone")) {
			SocialConector.PostMessage(SocialConector.ServiceType.TWITTER, Const.APPLICATION_NAME_FOR_SNS, "http://itunes.apple.com/jp/app/" + Const.IPHONE_APPLICATION_ID, Application.persistentDataPath + "/screenshot.png");
		}
	}

}
