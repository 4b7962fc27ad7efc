/*
 * Shows one catalog entry's picture, chosen by the id string saved under the realCa preference,
 * and lets the player zoom it between a per-id minimum and maximum. Awake loads the Footer and
 * Gauge scenes beside this one, finds the two zoom buttons and starts looping BGM. Start then
 * looks up the realCa object, picks the scale band for the id and loads its sprite. Each frame
 * Update enables or disables the zoom buttons from the cached scale, and the click handlers step
 * that cache and copy it to the object. Leaving, by the back button or Android's Escape key,
 * writes the id back as CaEvolution and caTextDetail preferences and reloads the CaCatalog scene.
 */
using UnityEngine;

public class CaCatalogReal : MonoBehaviour {

	private GameObject realCa;
	private SpriteRenderer realCaSprite;
	/// <summary>
	/// Id string read from the realCa preference in Start; every size band, sprite path and back
	/// mapping keys off it.
	/// </summary>
	private string realCaNum;
	private UIButton scaleUp;
	private UIButton scaleDown;
	/// <summary>
	/// Cached copy of the displayed scale; the click handlers change this copy and then assign it,
	/// rather than reading the transform back.
	/// </summary>
	private Vector3 scale;
	/// <summary>
	/// Zoom limits set in Start per id band: 400 to 1000, 360 to 900 or 220 to 550.
	/// </summary>
	private float Min;
	private float Max;

	// Use this for initialization
	void Awake () {

		// Blanks the TV_TITLE preference on entry; Footer and Gauge are loaded additively so they
		// sit alongside this scene instead of replacing it.
		PlayerPrefs.SetString("TV_TITLE", string.Empty);
		Application.LoadLevelAdditive("Footer");
		Application.LoadLevelAdditive("Gauge");

		// Records this screen's name under the Scene preference, the same key Const.SCENE_NAME
		// holds.
		PlayerPrefs.SetString("Scene", "CaCatalog");

		// Both buttons must exist under these names when Awake runs, or Find returns null and the
		// GetComponent call throws; Update uses these references every frame.
		scaleUp  = GameObject.Find("scaleUp").GetComponent(typeof(UIButton)) as UIButton;
		scaleDown = GameObject.Find("scaleDown").GetComponent(typeof(UIButton)) as UIButton;
		//カタログのBGMを再生
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		AudioClip clip = Resources.Load<AudioClip>("Sounds/BGM/shiie_bgm5");
		audio.clip = clip;
		audio.volume = Const.BGM_VOLUME;
		audio.Play();
		audio.loop = true;

	}

	void Start (){
		// realCa and its SpriteRenderer are looked up here in Start, and the click handlers use
		// both to apply each scale change.
		realCa = GameObject.Find("realCa");
		realCaSprite = realCa.GetComponent<SpriteRenderer>();
		realCaNum = PlayerPrefs.GetString("realCa");
		// Only the x, y and z of scale are used; all three are overwritten below for known ids. For an
		// unknown id, scale keeps this object's own scale and Min and Max stay 0.
		scale = transform.localScale;
		// Ids fall into three size bands, e.g. id "5" starts at 360 with range 360 to 900; the
		// same three groupings are repeated in both click handlers and must be kept in step when
		// an id is added.
		if (realCaNum == "1"   ||
			realCaNum == "2"   ||
			realCaNum == "3"   ||
			realCaNum == "4"   ||
			realCaNum == "6"   ||
			realCaNum == "8"   ||
			realCaNum == "10"  ||
			realCaNum == "11"  ||
			realCaNum == "r2"
			) {
				scale.x = 400;
				scale.y = 400;
				scale.z = 400;
				Min = 400;
				Max = 1000;
			} else if (realCaNum == "5"   ||
					   realCaNum == "7"   ||
					   realCaNum == "12"  ||
					   realCaNum == "r1") {
						scale.x = 360;
						scale.y = 360;
						scale.z = 360;
						Min = 360;
						Max = 900;
			} else if (realCaNum == "9"   ||
					   realCaNum == "sr1") {
				scale.x = 220;
				scale.y = 220;
				scale.z = 220;
				Min = 220;
				Max = 550;
			}

		realCa.transform.localScale = scale;
		// Sprite is loaded from Resources at Images/RealCa/<id>, e.g. Images/RealCa/r2.
		realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
	}

	// Update is called once per frame
	void Update () {
	// The buttons are re-enabled every frame from scale.x alone, so scale must be kept in step with the
	// real scale.
	if (this.scale.x >= Max){
		this.scaleUp.isEnabled = false;
	} else {
		this.scaleUp.isEnabled = true;
	}

	if (this.scale.x <= Min){
		this.scaleDown.isEnabled = false;
	} else {
		this.scaleDown.isEnabled = true;
	}

	//アンドロイドのみ
	if (Application.platform == RuntimePlatform.Android) {
		//戻るボタンが押されたときの処理
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Same mapping as backOnClick: r1, r2 and sr1 become 13, 14 and 15, which
			// Common.nowCaState turns back into those ids.
			if (PlayerPrefs.GetString("realCa") == "r1") {
				PlayerPrefs.SetInt("CaEvolution", 13);
			} else if (PlayerPrefs.GetString("realCa") == "r2") {
				PlayerPrefs.SetInt("CaEvolution", 14);
			} else if (PlayerPrefs.GetString("realCa") == "sr1") {
				PlayerPrefs.SetInt("CaEvolution", 15);
			} else {
				// Numeric ids are parsed as integers, e.g. "10" becomes 10; caTextDetail is then
				// written only for ids 1 to 12 and otherwise keeps its earlier value.
				PlayerPrefs.SetInt("CaEvolution", int.Parse(PlayerPrefs.GetString("realCa")));
				if (PlayerPrefs.GetString("realCa") == "1") {
					PlayerPrefs.SetString("caTextDetail", "1");
				} else if (PlayerPrefs.GetString("realCa") == "2") {
					PlayerPrefs.SetString("caTextDetail", "2");
				} else if (PlayerPrefs.GetString("realCa") == "3") {
					PlayerPrefs.SetString("caTextDetail", "3");
				} else if (PlayerPrefs.GetString("realCa") == "4") {
					PlayerPrefs.SetString("caTextDetail", "4");
				} else if (PlayerPrefs.GetString("realCa") == "5") {
					PlayerPrefs.SetString("caTextDetail", "5");
				} else if (PlayerPrefs.GetString("realCa") == "6") {
					PlayerPrefs.SetString("caTextDetail", "6");
				} else if (PlayerPrefs.GetString("realCa") == "7") {
					PlayerPrefs.SetString("caTextDetail", "7");
				} else if (PlayerPrefs.GetString("realCa") == "8") {
					PlayerPrefs.SetString("caTextDetail", "8");
				} else if (PlayerPrefs.GetString("realCa") == "9") {
					PlayerPrefs.SetString("caTextDetail", "9");
				} else if (PlayerPrefs.GetString("realCa") == "10") {
					PlayerPrefs.SetString("caTextDetail", "10");
				} else if (PlayerPrefs.GetString("realCa") == "11") {
					PlayerPrefs.SetString("caTextDetail", "11");
				} else if (PlayerPrefs.GetString("realCa") == "12") {
					PlayerPrefs.SetString("caTextDetail", "12");
				}
				}
			// Loading CaCatalog non-additively replaces this scene, including the additively
			// loaded Footer and Gauge.
			Application.LoadLevel("CaCatalog");

		}
	}//アンドロイドのみ
	}

	/// <summary>
	/// Click handler for leaving the view; it writes the same two preferences as the Escape branch
	/// in Update before reloading the catalog. For r1, r2 and sr1, caTextDetail is left as it was.
	/// </summary>
	public void backOnClick () {
		if (PlayerPrefs.GetString("realCa") == "r1") {
			PlayerPrefs.SetInt("CaEvolution", 13);
		} else if (PlayerPrefs.GetString("realCa") == "r2") {
			PlayerPrefs.SetInt("CaEvolution", 14);
		} else if (PlayerPrefs.GetString("realCa") == "sr1") {
			PlayerPrefs.SetInt("CaEvolution", 15);
		} else {
			PlayerPrefs.SetInt("CaEvolution", int.Parse(PlayerPrefs.GetString("realCa")));
			if (PlayerPrefs.GetString("realCa") == "1") {
				PlayerPrefs.SetString("caTextDetail", "1");
			} else if (PlayerPrefs.GetString("realCa") == "2") {
				PlayerPrefs.SetString("caTextDetail", "2");
			} else if (PlayerPrefs.GetString("realCa") == "3") {
				PlayerPrefs.SetString("caTextDetail", "3");
			} else if (PlayerPrefs.GetString("realCa") == "4") {
				PlayerPrefs.SetString("caTextDetail", "4");
			} else if (PlayerPrefs.GetString("realCa") == "5") {
				PlayerPrefs.SetString("caTextDetail", "5");
			} else if (PlayerPrefs.GetString("realCa") == "6") {
				PlayerPrefs.SetString("caTextDetail", "6");
			} else if (PlayerPrefs.GetString("realCa") == "7") {
				PlayerPrefs.SetString("caTextDetail", "7");
			} else if (PlayerPrefs.GetString("realCa") == "8") {
				PlayerPrefs.SetString("caTextDetail", "8");
			} else if (PlayerPrefs.GetString("realCa") == "9") {
				PlayerPrefs.SetString("caTextDetail", "9");
			} else if (PlayerPrefs.GetString("realCa") == "10") {
				PlayerPrefs.SetString("caTextDetail", "10");
			} else if (PlayerPrefs.GetString("realCa") == "11") {
				PlayerPrefs.SetString("caTextDetail", "11");
			} else if (PlayerPrefs.GetString("realCa") == "12") {
				PlayerPrefs.SetString("caTextDetail", "12");
			}
			}
		Application.LoadLevel("CaCatalog");
	}

	/// <summary>
	/// Guarded by scale.x &lt; Max, so a click at the limit does nothing. Because each step divides the
	/// range evenly, scale.x lands exactly on Max and never passes it.
	/// </summary>
	public void scaleUpOnClick () {
		if (this.scale.x < Max)
		{
			// Step size per band is a sixth of its range: 90 for 360 to 900, 55 for 220 to 550 and
			// 100 for 400 to 1000.
			if (realCaNum == "5"    ||
				realCaNum == "7"    ||
				realCaNum == "12"   ||
				realCaNum == "r1"){
					scale.x += 90;
					scale.y += 90;
					scale.z += 90;
					// The whole Vector3 is assigned because scale is a struct held separately;
					// changing it alone does not resize the object.
					realCa.transform.localScale = scale;
					realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				} else if (realCaNum == "9"  ||
						 realCaNum == "sr1") {
							scale.x += 55;
							scale.y += 55;
							scale.z += 55;
							realCa.transform.localScale = scale;
							realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				} else if (realCaNum == "1"    ||
						   realCaNum == "2"    ||
						   realCaNum == "3"    ||
						   realCaNum == "4"    ||
						   realCaNum == "6"    ||
						   realCaNum == "8"    ||
						   realCaNum == "10"   ||
						   realCaNum == "11"   ||
						   realCaNum == "r2") {
							   scale.x += 100;
							   scale.y += 100;
							   scale.z += 100;
							   realCa.transform.localScale = scale;
							   realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				}
		}
	}

	/// <summary>
	/// Mirror of scaleUpOnClick, guarded by Min &lt; scale.x: e.g. id "9" goes 550, 495 and so on
	/// down to 220 in six clicks and then stops.
	/// </summary>
	public void scaleDownOnClick () {
		if (this.Min < scale.x)
		{
			if (realCaNum == "5"    ||
				realCaNum == "7"    ||
				realCaNum == "12"   ||
				realCaNum == "r1"){
					scale.x -= 90;
					scale.y -= 90;
					scale.z -= 90;
					realCa.transform.localScale = scale;
					realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				} else if (realCaNum == "9"  ||
						 realCaNum == "sr1") {
							scale.x -= 55;
							scale.y -= 55;
							scale.z -= 55;
							realCa.transform.localScale = scale;
							realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				} else if (realCaNum == "1"    ||
						   realCaNum == "2"    ||
						   realCaNum == "3"    ||
						   realCaNum == "4"    ||
						   realCaNum == "6"    ||
						   realCaNum == "8"    ||
						   realCaNum == "10"   ||
						   realCaNum == "11"   ||
						   realCaNum == "r2") {
							   scale.x -= 100;
							   scale.y -= 100;
							   scale.z -= 100;
							   realCa.transform.localScale = scale;
							   realCaSprite.sprite = Resources.Load<Sprite>("Images/RealCa/" + realCaNum);
				} 
		}
	}
}
