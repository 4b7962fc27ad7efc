using UnityEngine;

public class TutorialFrame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Taps on the frame are forwarded to Tutorial.commentTouch.
	/// </summary>
	void OnMouseDown () {
		
		GameObject tutorialObj = GameObject.Find("Tutorial");
		Tutorial tutorial = tutorialObj.GetComponent<Tutorial>();
		tutorial.commentTouch();
	}
}
