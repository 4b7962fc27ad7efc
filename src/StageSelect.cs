/*
 * Drives the stage-select screen. Awake records scene keys, loads gauge and footer additively,
 * caches the ten stage buttons and scroll panel, and starts looped BGM. Start gives stages 1 to 9
 * a clear sprite from their isStageNClear flags, unlocks stage 10 once all nine are set, and
 * scrolls to the stage named in stageClearInformation. Each stage handler stores StageNumber,
 * resets counters in clearMainInfo and loads the main scene; stage 10 opens only when its sprite
 * shows it unlocked.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour
{	
	private UIButton stage1;
	private UIButton stage2;
	private UIButton stage3;
	private UIButton stage4;
	private UIButton stage5;
	private UIButton stage6;
	private UIButton stage7;
	private UIButton stage8;
	private UIButton stage9;
	private UIButton stage10;
	private UIPanel scrollView;

	void Awake(){
		PlayerPrefs.SetString(Const.KEY_TV_TITLE, Const.TV_TITLE_STAGESELECT);

		Application.LoadLevelAdditive(Const.SCENE_GAUGE);
		Application.LoadLevelAdditive(Const.SCENE_FOOTER);

		PlayerPrefs.SetString(Const.SCENE_NAME, Const.SCENE_STAGESELECT);

		scrollView = GameObject.Find("Scroll View").GetComponent(typeof(UIPanel)) as UIPanel;

		stage1 = GameObject.Find("Stage1").GetComponent(typeof(UIButton)) as UIButton;
		stage2 = GameObject.Find("Stage2").GetComponent(typeof(UIButton)) as UIButton;
		stage3 = GameObject.Find("Stage3").GetComponent(typeof(UIButton)) as UIButton;
		stage4 = GameObject.Find("Stage4").GetComponent(typeof(UIButton)) as UIButton;
		stage5 = GameObject.Find("Stage5").GetComponent(typeof(UIButton)) as UIButton;
		stage6 = GameObject.Find("Stage6").GetComponent(typeof(UIButton)) as UIButton;
		stage7 = GameObject.Find("Stage7").GetComponent(typeof(UIButton)) as UIButton;
		stage8 = GameObject.Find("Stage8").GetComponent(typeof(UIButton)) as UIButton;
		stage9 = GameObject.Find("Stage9").GetComponent(typeof(UIButton)) as UIButton;
		stage10 = GameObject.Find("Stage10").GetComponent(typeof(UIButton)) as UIButton;

		var audio = gameObject.AddComponent<AudioSource>();
		var clip = Resources.Load<AudioClip>(Const.AUDIO_BGM_YEN);
		audio.clip = clip;
		audio.volume = Const.BGM_VOLUME;
		audio.Play ();
		audio.loop = true;
	}
	// Use this for initialization
	void Start ()
	{
		//最後にクリアしたステージから開始
		UIButton[] stages = {stage1, stage2, stage3, stage4, stage5 ,stage6,stage7,stage8,stage9,stage10};
		int stageNum = 0;
		int isAllStageClear = 0;
		foreach (UIButton stage in stages) {
			stageNum ++;

			// isAllStageClear is never reset between buttons, so it sums the nine flags once per
			// button. With all flags at 1 it grows by 9 per pass and first reaches 90 at i = 9 on
			// the tenth button, unlocking stage 10; any flag at 0 caps it at 80. Stage 10 never
			// matches i, so it never gets the clear sprite here.
			for (int i=1; i <= 9; i++) {
				int isClear = PlayerPrefs.GetInt ("isStage" + i + "Clear");
				isAllStageClear += isClear;
				if (stageNum == i && isClear == 1) {
					stage.normalSprite = "clear_stage" + stageNum;
				} else if (stageNum == 10 && isAllStageClear == 90) {
					stage.normalSprite = "normal_stage" + stageNum;
				}
			
			}
		}

		int stageClearInformationInt=PlayerPrefs.GetInt("stageClearInformation");

		// Values 2 to 6 each have their own clip offset and panel height, 7 and above share the
		// last pair, and 0 or 1 leave the list as the scene placed it. The key is reset only after
		// a scroll, so each jump happens once.
		if (stageClearInformationInt > 1) {
			Vector3 position = transform.position;
			float adjastY=0;

			if (stageClearInformationInt == 2) {
				adjastY=-597.7864f;
				position.y = 7.1f;
			} else if (stageClearInformationInt == 3) {
				adjastY=-1452.329f;
				position.y = 9.7f;
			} else if (stageClearInformationInt == 4) {
				adjastY=-2321.423f;
				position.y = 12f;
			} else if (stageClearInformationInt == 5) {
				adjastY=-3239.932f;
				position.y = 14.5f;
			} else if (stageClearInformationInt == 6) {
				adjastY=-4125.395f;
				position.y = 17.1f;
			} else if (stageClearInformationInt >= 7) {
				adjastY=-4765.245f;
				position.y = 18.8f;
			}
			Vector2 clipOffset = new Vector2 (0, adjastY);
		
			scrollView.clipOffset=clipOffset;
			scrollView.transform.position = position;
			PlayerPrefs.SetInt("stageClearInformation", 0);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
			
				Application.LoadLevel (PlayerPrefs.GetString(Const.BACK_SCENE));
			}
		}
	}

	/// <summary>
	/// Stages 1 to 9 differ only in the constant stored; only stage 10 is gated.
	/// </summary>
	public void Stage1OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE1);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage2OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE2);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage3OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE3);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage4OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE4);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage5OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE5);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage6OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE6);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage7OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE7);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage8OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE8);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage9OnClick ()
	{
		PlayerPrefs.SetInt("StageNumber", Const.STAGE9);
		clearMainInfo ();
		Application.LoadLevel (Const.SCENE_MAIN);
	}

	public void stage10OnClick ()
	{
		// Stage 10 opens only if Start gave its button one of these sprites; otherwise a dialog
		// says stages 1 to 9 must all be cleared first.
		if(stage10.normalSprite=="normal_stage10"||stage10.normalSprite=="clear_stage10"){
			PlayerPrefs.SetInt("StageNumber", 10);
			clearMainInfo ();
			Application.LoadLevel (Const.SCENE_MAIN);
		}else{
			DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
			DialogManager.Instance.ShowSubmitDialog("１〜９のステージを全てクリアすると解放されます", (result) =>	{
				Debug.Log("submited!");
			});
		}
	}

	public void backOnClick(){
		Application.LoadLevel (PlayerPrefs.GetString(Const.BACK_SCENE));
	}

	/// <summary>
	/// Zeroes the clear flag and six counters before the main scene loads, so a new stage does not
	/// start with values left from the previous one.
	/// </summary>
	private void clearMainInfo(){

		PlayerPrefs.SetInt(Const.IS_CLEAR_STAGE, 0);
		PlayerPrefs.SetInt(Const.NORMAL_MUTOU_COUNT, 0);
		PlayerPrefs.SetInt(Const.RARE_MUTOU_COUNT, 0);
		PlayerPrefs.SetInt(Const.BANI_COUNT, 0);
		PlayerPrefs.SetInt(Const.EMUJI_COUNT, 0);
		PlayerPrefs.SetInt(Const.MACHINE_EMUJI_COUNT, 0);
		PlayerPrefs.SetInt(Const.MUTOU_APPEAR_COUNT, 0);
	}
}
