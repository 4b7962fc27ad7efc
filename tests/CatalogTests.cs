using UnityEngine;
using Xunit;

/// <summary>
/// The form catalog, its list and its full view, the costume catalog and its list, and the footer menu.
/// </summary>
public class CatalogTests : PlayerTest
{
	[Fact]
	public void FormChosenInTheCatalogIsPlayedAfterYes ()
	{
		PlayerPrefs.SetInt ("CaEvolution", 9);
		PlayerPrefs.SetString ("caTextDetail", "9");
		Run ("load CaCatalog", "frames 1");
		Assert.Equal ("Images/Ca/9/ca", Controller ("caAnimation"));
		Assert.StartsWith ("四脚シーエ", Get<UILabel> ("caTextDetail").text);

		Assert.Contains ("dialog: この形態でプレイしますか？", Run ("send CaCatalog caAnimationOnClick"));
		Run ("answer no");
		Assert.Equal ("1", PlayerPrefs.GetString (Const.NOW_CA));
		Run ("send CaCatalog caAnimationOnClick", "answer yes");
		Assert.Equal ("9", PlayerPrefs.GetString (Const.NOW_CA));
		Assert.Equal (Const.NOW_CA_STYLE_N, PlayerPrefs.GetString (Const.NOW_CA_STYLE));
	}

	[Fact]
	public void RareFormChosenSetsItsStyle ()
	{
		PlayerPrefs.SetInt ("CaEvolution", 15);
		Run ("load CaCatalog", "send CaCatalog caAnimationOnClick", "answer yes");
		Assert.Equal ("Images/Ca/sr1/ca", Controller ("caAnimation"));
		Assert.Equal ("sr1", PlayerPrefs.GetString (Const.NOW_CA));
		Assert.Equal (Const.NOW_CA_STYLE_SR1, PlayerPrefs.GetString (Const.NOW_CA_STYLE));
	}

	[Fact]
	public void ListUnlocksFormsByLevelAndRareFormSeen ()
	{
		PlayerPrefs.SetInt (Const.LEVEL, 12);
		PlayerPrefs.SetInt (Const.RARE2_VIEW, 1);
		Run ("load CaCatalogList", "frames 1");
		Assert.Equal ("evolution3", Get<UIButton> ("Evolution3").normalSprite);
		Assert.Equal ("top4", Get<UIButton> ("Evolution4").normalSprite);
		Assert.Equal ("bottom3", Get<UIButton> ("Evolution13").normalSprite);
		Assert.Equal ("evolution14", Get<UIButton> ("Evolution14").normalSprite);

		Run ("send CaCatalogList Evolution4OnClick");
		Assert.Contains ("scenes: CaCatalogList", Run ("show"));
		Run ("send CaCatalogList Evolution3OnClick", "frames 1");
		Assert.Equal ("Images/Ca/3/ca", Controller ("caAnimation"));
	}

	[Fact]
	public void FullViewZoomsBetweenTheFormsBoundsAndHandsTheFormBack ()
	{
		PlayerPrefs.SetString (Const.NOW_CA, "5");
		Run ("load CaCatalog", "send CaCatalog deimoIllustOnClick", "frames 1");
		Assert.Equal (360, GameObject.Find ("realCa").transform.localScale.x);
		Assert.False (Get<UIButton> ("scaleDown").isEnabled);
		for (int i = 0; i < 7; i++) {
			Run ("send CaCatalogReal scaleUpOnClick");
		}
		Assert.Equal (900, GameObject.Find ("realCa").transform.localScale.x);
		Assert.False (Get<UIButton> ("scaleUp").isEnabled);
		Assert.True (Get<UIButton> ("scaleDown").isEnabled);

		Run ("key escape");
		Assert.Contains ("scenes: CaCatalog", Run ("show"));
		Assert.Equal (5, PlayerPrefs.GetInt ("CaEvolution"));
		Assert.Equal ("5", PlayerPrefs.GetString ("caTextDetail"));
	}

	[Fact]
	public void FooterOpensAScreenAndItsBackReturns ()
	{
		Run ("load Shop", "send Footer stageSelectOnClick");
		Assert.Contains ("scenes: StageSelect", Run ("show"));
		Assert.Equal (Const.SCENE_SHOP, PlayerPrefs.GetString (Const.BACK_SCENE));
		Run ("send StageSelect backOnClick");
		Assert.Contains ("scenes: Shop", Run ("show"));

		Run ("send Footer costumeCatalogOnClick", "send Footer caCatalogOnClick");
		Assert.Contains ("scenes: CaCatalog", Run ("show"));
		Assert.Equal ("CostumeCatalog", PlayerPrefs.GetString (Const.BACK_SCENE));
	}

	[Fact]
	public void OwnedCostumeIsWornAndOneNotBoughtIsRefused ()
	{
		PlayerPrefs.SetString ("costume9", Const.COSTUME_ANIMAL);
		Run ("load CostumeCatalog", "send CostumeCatalog costumeOnClick", "send CostumeCatalogList sailorOnClick");
		Assert.Contains ("scenes: CostumeCatalogList", Run ("show"));
		Assert.Equal ("", PlayerPrefs.GetString (Const.NOW_CA_COSTUME));

		Run ("send CostumeCatalogList animalOnClick", "frames 1");
		Assert.Equal ("Images/Ca/1/animal/ca", Controller ("caCostumeAnimation"));
		Run ("load Title", "frames 1");
		Assert.Equal ("Images/Ca/1/animal/ca", Controller ("titleCa"));
	}
}
