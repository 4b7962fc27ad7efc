using UnityEngine;
using Xunit;

/// <summary>
/// The shop: the balance is the cloud's coin count, and each purchase is paid from it.
/// </summary>
public class ShopTests : PlayerTest
{
	static AppCCloud.PurchaseClient cloud = new AppCCloud ().Purchase;

	void OpenShopWith (int coins)
	{
		cloud.SetItemCount ("coin", coins);
		Run ("load Shop", "frames 1");
	}

	[Fact]
	public void TryingOnAndBuyingACostumeMarksItSoldAndPaysFromTheCloudCount ()
	{
		OpenShopWith (500);
		Assert.Equal ("500", Get<UILabel> ("myCoinLabel").text);
		Assert.Equal (Const.DEFAULT, Get<UISprite> (Const.GAMEOBJ_NOW_CA).spriteName);

		Assert.Contains ("dialog: 購入しますか？", Run ("send Shop nurseOnClick"));
		Assert.Equal ("nurse_NowTry", Get<UISprite> ("Try").spriteName);
		Assert.Equal ("Images/Ca/1/nurse/ca", Controller (Const.GAMEOBJ_CA_ANIMATION));
		Assert.Contains ("dialog: 購入しました！", Run ("answer yes"));
		Assert.Equal ("SOLD", Get<UILabel> ("nurseCoinLabel").text);
		Assert.Equal ("nurse", PlayerPrefs.GetString ("costume2"));
		Assert.Equal (300, cloud.GetItemCount ("coin"));
		Run ("answer yes", "frames 1");
		Assert.Equal ("300", Get<UILabel> ("myCoinLabel").text);

		Assert.DoesNotContain ("dialog", Run ("send Shop nurseButtonOnClick"));
		Run ("load Shop", "frames 1");
		Assert.Equal ("SOLD", Get<UILabel> ("nurseCoinLabel").text);
	}

	[Fact]
	public void NotEnoughCoinsBuysNothing ()
	{
		OpenShopWith (199);
		Run ("send Shop kimonoButtonOnClick");
		Assert.Contains ("dialog: コイン不足で購入できません！", Run ("answer yes"));
		Assert.Equal ("", PlayerPrefs.GetString ("costume11"));
		Assert.Equal (199, cloud.GetItemCount ("coin"));
	}

	[Fact]
	public void CostumeSavedAsOwnedIsNotChargedAgain ()
	{
		OpenShopWith (500);
		PlayerPrefs.SetString ("costume3", "sailor");
		Run ("send Shop sailorButtonOnClick");
		Assert.Contains ("dialog: すでに購入済みです！", Run ("answer yes"));
		Assert.Equal (500, cloud.GetItemCount ("coin"));
	}

	[Fact]
	public void BatteryRefillsToTheLevelLimitUnlessFull ()
	{
		PlayerPrefs.SetInt (Const.LEVEL, 6);
		PlayerPrefs.SetInt (Const.BATTERY, 4);
		OpenShopWith (500);
		Run ("send Shop batteryButtonOnClick");
		Assert.Contains ("dialog: 購入しました！", Run ("answer yes"));
		Assert.Equal (Const.BATTERY_LIMIT[6], PlayerPrefs.GetInt (Const.BATTERY));
		Assert.Equal (500 - Const.BUY_BATTERY_PRICE, cloud.GetItemCount ("coin"));

		Run ("answer yes", "send Shop batteryButtonOnClick");
		Assert.Contains ("dialog: 電池は満タンです！", Run ("answer yes"));
		Assert.Equal (500 - Const.BUY_BATTERY_PRICE, cloud.GetItemCount ("coin"));
	}

	[Fact]
	public void BoostersAddUpToTheirLimit ()
	{
		PlayerPrefs.SetInt ("expDoubleCount", 80);
		OpenShopWith (500);
		Run ("send Shop natoButtonOnClick");
		Assert.Contains ("dialog: 購入しました！", Run ("answer yes"));
		Assert.Equal (80 + Const.NATO_MULTIPUL, PlayerPrefs.GetInt ("expDoubleCount"));

		Run ("answer yes", "send Shop natoButtonOnClick");
		Assert.Contains ("dialog: スーパーナト君の上限は5つです！", Run ("answer yes"));
		Assert.Equal (500 - Const.BUY_NATO_PRICE, cloud.GetItemCount ("coin"));
	}

	[Fact]
	public void PurchaseViewSellsNoCoinsAndBackReturns ()
	{
		PlayerPrefs.SetString (Const.BACK_SCENE, Const.SCENE_TITLE);
		OpenShopWith (10);
		Run ("send Shop purchaseOnClick", "frames 1");
		Assert.Equal ("10", Get<UILabel> ("myCoinLabel").text);
		Assert.Contains ("scenes: Title", Run ("send Shop backOnClick", "show"));
	}
}
