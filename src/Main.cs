/*
 * Runs one stage. Awake reads the stage number from prefs, loads the gauge and footer scenes
 * alongside this one, and starts the looping BGM and two effect sources. Each frame, Update tries
 * a spawn every two seconds while the appear count kept in PlayerPrefs is under the stage's limit,
 * then passes a tap to the object under it with an OnTapDown message. removeMutou adds to per-kind
 * counters in prefs, and isClearStage sums those counters. setLevelUpState(true) dims the scene
 * and may start a transformation; the next allowed tap calls setLevelUpState(false), which
 * restores the scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ステージ用クラス
/// </summary>
public class Main : MonoBehaviour {

	//ステージ番号
	private int stageNum;
	//レベルアップ演出中フラグ
	private bool isLevelUp = false;
	//変身演出終了フラグ
	private bool isChangeComplete = true;
	//カラー値
	private Color defaultColor = new Color();
	//無頭さんPrefab
	private GameObject mutou_prefab;
	private int touchMovedCount = 0;

	//SE
	private AudioSource audioLevelup;
	private AudioClip audioLevelupClip;
	public AudioSource audioChange;
	private AudioClip audioChangeClip;

	//開始からの経過時間
	private float sumTime = 0;
	//前回無頭さんが出現した時間
	private float mutouTime = 0;
	//無頭さんリスト
	private ArrayList mutouList = new ArrayList();
	//無頭出現インターバル
	private float mutouInterval = 2.0f;

	/// <summary>
	/// 初回起動
	/// </summary>
	void Awake()
	{
		// A missing key gives 0. The number indexes Const.MUTOU_LIMIT and builds resource and flag
		// names: stage 3 loads "Sounds/BGM/Ca_bgm3_1".
		stageNum = PlayerPrefs.GetInt("StageNumber");

		//UIを追加
		Application.LoadLevelAdditive(Const.SCENE_GAUGE);
		Application.LoadLevelAdditive(Const.SCENE_FOOTER);

		//BGM追加
		AudioSource audio = this.gameObject.AddComponent<AudioSource>();
		var bgmClip = Resources.Load<AudioClip>("Sounds/BGM/Ca_bgm" + stageNum + "_1");
		audio.clip = bgmClip;
		audio.volume = 0.5f;
		audio.Play();
		audio.loop = true;

		//レベルアップ用SE読み込み
		audioLevelupClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se5");
		audioLevelup = this.gameObject.AddComponent<AudioSource>();
		audioLevelup.volume = 1.0f;
		audioLevelup.clip = audioLevelupClip;

		//変身用SE読み込み 変身演出が終わるまでループ
		audioChangeClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se6");
		audioChange = this.gameObject.AddComponent<AudioSource>();
		audioChange.loop = true;
		audioChange.volume = 1.0f;
		audioChange.clip = audioChangeClip;
	}

	/// <summary>
	/// 毎フレーム
	/// </summary>
	void Update()
	{
		//起動からの時間を加算
		this.sumTime += Time.deltaTime;

		//無頭さん出現 ステージの上限数まで
		if(this.sumTime-this.mutouTime>mutouInterval)
		{
			// The spawn clock restarts whenever the interval passes, even when the limit blocks
			// the spawn, so attempts come just after 2, 4 and 6 seconds.
			this.mutouTime = this.sumTime;
			// Only mutouAdd's default branch raises this count, so rare characters never use up
			// the limit, while rare Mutou (decideNum 3) do.
			if(PlayerPrefs.GetInt(Const.MUTOU_APPEAR_COUNT) < Const.MUTOU_LIMIT[stageNum])
			{
				mutouAdd();
			}
		}

		CheckTouch();
	}

	/// <summary>
	/// 入力チェック
	/// </summary>
	private void CheckTouch()
	{
		if (Input.touchCount > 0)
		{
			var touch = Input.GetTouch(0);

			//レベルアップ演出中は変身が終わっていればタップで通常状態に戻す
			if(this.isLevelUp)
			{
				// While levelling up, the return swallows every touch. A Began touch ends the
				// level-up only once isChangeComplete is true, and a level without a
				// transformation never clears that flag.
				if(touch.phase == TouchPhase.Began && this.isChangeComplete)
				{
					setLevelUpState(false);
				}
				return;
			}

			if( touch.phase == TouchPhase.Began ||
			touch.phase == TouchPhase.Moved )
			{
				// An object named "ca" must be in the scene. Taps are dropped while its attack
				// runs.
				var caObj = GameObject.Find("ca");
				PlayerCharacter ca = caObj.GetComponent<PlayerCharacter>();

				//もし攻撃を行っているなら処理を受け付けない
				if(ca.isMutouAttack == true)
				{
					return;
				}
				var point = Camera.main.ScreenToWorldPoint(touch.position);
				var collider = Physics2D.OverlapPoint(point);

				//Movedの場合は6回に1回だけ実行する
				if(touch.phase == TouchPhase.Moved)
				{
					// A Moved touch acts once in six. Starting from 0, five Moved frames raise the
					// counter to 5 and return; the sixth resets it and goes on. Began touches
					// leave the counter alone.
					if(this.touchMovedCount < 5)
					{
						this.touchMovedCount++;
						return;
					}
					this.touchMovedCount = 0;
				}

				if (collider)
				{
					// OverlapPoint only confirms that something is under the point. The message
					// goes to whatever the downward ray from that point hits.
					var hit = Physics2D.Raycast(point, -Vector2.up);
					hit.transform.gameObject.SendMessage("OnTapDown");
				}
			}
		}
	}

	/// <summary>
	/// 無頭さん追加 たまにレア無頭さん、または代わりにレアキャラ（出現数に数えない）が出る
	/// </summary>
	private void mutouAdd()
	{
		//ばらまく
		float x = UnityEngine.Random.Range (-5f, 5f);
		float y = UnityEngine.Random.Range (-3.5f, 4f);

		// The integer Range excludes 20, giving 0 to 19. Each of 0, 1 and 2 (1 in 20 each) picks a
		// rare character; any other value picks the stage's Mutou, and 3 also marks it rare.
		int decideNum = UnityEngine.Random.Range (0, 20);
		switch(decideNum)
		{
		case 0:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/bani/bani");
			break;

		case 1:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/emuji/emuji");
			break;

		case 2:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/emuji_machine/emuji");
			break;

		default:
			mutou_prefab = Resources.Load<GameObject> ("Images/Mutou/stage" + stageNum + "/mutou");
			PlayerPrefs.SetInt(Const.MUTOU_APPEAR_COUNT, PlayerPrefs.GetInt(Const.MUTOU_APPEAR_COUNT) + 1);
			break;
		}
		GameObject mutou = (GameObject)Instantiate (mutou_prefab, new Vector3 (x, y, y), Quaternion.identity);

		//レア無頭さん
		if(decideNum == 3)
		{
			mutou.GetComponent<Mutou>().isRare = true;
		}
		mutouList.Add (mutou);
	}

	/// <summary>
	/// 無頭さんリスト削除 種類ごとに回収数を数える
	/// </summary>
	public void removeMutou(GameObject obj)
	{
		mutouList.Remove (obj);

		Mutou mutou = obj.GetComponent<Mutou>();
		// The key chosen by isRare is replaced for the three rare characters, so they never count
		// toward isClearStage. A MUTOU pattern with isRare true goes to RARE_MUTOU_COUNT.
		string countKey = mutou.isRare ? Const.RARE_MUTOU_COUNT : Const.NORMAL_MUTOU_COUNT;
		switch(mutou.pattern)
		{
		case Const.MUTOU_PATTERN.BANI:
			countKey = Const.BANI_COUNT;
			break;

		case Const.MUTOU_PATTERN.EMUJI:
			countKey = Const.EMUJI_COUNT;
			break;

		case Const.MUTOU_PATTERN.EMUJI_MACHINE:
			countKey = Const.MACHINE_EMUJI_COUNT;
			break;
		}
		PlayerPrefs.SetInt(countKey, PlayerPrefs.GetInt(countKey) + 1);
	}

	/// <summary>
	/// 回収した無頭さん（レア含む）がステージの上限数に達したかどうか
	/// </summary>
	public bool isClearStage()
	{
		// Rare characters are left out: with a limit of 10, 8 normal plus 2 rare gives 10 >= 10,
		// so the stage is cleared.
		return PlayerPrefs.GetInt(Const.NORMAL_MUTOU_COUNT) + PlayerPrefs.GetInt(Const.RARE_MUTOU_COUNT) >= Const.MUTOU_LIMIT[stageNum];
	}

	/// <summary>
	/// ステージクリア
	/// </summary>
	public void setClearStage()
	{
		PlayerPrefs.SetInt(Const.IS_CLEAR_STAGE, 1);
		// A per-stage flag, for example "isStage3Clear".
		PlayerPrefs.SetInt("isStage" + stageNum + "Clear", 1);

		//クリア画像表示
		var stageClear = GameObject.Find ("StageClear");
		var spriteRenderer = stageClear.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Main/StageClear");

		//タップ判定用に2DコライダーのBoxCollider2Dを追加 StageClear.OnMouseDownへ
		BoxCollider2D boxCollider = stageClear.AddComponent<BoxCollider2D>();
		// The box is 12 by 16 and centred on the object. It is added only here, so StageClear
		// takes taps only after the clear.
		boxCollider.size = new Vector2 (12.0f, 16.0f);
		boxCollider.center = new Vector2(0.0f,0.0f);
	}

	/// <summary>
	/// レベルアップ演出中かどうか
	/// </summary>
	public bool isLevelUpState()
	{
		return this.isLevelUp;
	}

	/// <summary>
	/// カ演出状態設定
	/// </summary>
	public void setLevelUpState(bool isSet)
	{
		var image = GameObject.Find ("bgImage");
		var backgroundRenderer = image.GetComponent<SpriteRenderer>();

		var levelImage = GameObject.Find ("levelup");
		var levelupRenderer = levelImage.GetComponent<SpriteRenderer>();

		var bikkuri = GameObject.Find ("bikkuri");
		var bikkuriRenderer = bikkuri.GetComponent<SpriteRenderer>();

		var character = GameObject.Find ("ca");
		var animation = character.GetComponent<Animator>();

		int level = PlayerPrefs.GetInt(Const.LEVEL);

		//レベルアップ状態
		if(isSet)
		{
			this.isLevelUp = true;
			// The colour before dimming is kept so that leaving can restore it.
			this.defaultColor = backgroundRenderer.color;
			backgroundRenderer.color = Color.gray;
			levelupRenderer.sprite = Resources.Load<Sprite> ("Images/Main/levelup");

			//変身するレベルの場合
			if(Common.isCaChangeLevel(level))
			{
				// Blocks the tap that ends the level-up until setChangeComplete sets this again.
				this.isChangeComplete = false;

				//変身パターン決定 スタイル名はパターン名と同じ
				Const.CA_PATTERN pattern = Common.decideChangePattern();
				PlayerPrefs.SetString(Const.NOW_CA_STYLE, pattern.ToString());
				PlayerPrefs.SetString(Const.NOW_CA, Common.getCaFolderNumber(level));

				//びっくりまーく
				if(pattern == Const.CA_PATTERN.NORMAL)
				{
					bikkuriRenderer.sprite = Resources.Load<Sprite> ("Images/Main/normalEx");
				}
				else
				{
					// A rare pattern gets no exclamation sprite; the character's changeRarePattern
					// is called instead.
					character.GetComponent<PlayerCharacter>().changeRarePattern();
				}

				animation.Play ("ca_levelup");
				audioChange.Play();
			}
			//変身無しの場合
			else
			{
				//SE再生
				audioLevelup.Play();
			}
		}
		//通常状態
		else
		{
			backgroundRenderer.color = this.defaultColor;
			levelupRenderer.sprite = null;
			bikkuriRenderer.sprite = null;

			SpriteRenderer render = character.GetComponent<SpriteRenderer>();
			render.sortingOrder = -1;

			//今の形態と衣装のアニメーション
			animation.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(Resources.Load(Const.DIRECTORY_RESOURCE_CA + Common.getCaFolderforLevelup(level, PlayerPrefs.GetString(Const.NOW_CA_COSTUME)) + "/" + Const.FILE_RESOURCE_CA_ANIM));
			animation.Play (Const.STATE_CA_WAIT);

			this.isLevelUp = false;

			//レベルアップ中に達していたクリア
			if(isClearStage())
			{
				setClearStage();
			}
		}
	}

	/// <summary>
	/// 変身演出終了
	/// </summary>
	public void setChangeComplete()
	{
		this.isChangeComplete = true;
	}
}
