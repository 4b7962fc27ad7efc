public static class Const {
	/// <summary>
	/// CAパターン
	/// </summary>
	public enum CA_PATTERN
	{
		SPECIAL_RARE_1,
		RARE_1,
		RARE_2,
		NORMAL,
	}
	/// <summary>
	/// 催淫パターン
	/// </summary>
	public enum MUTOU_PATTERN
	{
		MUTOU,
		EMUJI_MACHINE,
		EMUJI,
		BANI,
	}

	//レベルを上げるために必要なバッテリー
	public static int[] LEVEL_UP_EXP = {
		0,
		30, 30, 30, 30, 30,
		40, 40, 40, 40, 40, 
		50, 50, 50, 50, 50, 
		80, 80, 80, 80, 80, 
		100,100,100,100,100, 
		150,150,150,150,150, 
		200,200,200,200,200, 
		300,300,300,300,300, 
		400,400,400,400,400, 
		500,500,500,500,500, 
		600,600,600,600,600, 
		700,700,700,700,700, 
		800,800,800,800,800, 
		900,900,900,900,900, 
		1000,1000,1000,1000,1000,
		1000,1000,1000,1000,1000,
		1000,1000,1000,1000,1000,
		1000,1000,1000,1000,1000,
		1000,1000,1000,1000,1000,
		1000,1000,1000,1000,1000
	};//レベルを上げるため必要な経験値


	/// <summary>
	/// レベル別のバッテリー上限
	/// </summary>
	public static int[] BATTERY_LIMIT = {
		0,
		20, 20, 20, 20, 20, 
		30, 30, 30, 30, 30, 
		40, 40, 40, 40, 40,
		50, 50, 50, 50, 50,
		60, 60, 60, 60, 60,
		70, 70, 70, 70, 70,
		80, 80, 80, 80, 80,
		90, 90, 90, 90, 90,
		100,100,100,100,100,
		110,110,110,110,110,
		120,120,120,120,120,
		130,130,130,130,130,
		140,140,140,140,140,
		150,150,150,150,150,
		160,160,160,160,160,
		170,170,170,170,170,
		180,180,180,180,180,
		190,190,190,190,190,
		200,200,200,200,200,
		210,210,210,210,210
	};

	/// <summary>
	/// 変異レベルの境目
	/// </summary>
	public static int[] MUTOU_LIMIT = {
		0, //ダミー
		20,20,20,
		25,25,25,
		30,30,30,
		40
	};

	/// <summary>
	/// UP時にアイコンを連打するともらえるボーナス経験値
	/// </summary>
	public static int RARE_MUTOU_EXP = 20;

	/// <summary>
	/// Android packageName
	/// </summary>
	public static string ANDROID_PACKAGE_NAME = "YOUR_ANDROID_PACKAGE_NAME";

	/// <summary>
	/// iPhones application id
	/// </summary>
	public static string IPHONE_APPLICATION_ID = "YOUR_IPHONE_APPLICATION_ID";

	/// <summary>
	/// application name for sns posts
	/// </summary>
	public static string APPLICATION_NAME_FOR_SNS = "[めたもるシーエ]";

	/// <summary>
	/// appC iphone media key
	/// </summary>
	public static string APPC_IPHONE_MEDIA_KEY = "YOUR_APPC_IPHONE_MEDIA_KEY";


//----------C A------------

	/// <summary>
	/// end1 view or not
	/// </summary>
	public static string ENDING1_VIEW = "ENDING1_VIEW";

	/// <summary>
	/// end2 view or not
	/// </summary>
	public static string ENDING2_VIEW = "ENDING2_VIEW";

	/// <summary>
	/// end3 view or not
	/// </summary>
	public static string ENDING3_VIEW = "ENDING3_VIEW";

	/// <summary>
	/// rare1 view or not
	/// </summary>
	public static string RARE1_VIEW = "RARE1_VIEW";

	/// <summary>
	/// rare2 view or not
	/// </summary>
	public static string RARE2_VIEW = "RARE2_VIEW";

	/// <summary>
	/// rare sp1 view or not
	/// </summary>
	public static string S_RARE1_VIEW = "S_RARE1_VIEW";

	/// <summary>
	/// nowCA style
	/// </summary>
	public static string NOW_CA_STYLE = "NOW_CA_STYLE";

	/// <summary>
	/// sr1 style string
	/// </summary>
	public static string NOW_CA_STYLE_SR1 = "SPECIAL_RARE_1";

	/// <summary>
	/// r1 style string
	/// </summary>
	public static string NOW_CA_STYLE_R1 = "RARE_1";

	/// <summary>
	/// r2 style string
	/// </summary>
	public static string NOW_CA_STYLE_R2 = "RARE_2";

	/// <summary>
	/// n style string
	/// </summary>
  	public static string NOW_CA_STYLE_N = "NORMAL";

	/// <summary>
	/// costume name
	/// </summary>
	public static string NOW_CA_COSTUME = "CostumeNow";

	/// <summary>
	/// NOW CA
	/// </summary>
	public static string NOW_CA = "NOW_CA";

	/// <summary>
	/// ゴスロリ
	/// </summary>
	public static string COSTUME_GOTHLOLI = "gothloli";

	/// <summary>
	/// セーラー服
	/// </summary>
	public static string COSTUME_SAILOR = "sailor";

	/// <summary>
	/// チャイナ衣装
	/// </summary>
	public static string COSTUME_CHINA = "china";

	/// <summary>
	/// ナース服
	/// </summary>
	public static string COSTUME_NURSE = "nurse";

	/// <summary>
	/// バニー
	/// </summary>
	public static string COSTUME_BUNNY = "bunny";

	/// <summary>
	/// アニマル
	/// </summary>
	public static string COSTUME_ANIMAL = "animal";

	/// <summary>
	/// アマロリ
	/// </summary>
	public static string COSTUME_AMALOLI = "amaloli";

	/// <summary>
	/// スクール水着
	/// </summary>
	public static string COSTUME_SWIM = "swim";

	/// <summary>
	/// 体操服
	/// </summary>
	public static string COSTUME_TRAINING = "training";

	/// <summary>
	/// 着物和服
	/// </summary>
	public static string COSTUME_KIMONO = "kimono";


//----------BGM名--------------

	/// <summary>
	/// 作曲者 string
	/// </summary>
	public static string ARTIST = "作曲者 ";

	/// <summary>
	/// 作曲者　ネハンシカP string
	/// </summary>
	public static string ARTIST_STAGE4 = "ネハンシカP";

	/// <summary>
	/// 作曲者　鬱P string
	/// </summary>
	public static string ARTIST_STAGE8 = "鬱P";

	/// <summary>
	/// 作曲者　mathru string
	/// </summary>
	public static string ARTIST_STAGE9 = "mathru(かにみそP)";

	/// <summary>
	/// 作曲者　DJ TECHNORCH string
	/// </summary>
	public static string ARTIST_STAGE10 = "DJ TECHNORCH";

	/// <summary>
	/// 音符 string
	/// </summary>
	public static string MUSIC = "♪ ";

	/// <summary>
	/// 曲名　ネハンシカ string
	/// </summary>
	public static string MUSIC_STAGE4 = "ネハンシカ";

	/// <summary>
	/// 曲名　骸Attack!!! string
	/// </summary>
	public static string MUSIC_STAGE8 = "骸Attack!!!";

	/// <summary>
	/// 曲名 細菌汚染 string
	/// </summary>
	public static string MUSIC_STAGE9 = "細菌汚染";

	/// <summary>
	/// 曲名 無明ヶ丘危険地帯 string
	/// </summary>
	public static string MUSIC_STAGE10 = "無明ヶ丘危険地帯";

//----------シーン名--------------

	/// <summary>
	/// タイトル scene
	/// </summary>
	public static string SCENE_TITLE = "Title";

	/// <summary>
	/// チュートリアル scene
	/// </summary>
	public static string SCENE_TUTORIAL = "Tutorial";

	/// <summary>
	/// ゲージ scene
	/// </summary>
	public static string SCENE_GAUGE = "Gauge";

	/// <summary>
	/// フッター scene
	/// </summary>
	public static string SCENE_FOOTER = "Footer";

	/// <summary>
	/// ステージ選択 scene
	/// </summary>
	public static string SCENE_STAGESELECT = "StageSelect";

	/// <summary>
	/// ステージ scene
	/// </summary>
	public static string SCENE_MAIN = "Main";

	/// <summary>
	/// ショップ scene
	/// </summary>
	public static string SCENE_SHOP = "Shop";

	/// <summary>
	/// エンディング scene
	/// </summary>
	public static string SCENE_ENDING = "Ending";

//----------PlayerPrefs キー--------------

	/// <summary>
	/// TV台詞 key
	/// </summary>
	public static string KEY_TV_TITLE = "TV_TITLE";

	/// <summary>
	/// 現在のシーン名 key
	/// </summary>
	public static string SCENE_NAME = "Scene";

	/// <summary>
	/// 戻るボタンで戻るシーン名 key
	/// </summary>
	public static string BACK_SCENE = "BackScene";

	/// <summary>
	/// コイン枚数 key
	/// </summary>
	public static string COIN = "Coin";

	/// <summary>
	/// レベル key
	/// </summary>
	public static string LEVEL = "Level";

	/// <summary>
	/// バッテリー key
	/// </summary>
	public static string BATTERY = "Battery";

	/// <summary>
	/// ステージクリアしたかどうか key
	/// </summary>
	public static string IS_CLEAR_STAGE = "IS_CLEAR_STAGE";

	/// <summary>
	/// 回収した無頭さんの数 key
	/// </summary>
	public static string NORMAL_MUTOU_COUNT = "NORMAL_MUTOU_COUNT";

	/// <summary>
	/// 回収したレア無頭さんの数 key
	/// </summary>
	public static string RARE_MUTOU_COUNT = "RARE_MUTOU_COUNT";

	/// <summary>
	/// バニ様に会った数 key
	/// </summary>
	public static string BANI_COUNT = "BANI_COUNT";

	/// <summary>
	/// エムジ（人型）に会った数 key
	/// </summary>
	public static string EMUJI_COUNT = "EMUJI_COUNT";

	/// <summary>
	/// エムジ（蟻型）に会った数 key
	/// </summary>
	public static string MACHINE_EMUJI_COUNT = "MACHINE_EMUJI_COUNT";

	/// <summary>
	/// 出現した無頭さんの数 key
	/// </summary>
	public static string MUTOU_APPEAR_COUNT = "MUTOU_APPEAR_COUNT";

//----------ステージ番号--------------

	/// <summary>
	/// stage1
	/// </summary>
	public static int STAGE1 = 1;

	/// <summary>
	/// stage2
	/// </summary>
	public static int STAGE2 = 2;

	/// <summary>
	/// stage3
	/// </summary>
	public static int STAGE3 = 3;

	/// <summary>
	/// stage4
	/// </summary>
	public static int STAGE4 = 4;

	/// <summary>
	/// stage5
	/// </summary>
	public static int STAGE5 = 5;

	/// <summary>
	/// stage6
	/// </summary>
	public static int STAGE6 = 6;

	/// <summary>
	/// stage7
	/// </summary>
	public static int STAGE7 = 7;

	/// <summary>
	/// stage8
	/// </summary>
	public static int STAGE8 = 8;

	/// <summary>
	/// stage9
	/// </summary>
	public static int STAGE9 = 9;

//----------リソース・表示--------------

	/// <summary>
	/// CA resource directory
	/// </summary>
	public static string DIRECTORY_RESOURCE_CA = "Images/Ca/";

	/// <summary>
	/// CA animator controller file
	/// </summary>
	public static string FILE_RESOURCE_CA_ANIM = "ca";

	/// <summary>
	/// CA 待機 state
	/// </summary>
	public static string STATE_CA_WAIT = "ca_wait";

	/// <summary>
	/// タイトル・ステージ選択・ショップのBGM
	/// </summary>
	public static string AUDIO_BGM_YEN = "Sounds/BGM/yen";

	/// <summary>
	/// BGM音量
	/// </summary>
	public static float BGM_VOLUME = 0.2f;

	/// <summary>
	/// ショップのTV台詞
	/// </summary>
	public static string TV_TITLE_SHOP = "tv_shop";

	/// <summary>
	/// ステージ選択のTV台詞
	/// </summary>
	public static string TV_TITLE_STAGESELECT = "tv_stageselect";

	/// <summary>
	/// ショップのCAアニメーション GameObject
	/// </summary>
	public static string GAMEOBJ_CA_ANIMATION = "caAnimation";

	/// <summary>
	/// ショップの装備中コスチューム GameObject
	/// </summary>
	public static string GAMEOBJ_NOW_CA = "NowCa";

	/// <summary>
	/// コスチューム無しの装備中 sprite
	/// </summary>
	public static string DEFAULT = "default_NowTry";

	/// <summary>
	/// コスチューム無しの試着 sprite
	/// </summary>
	public static string SPRITE_COSTUME_DEFAULT_TRY = "default_NowTry";

//----------ショップ--------------

	/// <summary>
	/// コスチュームの値段
	/// </summary>
	public static int BUY_COSTUME_PRICE = 200;

	/// <summary>
	/// 電池の値段
	/// </summary>
	public static int BUY_BATTERY_PRICE = 50;

	/// <summary>
	/// スーパーナト君の値段
	/// </summary>
	public static int BUY_NATO_PRICE = 100;

	/// <summary>
	/// スーパーナト君1つで経験値が倍になる回数
	/// </summary>
	public static int NATO_MULTIPUL = 20;
}
