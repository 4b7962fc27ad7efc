/*
 * Sets up the title screen: records the welcome TV title and scene name, loads gauge and footer
 * additively, starts looped BGM, and gives titleCa a SpriteRenderer and an Animator running the
 * equipped costume's controller.
 */
using UnityEngine;

public class Title : MonoBehaviour
{
	void Awake(){
		PlayerPrefs.SetString(Const.KEY_TV_TITLE, "tv_welcom");
		PlayerPrefs.SetString(Const.SCENE_NAME, Const.SCENE_TITLE);

		Application.LoadLevelAdditive(Const.SCENE_GAUGE);
		Application.LoadLevelAdditive(Const.SCENE_FOOTER);

		var audio = gameObject.AddComponent<AudioSource>();
		var clip = Resources.Load<AudioClip>(Const.AUDIO_BGM_YEN);
		audio.clip = clip;
		audio.volume = Const.BGM_VOLUME;
		audio.Play ();
		audio.loop = true;
	}

	void Start () {

		// タイトル画面キャラ 生成
		GameObject titleCa = GameObject.Find("titleCa");
		titleCa.AddComponent<SpriteRenderer>();
		titleCa.AddComponent<Animator>();
		// The copy starts from this object's own scale, but all three axes are overwritten with
		// 1.2, so titleCa only receives that fixed value.
		Vector3 scale = transform.localScale;
		scale.x = 1.2f;
		scale.y = 1.2f;
		scale.z = 1.2f;
		titleCa.transform.localScale = scale;

		// 装備中のコスチュームをアニメーションに適応
		Animator caAnim = titleCa.GetComponent<Animator>();
		string costume = PlayerPrefs.GetString(Const.NOW_CA_COSTUME);
		RuntimeAnimatorController anim = Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(costume) + "/" + Const.FILE_RESOURCE_CA_ANIM) as RuntimeAnimatorController;
		caAnim.runtimeAnimatorController = anim;
	}

	void Update () {
		Common.ApplicationEndConfirm();
	}

	public void tutorialOnClick(){
		Application.LoadLevel(Const.SCENE_TUTORIAL);
	}
}
