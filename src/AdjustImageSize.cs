/*
 * Letterboxes or pillarboxes the attached camera once at load, so its viewport keeps a 5:3
 * height-to-width shape, then removes itself.
 */
using UnityEngine;

public class AdjustImageSize : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	void Awake(){
		Camera cameraComponent = gameObject.GetComponent<Camera>();

		float targetaspect =  (float)5/3;

		float windowaspect = (float)Screen.height / (float)Screen.width;
		float scaleheight;

		// A window with a 1920-tall, 1080-wide screen gives an aspect of 1.778, so the else branch
		// keeps 0.9375 of the height, centred.
		if (targetaspect > windowaspect) {
			scaleheight = windowaspect / targetaspect;
			cameraComponent.rect = new Rect(
				(1f - scaleheight)*0.5f, 0, scaleheight, 1);
		}else {
			scaleheight = targetaspect / windowaspect;
			cameraComponent.rect = new Rect(
				0, (1f - scaleheight)*0.5f, 1, scaleheight);
		}
		// Later window resizes are not handled.
		Destroy (this);
	}
}
