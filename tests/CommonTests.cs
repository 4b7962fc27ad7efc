using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules in Common that the stage, the catalogs and the shop rest on.
/// </summary>
public class CommonTests : PlayerTest
{
	[Theory]
	[InlineData (0, "1")]
	[InlineData (5, "1")]
	[InlineData (6, "2")]
	[InlineData (20, "4")]
	[InlineData (21, "5")]
	[InlineData (99, "12")]
	[InlineData (100, "1")]
	public void FormFolderBandsAreFivesToTwentyThenTens (int level, string folder)
	{
		Assert.Equal (folder, Common.ConvertLevelToFolderNum (level));
	}

	[Fact]
	public void RareStyleAndCostumeChooseTheFolder ()
	{
		Assert.Equal ("5/nurse", Common.getCaFolderforLevelup (25, "nurse"));
		Assert.Equal ("1", Common.getCaFolder (""));
		Assert.Equal ("1", PlayerPrefs.GetString (Const.NOW_CA));
		PlayerPrefs.SetString (Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_R2);
		Assert.Equal ("r2", Common.getCaFolderNumber (25));
		Assert.Equal ("r2/nurse", Common.getCaFolderforLevelup (25, "nurse"));
	}

	[Fact]
	public void FormChangesAtTheFirstLevelOfEachBandAndAt99AfterItsFirstCheck ()
	{
		Assert.Equal (new[] { 6, 11, 16, 21, 31, 41, 51, 61, 71, 81, 91 }, Enumerable.Range (1, 98).Where (Common.isCaChangeLevel));
		Assert.False (Common.isCaChangeLevel (99));
		Assert.True (Common.isCaChangeLevel (99));
	}

	[Fact]
	public void RareFormsComeOnlyAfterTheirEndingAndOnlyOnce ()
	{
		Assert.All (Enumerable.Range (0, 100), i => Assert.Equal (Const.CA_PATTERN.NORMAL, Common.decideChangePattern ()));

		PlayerPrefs.SetInt (Const.ENDING2_VIEW, 1);
		var patterns = Enumerable.Range (0, 100).Select (i => Common.decideChangePattern ()).ToList ();
		Assert.Equal (1, patterns.Count (p => p == Const.CA_PATTERN.RARE_2));
		Assert.Equal (99, patterns.Count (p => p == Const.CA_PATTERN.NORMAL));
		Assert.Equal (1, PlayerPrefs.GetInt (Const.RARE2_VIEW));
		Assert.False (Common.isCaRarePatternAllComplete ());
	}

	[Fact]
	public void RareStyleTextWinsOverTheFormNumber ()
	{
		Assert.StartsWith ("四脚シーエ", Common.caTextDetail ("9"));
		PlayerPrefs.SetString (Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_R2);
		Assert.StartsWith ("ズンコとエムジ", Common.caTextDetail ("9"));
		PlayerPrefs.SetString (Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_R1);
		Assert.Equal ("", Common.caTextDetail ("9"));
	}

	[Fact]
	public void CatalogNumbersMapToFormsAndAnythingElseToTheSavedForm ()
	{
		PlayerPrefs.SetString (Const.NOW_CA, "4");
		Assert.Equal ("12", Common.nowCaState (12));
		Assert.Equal ("r1", Common.nowCaState (13));
		Assert.Equal ("sr1", Common.nowCaState (15));
		Assert.Equal ("4", Common.nowCaState (0));
		Assert.Equal ("4", Common.nowCaState (16));
	}
}
