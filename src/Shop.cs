/*
 * Runs the coin shop screen. Awake records the TV title and scene name, loads the gauge and footer
 * scenes additively, caches the price labels, starts looped BGM and starts AppCCloud's Purchase
 * API. Start then shows the equipped costume and marks owned costumes SOLD. The balance lives in
 * myCoin, PlayerPrefs COIN and the AppCCloud "coin" count: Update copies the AppCCloud count into
 * the other two every frame, and each purchase writes all three after a yes/no dialog whose
 * callback rechecks balance and limit.
 */
using UnityEngine;
using System;

public class Shop : MonoBehaviour
{
	private GameObject tryObj;
	private UISprite trySprite;
	Animator anim;
	/// <summary>
	/// One price label per costume, whose text doubles as the ownership marker: Start and a
	/// completed purchase set it to "SOLD", and buyShopItemCostumeConfirmation opens no dialog when
	/// it reads that value.
	/// </summary>
	private UILabel nurse;
	private UILabel sailor;
	private UILabel amaloli;
	private UILabel china;
	private UILabel gothloli;
	private UILabel training;
	private UILabel animal;
	private UILabel bunny;
	private UILabel kimono;
	private UILabel swim;
	private UILabel myCoinLabel;
	/// <summary>
	/// Update overwrites this every frame, so each purchase callback rereads PlayerPrefs COIN
	/// before comparing with a price.
	/// </summary>
	private int myCoin;
	private AppCCloud appCCloud;
	string alreadyBuyShopItemCostume = "すでに購入済みです！";
	string alreadyBuyShopItemBattery = "電池は満タンです！";
	string alreadyBuyShopItemNato = "スーパーナト君の上限は5つです！";


	/// <summary>
	/// Each looked-up object must exist in the scene; GameObject.Find returns null otherwise and
	/// the chained GetComponent call throws.
	/// </summary>
	void Awake(){
		PlayerPrefs.SetString(Const.KEY_TV_TITLE, Const.TV_TITLE_SHOP);

		Application.LoadLevelAdditive(Const.SCENE_GAUGE);
		Application.LoadLevelAdditive(Const.SCENE_FOOTER);

		PlayerPrefs.SetString(Const.SCENE_NAME, Const.SCENE_SHOP);

		//trySprite
		tryObj = GameObject.Find ("Try");
		trySprite = tryObj.GetComponent<UISprite>();

		//値段Label取得
		nurse = GameObject.Find("nurseCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		sailor = GameObject.Find("sailorCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		amaloli= GameObject.Find("amaloliCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		china= GameObject.Find("chinaCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		gothloli= GameObject.Find("gothloliCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		training= GameObject.Find("trainingCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		animal= GameObject.Find("animalCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		bunny= GameObject.Find("bunnyCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		kimono= GameObject.Find("kimonoCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		swim= GameObject.Find("swimCoinLabel").GetComponent(typeof(UILabel)) as UILabel;

		//CoinLabel
		myCoinLabel=GameObject.Find("myCoinLabel").GetComponent(typeof(UILabel)) as UILabel;
		// PlayerPrefs.GetInt yields 0 for a key never written, so a new player starts at 0 until
		// Update reads AppCCloud.
		myCoin=PlayerPrefs.GetInt(Const.COIN);


		//AudioSource
		var audio = gameObject.AddComponent<AudioSource>();
		var clip = Resources.Load<AudioClip>(Const.AUDIO_BGM_YEN);
		audio.clip = clip;
		audio.volume = Const.BGM_VOLUME;
		audio.Play ();
		audio.loop = true;


		appCCloud = new AppCCloud ()
			.SetMK_iOS(Const.APPC_IPHONE_MEDIA_KEY)//iPhone用
			.On (AppCCloud.API.Purchase)
			.Start();

	}


	/// <summary>
	/// Both branches load the controller for whatever Common.getCaFolder returns for the stored
	/// costume string, empty when none is equipped; they differ only in the current-costume sprite,
	/// "&lt;costume&gt;_NowTry" or Const.DEFAULT.
	/// </summary>
	void Start ()
	{

		GameObject caAnimObj = GameObject.Find(Const.GAMEOBJ_CA_ANIMATION);
		anim = caAnimObj.GetComponent<Animator>();
		GameObject costumeNowObj = GameObject.Find(Const.GAMEOBJ_NOW_CA);
		UISprite nowSprite = costumeNowObj.GetComponent<UISprite>();

		if (PlayerPrefs.GetString(Const.NOW_CA_COSTUME) != String.Empty) {
			anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(PlayerPrefs.GetString(Const.NOW_CA_COSTUME)) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
			nowSprite.spriteName = PlayerPrefs.GetString(Const.NOW_CA_COSTUME)+ "_NowTry";
		} else {
			anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(PlayerPrefs.GetString(Const.NOW_CA_COSTUME)) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
			nowSprite.spriteName = Const.DEFAULT;
		}

		anim.Play(Const.STATE_CA_WAIT);
		trySprite.spriteName = Const.SPRITE_COSTUME_DEFAULT_TRY;

		myCoinLabel.text = myCoin.ToString();

		// Array positions map to keys from costume2 upward: nurse costume2, sailor costume3,
		// training costume4, through kimono at costume11, matching the click handlers. Any
		// non-empty stored value marks SOLD; the name itself is not compared.
		int costumeCountInt = 2;
		UILabel[] nameCoins={
			nurse,sailor,training,gothloli,amaloli,china,bunny,animal,swim,kimono
		};
		foreach (UILabel nameCoin in nameCoins) {
			string costumeCountString="costume"+costumeCountInt;
			string CostumeName=PlayerPrefs.GetString(costumeCountString);
			if(CostumeName!=string.Empty){
				nameCoin.text="SOLD";
			}
			costumeCountInt++;
		}


	}

	// Update is called once per frame
	void Update ()
	{
		// The count Purchase reports replaces myCoin and PlayerPrefs COIN every frame, so a
		// deduction written only to PlayerPrefs would be overwritten; each purchase callback
		// therefore also calls SetItemCount.
		myCoin =appCCloud.Purchase.GetItemCount("coin");
		PlayerPrefs.SetInt(Const.COIN, myCoin);
		myCoinLabel.text = PlayerPrefs.GetInt(Const.COIN).ToString();

		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				Application.LoadLevel (PlayerPrefs.GetString(Const.BACK_SCENE));
			}
		}

	}

	public void batteryButtonOnClick(){
		buyShopItemBattery ();
	}
	public void natoButtonOnClick(){
		buyShopItemNato();
	}

	/// <summary>
	/// Button handlers only open the purchase dialog; the OnClick handlers such as nurseOnClick
	/// preview the costume first. Both pass the same key and label.
	/// </summary>
	public void nurseButtonOnClick(){
		string costumeNumber="costume2";
		string costumeName="nurse";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,nurse);
	}
	public void sailorButtonOnClick(){
		string costumeNumber="costume3";
		string costumeName="sailor";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,sailor);
	}
	/// <summary>
	/// Previews by giving the Animator a fresh copy of the costume's controller and renaming the
	/// try sprite. It runs even for an owned costume, whose dialog is then skipped, and nothing
	/// here saves it as equipped.
	/// </summary>
	public void nurseOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_NURSE) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_NURSE+ "_NowTry";
		string costumeNumber="costume2";
		string costumeName="nurse";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,nurse);
	}
	public void sailorOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_SAILOR) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_SAILOR+ "_NowTry";
		string costumeNumber="costume3";
		string costumeName="sailor";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,sailor);
	}

	public void amaloliButtonOnClick(){
		string costumeNumber="costume6";
		string costumeName="amaloli";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,amaloli);
	}
	public void chinaButtonOnClick(){
		string costumeNumber="costume7";
		string costumeName="china";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,china);
	}
	public void gothloliButtonOnClick(){
		string costumeNumber="costume5";
		string costumeName="gothloli";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,gothloli);
	}
	public void trainingButtonOnClick(){
		string costumeNumber="costume4";
		string costumeName="training";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,training);
	}

	public void amaloliOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_AMALOLI) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_AMALOLI+ "_NowTry";
		string costumeNumber="costume6";
		string costumeName="amaloli";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,amaloli);
	}
	public void chinaOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_CHINA) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_CHINA+ "_NowTry";
		string costumeNumber="costume7";
		string costumeName="china";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,china);
	}
	public void gothloliOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_GOTHLOLI) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_GOTHLOLI+ "_NowTry";
		string costumeNumber="costume5";
		string costumeName="gothloli";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,gothloli);
	}
	public void trainingOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_TRAINING) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_TRAINING+ "_NowTry";
		string costumeNumber="costume4";
		string costumeName="training";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,training);
	}

	/// <summary>
	/// Keys are not in field order (bunny costume8, animal costume9, swim costume10, kimono
	/// costume11); each must match its label's position in Start's nameCoins, or SOLD lands on the
	/// wrong label after a reload.
	/// </summary>
	public void animalButtonOnClick(){
		string costumeNumber="costume9";
		string costumeName="animal";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,animal);
	}
	public void bunnyButtonOnClick(){
		string costumeNumber="costume8";
		string costumeName="bunny";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,bunny);
	}
	public void kimonoButtonOnClick(){
		string costumeNumber="costume11";
		string costumeName="kimono";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,kimono);
	}
	public void swimButtonOnClick(){
		string costumeNumber="costume10";
		string costumeName="swim";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,swim);
	}

	public void animalOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_ANIMAL) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_ANIMAL+ "_NowTry";
		string costumeNumber="costume9";
		string costumeName="animal";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,animal);
	}
	public void bunnyOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_BUNNY) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_BUNNY+ "_NowTry";
		string costumeNumber="costume8";
		string costumeName="bunny";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,bunny);
	}
	public void kimonoOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_KIMONO) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_KIMONO+ "_NowTry";
		string costumeNumber="costume11";
		string costumeName="kimono";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,kimono);
	}
	public void swimOnClick()
	{
		anim.runtimeAnimatorController = Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolder(Const.COSTUME_SWIM) + "/" + Const.FILE_RESOURCE_CA_ANIM)) as RuntimeAnimatorController;
		trySprite.spriteName = Const.COSTUME_SWIM+ "_NowTry";
		string costumeNumber="costume10";
		string costumeName="swim";
		buyShopItemCostumeConfirmation (costumeNumber,costumeName,swim);
	}
	public void purchaseOnClick(){
		appCCloud.Purchase.OpenPurchaseView();
	}

	public void backOnClick(){
		Application.LoadLevel (PlayerPrefs.GetString(Const.BACK_SCENE));
	}

	/// <summary>
	/// The three notice helpers share one pattern: set the button labels, then show a one-button
	/// dialog whose callback only logs.
	/// </summary>
	public void buyShopItem(){
		DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
		DialogManager.Instance.ShowSubmitDialog("購入しました！", (result) =>	{
			Debug.Log("submited!");
		});
	}
	public void notBuyShopItem(){
		DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
		DialogManager.Instance.ShowSubmitDialog("コイン不足で購入できません！", (result) =>	{
			Debug.Log("submited!");
		});
	}

	public void alreadyBuyShopItem (string alreadyBuyShopItem){
		DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
		DialogManager.Instance.ShowSubmitDialog(alreadyBuyShopItem, (result) =>	{
			Debug.Log("submited!");
		});
	}

	/// <summary>
	/// The callback runs after the player answers, so coins and ownership are rechecked then. With
	/// price P, a balance of exactly P passes the &gt;= check and leaves 0; P-1 shows the
	/// not-enough-coins dialog and changes nothing.
	/// </summary>
	public void buyShopItemCostumeConfirmation(string costumeNumber,string costumeName,UILabel nameCoin ){
		if(nameCoin.text!="SOLD"){
			DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
			DialogManager.Instance.ShowSelectDialog("購入しますか？", (result) =>	{
				if (result){
					myCoin=PlayerPrefs.GetInt(Const.COIN);
					if(myCoin>=Const.BUY_COSTUME_PRICE){
						// Ownership is checked again against the stored key rather than the label;
						// a key already set gets the already-bought message.
						if(PlayerPrefs.GetString(costumeNumber)==string.Empty){
							PlayerPrefs.SetString(costumeNumber,costumeName);
							nameCoin.text="SOLD";
							myCoin=myCoin-Const.BUY_COSTUME_PRICE;
							PlayerPrefs.SetInt(Const.COIN,myCoin);
							appCCloud.Purchase.SetItemCount("coin", myCoin);
							myCoinLabel.text = PlayerPrefs.GetInt(Const.COIN).ToString();
							buyShopItem();
						}else{
							alreadyBuyShopItem(alreadyBuyShopItemCostume);
						}
					}else{
						notBuyShopItem();
					}

				}
			});
		}
	}

	/// <summary>
	/// Full means BATTERY equals BATTERY_LIMIT at the stored LEVEL, which must be a valid index.
	/// Buying sets the battery straight to that limit: limit 10 with 3 stored becomes 10 for one
	/// price; only an exact match is refused.
	/// </summary>
	public void buyShopItemBattery(){
		DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
		DialogManager.Instance.ShowSelectDialog("電池が回復します。購入しますか？", (result) =>	{
			if (result){
				myCoin=PlayerPrefs.GetInt(Const.COIN);
				if(myCoin>=Const.BUY_BATTERY_PRICE){
					if(PlayerPrefs.GetInt(Const.BATTERY)!=Const.BATTERY_LIMIT[(PlayerPrefs.GetInt(Const.LEVEL))]){
						PlayerPrefs.SetInt(Const.BATTERY,Const.BATTERY_LIMIT[(PlayerPrefs.GetInt(Const.LEVEL))]);
						myCoin=myCoin-Const.BUY_BATTERY_PRICE;
						PlayerPrefs.SetInt(Const.COIN,myCoin);
						appCCloud.Purchase.SetItemCount("coin", myCoin);
						myCoinLabel.text = PlayerPrefs.GetInt(Const.COIN).ToString();
						buyShopItem();
					}else{
						alreadyBuyShopItem(alreadyBuyShopItemBattery);
					}
				}else{
					notBuyShopItem();
				}
			}
		});
	}
	/// <summary>
	/// Each purchase adds NATO_MULTIPUL to expDoubleCount. The cap is checked before adding, so 80
	/// still passes and becomes 80 plus NATO_MULTIPUL; from 81 on the purchase is refused.
	/// </summary>
	public void buyShopItemNato(){
		DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
		DialogManager.Instance.ShowSelectDialog("経験値が倍になります。購入しますか？", (result) =>	{
			if (result){
				myCoin=PlayerPrefs.GetInt(Const.COIN);
				if(myCoin>=Const.BUY_NATO_PRICE){
					int expDoubleCountInt=0;
					if(PlayerPrefs.GetInt("expDoubleCount")<81){
						expDoubleCountInt=PlayerPrefs.GetInt("expDoubleCount");
						expDoubleCountInt +=Const.NATO_MULTIPUL;
						PlayerPrefs.SetInt("expDoubleCount",expDoubleCountInt);
						myCoin=myCoin-Const.BUY_NATO_PRICE;
						PlayerPrefs.SetInt(Const.COIN,myCoin);
						appCCloud.Purchase.SetItemCount("coin", myCoin);
						myCoinLabel.text = PlayerPrefs.GetInt(Const.COIN).ToString();
						buyShopItem();
					}else{

						alreadyBuyShopItem(alreadyBuyShopItemNato);
					}

				}else{
					notBuyShopItem();
				}
			}
		});
	}
}
