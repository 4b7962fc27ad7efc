/*
 * Shows a costume screen. Awake records this scene in PlayerPrefs, loads the gauge and footer
 * scenes additively and starts looping BGM. Start takes the costume animation and detail text from
 * saved preferences. The Android back key and the back button both return to the scene saved under
 * "BackScene".
 */
using UnityEngine;

public class CostumeCatalog : MonoBehaviour {
	UILabel caTextDetail;
	void Awake()
	{
		PlayerPrefs.SetString("TV_TITLE","tv_closet");
		Application.LoadLevelAdditive ("Gauge");//ゲージを加算モードでロード		
		Application.LoadLevelAdditive ("Footer");//フッターを加算モードでロード
		PlayerPrefs.SetString("Scene","CostumeCatalog");
		// Cached in Awake so Start can fill it, and throws if no "caTextDetail" object exists.
		caTextDetail = GameObject.Find("caTextDetail").GetComponent(typeof(UILabel)) as UILabel;
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		AudioClip audioClip = Resources.Load<AudioClip>("Sounds/BGM/shiie_bgm5");
		audioSource.clip = audioClip;
		audioSource.volume = Const.BGM_VOLUME;
		audioSource.Play();
		audioSource.loop = true;
	}
	// Use this for initialization
	void Start () {
		GameObject caCostumeAnimation = GameObject.Find("caCostumeAnimation");
		Animator animator = caCostumeAnimation.GetComponent<Animator> ();
		// The controller path comes from the folder for the saved "CostumeNow" value, and it must
		// contain the "ca_wait" state played next.
		animator.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate (Resources.Load ("Images/Ca/"+Common.getCaFolder(PlayerPrefs.GetString("CostumeNow"))+"/ca"));
		animator.Play("ca_wait");
		this.caTextDetail.text = Common.caTextDetail(PlayerPrefs.GetString("NOW_CA"));
	}
	void Update()
	{
		// Same target as backOnClick, for the Android hardware back key.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel (PlayerPrefs.GetString ("BackScene"));
		}
	}
	public void costumeOnClick()
	{
		Application.LoadLevel ("CostumeCatalogList");
	}
	
	public void backOnClick()
	{
		Application.LoadLevel(PlayerPrefs.GetString("BackScene"));
	}
}
