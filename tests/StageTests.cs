using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Title, the tutorial, stage select and the stage itself.
/// </summary>
public class StageTests : PlayerTest
{
	[Fact]
	public void TitleDressesCaInTheEquippedCostumeAndTheBackKeyAsksToQuit ()
	{
		PlayerPrefs.SetString (Const.NOW_CA_COSTUME, Const.COSTUME_NURSE);
		Run ("load Title", "frames 1");
		Assert.Equal ("Images/Ca/1/nurse/ca", Controller ("titleCa"));
		Assert.Equal (1.2f, GameObject.Find ("titleCa").transform.localScale.y);
		Assert.Contains ("scenes: Title, Gauge, Footer", Run ("show"));

		Assert.Contains ("dialog: 終了しますか？", Run ("key escape"));
		Assert.Contains ("Application.Quit", Run ("answer yes"));

		Run ("send Title tutorialOnClick");
		Assert.Contains ("scenes: Tutorial, TutorialGauge, Footer", Run ("show"));
	}

	[Fact]
	public void BackKeyOffAndroidAsksNothing ()
	{
		Restart ("platform=IPhonePlayer");
		Assert.DoesNotContain ("dialog", Run ("key escape", "show"));
	}

	[Fact]
	public void TutorialWalksFromTheFirstCommentToACollectedRobot ()
	{
		Run ("load Tutorial", "frames 70");
		Assert.Null (GameObject.Find ("mutou"));
		Run ("send frame OnMouseDown", "frames 130");
		Assert.StartsWith ("おやおや？", Get<UILabel> ("comment").text);
		Run ("send frame OnMouseDown", "send frame OnMouseDown");

		Assert.Matches ("Ca_se4 playing for [1-9]", Collect (GameObject.Find ("mutou")));
		Run ("frames 70");
		Assert.Null (GameObject.Find ("mutou"));
		Assert.Equal ("8/30", Get<TextMesh> ("expdisp").text);
		Assert.Equal ("19/20", Get<TextMesh> ("batterydisp").text);
		Assert.StartsWith ("素晴らしい！", Get<UILabel> ("comment").text);
	}

	[Fact]
	public void RobotTapsWaitForTheCommentsToAllowThem ()
	{
		Run ("load Tutorial", "frames 70", "send frame OnMouseDown", "frames 130");
		var robot = GameObject.Find ("mutou").transform.position;
		Run (FormattableString.Invariant ($"touch {robot.x:R} {robot.y:R}"), "frames 100");
		Assert.False (Get<Animator> ("ca").GetBool ("isAttack"));
	}

	[Fact]
	public void Stage10OpensOnlyWhenStages1To9AreCleared ()
	{
		PlayerPrefs.SetInt ("isStage1Clear", 1);
		Run ("load StageSelect", "frames 1");
		Assert.Equal ("clear_stage1", Get<UIButton> ("Stage1").normalSprite);
		Assert.Contains ("dialog: １〜９のステージを全てクリアすると解放されます", Run ("send StageSelect stage10OnClick"));
		Assert.Contains ("scenes: StageSelect", Run ("answer yes", "show"));

		for (int i = 2; i <= 9; i++) {
			PlayerPrefs.SetInt ("isStage" + i + "Clear", 1);
		}
		Run ("load StageSelect", "send StageSelect stage10OnClick");
		Assert.Contains ("scenes: Main", Run ("show"));
		Assert.Equal (10, PlayerPrefs.GetInt ("StageNumber"));
	}

	[Fact]
	public void StageButtonStartsARunOfThatStageScrolledFromTheLastCleared ()
	{
		PlayerPrefs.SetInt ("stageClearInformation", 3);
		PlayerPrefs.SetInt (Const.NORMAL_MUTOU_COUNT, 7);
		PlayerPrefs.SetInt (Const.MUTOU_APPEAR_COUNT, 9);
		Run ("load StageSelect", "frames 1");
		Assert.Equal (-1452.329f, Get<UIPanel> ("Scroll View").clipOffset.y);
		Assert.Equal (0, PlayerPrefs.GetInt ("stageClearInformation"));

		Run ("send StageSelect stage3OnClick");
		Assert.Contains ("scenes: Main, Gauge, Footer", Run ("show"));
		Assert.Equal (3, PlayerPrefs.GetInt ("StageNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt (Const.NORMAL_MUTOU_COUNT));
		Assert.Equal (0, PlayerPrefs.GetInt (Const.MUTOU_APPEAR_COUNT));
	}

	/// <summary>
	/// Stage 1 one robot short of its count, and ca one exp short of level 6, where the form changes.
	/// </summary>
	void StartStage1OneShort ()
	{
		Run ("load StageSelect", "send StageSelect Stage1OnClick");
		PlayerPrefs.SetInt (Const.LEVEL, 5);
		PlayerPrefs.SetInt ("Exp", Const.LEVEL_UP_EXP[5] - 1);
		PlayerPrefs.SetInt (Const.BATTERY, 20);
		PlayerPrefs.SetInt (Const.NORMAL_MUTOU_COUNT, Const.MUTOU_LIMIT[1] - 1);
		Run ("frames 125");
	}

	[Fact]
	public void StageLevelsUpChangesFormClearsAndReturnsToStageSelect ()
	{
		StartStage1OneShort ();
		Collect (GameObject.Find ("mutou"));
		Assert.Equal (6, PlayerPrefs.GetInt (Const.LEVEL));
		Assert.Equal ("2", PlayerPrefs.GetString (Const.NOW_CA));
		Assert.Equal (Const.NOW_CA_STYLE_N, PlayerPrefs.GetString (Const.NOW_CA_STYLE));
		Assert.Equal ("Images/Main/normalEx", Get<SpriteRenderer> ("bikkuri").sprite.name);
		Assert.Equal (0, PlayerPrefs.GetInt (Const.IS_CLEAR_STAGE));

		Run ("touch 0 0");
		Assert.True (GameObject.Find ("Main").GetComponent<Main> ().isLevelUpState ());
		Run ("send ca endLevelUpAnimation", "touch 0 0");
		Assert.Equal ("Images/Ca/2/ca", Controller ("ca"));
		Assert.Equal (1, PlayerPrefs.GetInt (Const.IS_CLEAR_STAGE));
		Assert.Equal (1, PlayerPrefs.GetInt ("isStage1Clear"));

		Run ("send StageClear OnMouseDown");
		Assert.Contains ("scenes: StageSelect", Run ("show"));
		Assert.Equal (Const.SCENE_TITLE, PlayerPrefs.GetString (Const.BACK_SCENE));
	}

	[Fact]
	public void AttacksCostTheStageNumberOfBatteryAndBoostersDoubleExp ()
	{
		Run ("load StageSelect", "send StageSelect stage2OnClick");
		PlayerPrefs.SetInt (Const.BATTERY, 3);
		PlayerPrefs.SetInt ("expDoubleCount", 2);
		Run ("frames 125");
		Assert.Matches ("Ca_se4 playing for [1-9]", Collect (GameObject.Find ("mutou")));
		Assert.Equal (1, PlayerPrefs.GetInt (Const.BATTERY));
		Assert.Equal (4, PlayerPrefs.GetInt ("Exp"));
		Assert.Equal (1, PlayerPrefs.GetInt ("expDoubleCount"));
		Assert.Equal (1, PlayerPrefs.GetInt (Const.NORMAL_MUTOU_COUNT));
	}

	[Fact]
	public void RareCharactersLeaveCoinsAndAreNotCountedForTheClear ()
	{
		PlayerPrefs.SetInt ("StageNumber", 10);
		Run ("load Main");
		for (int i = 0; i < 40 && !GameObject.Find ("bani"); i++) {
			Run ("frames 121");
		}
		Collect (GameObject.Find ("bani"));
		Assert.Equal (5, PlayerPrefs.GetInt (Const.COIN));
		Assert.Equal (5, new AppCCloud ().Purchase.GetItemCount ("coin"));
		Assert.Equal (1, PlayerPrefs.GetInt (Const.BANI_COUNT));
		Assert.False (GameObject.Find ("Main").GetComponent<Main> ().isClearStage ());
	}
}
