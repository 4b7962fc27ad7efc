/*
 * On a click, if Main reports the stage cleared, loads the ending after stage 10 or stage select
 * otherwise.
 */
using UnityEngine;

public class StageClear : MonoBehaviour
{
	private int stageNum;
	// Use this for initialization
	void Start ()
	{
		stageNum = PlayerPrefs.GetInt ("StageNumber");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void OnMouseDown ()
	{
		PlayerPrefs.SetString(Const.BACK_SCENE, Const.SCENE_TITLE);
		GameObject main = GameObject.Find ("Main");
		Main m = main.GetComponent<Main>();

		if (m.isClearStage ()) {
			if (stageNum == 10) {
				Application.LoadLevel (Const.SCENE_ENDING);
			} else {
				Application.LoadLevel (Const.SCENE_STAGESELECT);
				// StageSelect.Start reads this to scroll to the cleared stage.
				PlayerPrefs.SetInt("stageClearInformation", stageNum);
			}
		}
	}
}
