using UnityEngine;

public class caMachine : MonoBehaviour {
	
	private int touchCount;
	
	// Use this for initialization
	void Start () {
		touchCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		
		touchCount ++;
		// Equality means the animation plays on the fifth tap only, not on later taps.
		if(touchCount == 5){
			Animator gameObjectAnimator = gameObject.GetComponent<Animator>();
			gameObjectAnimator.Play("arubiAnimation");
		}
		
	}
}
