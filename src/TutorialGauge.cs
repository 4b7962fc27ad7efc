/*
 * Resets level to 1, battery to 20 and exp to 0 in PlayerPrefs, then shows each value as text and
 * as a bar whose x position is 5.2 times value over limit. Every fifth frame the values are reread
 * from the keys that TutorialCa writes. For example, a battery of 10 with a limit of 20 puts the
 * bar at x = 2.6.
 */
using UnityEngine;

public class TutorialGauge : MonoBehaviour {
	
	private int exp;
	private TextMesh exp_tm;
	private GameObject gauge_expObj;

	private int level = 1;
	private TextMesh level_tm;

	private int battery;
	private TextMesh battry_tm;
	private GameObject gauge_batteryObj;

	/// <summary>
	/// Only the ones digit is drawn, so a cycle number of 12 would show sprite "2".
	/// </summary>
	private int cycleNumber = 1;
	
	// Use this for initialization
	void Start () {

		level = 1;
		PlayerPrefs.SetInt ("TutorialLevel", level);

		cycleNumber = 1;

		GameObject levelObj = GameObject.Find("Level");
		level_tm =  levelObj.GetComponent(typeof(TextMesh)) as TextMesh;
		level_tm.text = level.ToString();

		// This value overwrites whatever TutorialCa wrote, because TutorialCa reads the key back
		// each frame.
		battery = 20;
		PlayerPrefs.SetInt ("TutorialBattery", battery);
		
		GameObject batterydispObj = GameObject.Find("batterydisp");
		battry_tm =  batterydispObj.GetComponent(typeof(TextMesh)) as TextMesh;
		battry_tm.text = battery + "/" + Const.BATTERY_LIMIT[level];
		
		gauge_batteryObj = GameObject.Find("gauge_battery");
		gauge_batteryObj.transform.position = new Vector2(5.2f * ((float)battery/(float)Const.BATTERY_LIMIT[level]), gauge_batteryObj.transform.position.y);

		exp = 0;
		PlayerPrefs.SetInt ("TutorialExp", exp);

		GameObject expdispObj = GameObject.Find("expdisp");
		exp_tm =  expdispObj.GetComponent(typeof(TextMesh)) as TextMesh;

		gauge_expObj = GameObject.Find("gauge_exp");

		exp_tm.text = exp + "/" + Const.LEVEL_UP_EXP[level];
		gauge_expObj.transform.position = new Vector2(5.2f * ((float)exp/(float)Const.LEVEL_UP_EXP[level]), gauge_expObj.transform.position.y);

		// サイクル数
		int num1 = cycleNumber % 10;
		GameObject cycleNumber1Obj = GameObject.Find("cyclenumber1");
		SpriteRenderer cyclenumber1SpriteRenderer = cycleNumber1Obj.GetComponent<SpriteRenderer>();
		cyclenumber1SpriteRenderer.sprite = Resources.Load<Sprite>("Images/Gauge/cyclenumber/" + num1);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Refreshes the display every fifth frame, not every frame.
		if(Time.frameCount % 5  == 0){

			exp = PlayerPrefs.GetInt("TutorialExp");

			exp_tm.text = exp + "/" + Const.LEVEL_UP_EXP[level];
			gauge_expObj.transform.position = new Vector2(5.2f * ((float)exp/(float)Const.LEVEL_UP_EXP[level]), gauge_expObj.transform.position.y);
			
			battery = PlayerPrefs.GetInt("TutorialBattery");		
			battry_tm.text = battery + "/" + Const.BATTERY_LIMIT[level];	
			gauge_batteryObj.transform.position = new Vector2(5.2f * ((float)battery/(float)Const.BATTERY_LIMIT[level]), gauge_batteryObj.transform.position.y);	

			// Level is read after the exp and battery texts are built, so after a level-up those
			// use the old level's limits until the next refresh.
			level = PlayerPrefs.GetInt("TutorialLevel");
			level_tm.text = level.ToString();	

		}

	}
}
