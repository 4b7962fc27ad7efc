/*
 * Runs a scripted tutorial as a state machine driven by taps and timers. commentTouch advances
 * stepNum by one on each call and either swaps the comment text or hides the box and arms one of
 * the stepNTime timers with the current sumTime. Update fires each armed timer once after its
 * delay, then zeroes it. A fired timer spawns a character through mutouAdd or shows the next text,
 * and some arm the next timer. removeMutou, setLevelUpState and setChangeComplete also arm timers.
 * isMove gates CheckTouch, which forwards taps to the touched object through SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// チュートリアル用クラス
/// </summary>
public class Tutorial : MonoBehaviour {

	public static int NORMAL_LEVEL_UP_EXP = 8;
	public static int BATTERY_MAX = 20;

	//アタック開始フラグ
	private bool isMove = false;
	//カラー値
	private Color defaultColor = new Color();
	//無頭さんPrefab
	private GameObject mutou_prefab;
	//カ衣装切り替えフラグ
	private bool isChangeCa = false;
	/// <summary>
	/// Counts Moved events skipped since the last one forwarded; CheckTouch lets every sixth Moved
	/// event through.
	/// </summary>
	protected int touchMovedCount = 0;

	//SE
	private AudioSource audioLevelup;
	private AudioClip audioLevelupClip;
	private AudioSource audioChange;
	private AudioClip audioChangeClip;

	//テキスト背景
	private GameObject frameObj;
	//テキストPrefab
	private GameObject commentObj;
	//テキスト
	private UILabel comment;

	//開始からの経過時間
	private float sumTime = 0;
	//コメントステップ時間
	private float step1Time = 0;
	/// <summary>
	/// Like step1Time, each stepNTime holds the sumTime at which its stage was armed; zero means
	/// idle, and Update clears it after firing once.
	/// </summary>
	private float step2Time = 0;
	private float step3Time = 0;
	private float step4Time = 0;
	private float step5Time = 0;
	private float step6Time = 0;
	private float step7Time = 0;
	private float step8Time = 0;
	private float step9Time = 0;
	private float step10Time = 0;
	private float step11Time = 0;
	private float step12Time = 0;
	private float step13Time = 0;
	private float step14Time = 0;
	//コメントステップ数
	private int stepNum = 0;
	//出現無頭さん数
	private int mutouCount = 0;
	//無頭さんリスト
	private ArrayList mutouList = new ArrayList();
	//初回起動時フラグ
	private bool isFirst = true;
	//無頭出現インターバル
	private float mutouInterval = 2.0f;

	/// <summary>
	/// 初回起動
	/// </summary>
	void Awake() 
	{
		//TV番組から起動したかどうかのフラグは初期化
		PlayerPrefs.SetString("TV_TITLE", string.Empty);

		//UIを追加
		Application.LoadLevelAdditive("TutorialGauge");
		Application.LoadLevelAdditive("Footer");

		//BGM追加
		AudioSource audio = this.gameObject.AddComponent<AudioSource>();
		var bgmClip = Resources.Load<AudioClip>("Sounds/BGM/Ca_bgm1_1");
		audio.clip = bgmClip;
		audio.volume = 0.5f;
		audio.Play();
		audio.loop = true;

		//コメント背景Prefab読み込み 非表示にしとく
		frameObj = GameObject.Find("frame");
		// GameObject.Find only returns active objects, so frame and comment are found and cached
		// before being hidden, and later code shows them through these references.
		frameObj.SetActive(false);

		//コメントPrefab読み込み 非表示にしとく
		commentObj = GameObject.Find("comment");
		// This label is the single text target that Update and commentTouch overwrite at every
		// stage.
		comment = commentObj.GetComponent<UILabel>();
		commentObj.SetActive(false);
	}

	/// <summary>
	/// 初期処理
	/// </summary>
	void Start() 
	{
		// スリープしないように
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//レベルアップ用SE読み込み
		audioLevelupClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se5");
		audioLevelup = this.gameObject.AddComponent<AudioSource>();
		audioLevelup.volume = 1.0f;
		audioLevelup.clip = audioLevelupClip;

		//変身用SE読み込み
		audioChangeClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se6");
		audioChange = this.gameObject.AddComponent<AudioSource>();
		// Looped so the change SE keeps playing through the change sequence until
		// setChangeComplete stops it.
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

		//最低限の再生時間
		if(this.sumTime>1 &&
		isFirst==true)
		{
			//コメントを表示
			frameObj.SetActive(true);
			// The first box appears once, one second after start, with whatever text the label
			// already holds; isFirst prevents a repeat.
			commentObj.SetActive(true);

			//初回起動フラグを消しとく
			this.isFirst = false;
		}

		//始めの1回目
		if(step1Time!=0 &&
		this.sumTime-step1Time>1)
		{
			// step1Time is armed by the first commentTouch call; one second later the first mutou
			// appears and step2Time is armed to show the explanation a second after that.
			mutouAdd(Const.MUTOU_PATTERN.MUTOU);
			//一度だけ実行なのでとりあえず時間をリセットしとく
			this.step1Time = 0;
			this.step2Time = this.sumTime;
		}

		//2回目
		if(step2Time!=0 &&
		this.sumTime-step2Time>1)
		{
			//コメントを表示
			comment.text = "おやおや？何か出て来ましたよ？\nこれは無頭さんと言って、工場等での作業を目的に作られた安価の作業補佐ドロイドです。\n友人のエムジが勤める工場から故障した無頭さんが大量に逃げ出したそうで、ウチが回収を頼まれました。\n一回タップすると攻撃、もう一度タップで回収出来ます。\n実際にやってみて下さい。";
			// Each text stage shows the box again after the hiding tap in commentTouch turned it
			// off.
			frameObj.SetActive(true);
			commentObj.SetActive(true);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			this.step2Time = 0;
		}

		//最初の無頭さん回収後のコメント
		if(step3Time!=0 &&
		this.sumTime-step3Time>1)
		{
			//コメントを表示
			comment.text = "素晴らしい！\n画面上部のゲージを見て見て下さい。電池が減っているのと、経験値が増えているのがわかるかと思います。\nこれらの増減数はプレイしているステージ番号と同じになってます。（今はチュートリアルなのでぶっちゃけ適当です）\n";
			// Reached after removeMutou arms step3Time while stepNum is 3.
			frameObj.SetActive(true);
			commentObj.SetActive(true);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			this.step3Time = 0;
		}
		//もう少し出す

		//無頭さん追加出現
		if(step4Time!=0 &&
		this.sumTime-step4Time>mutouInterval)
		{
			// The delay is measured from the fixed step4Time and grows by two on each spawn, so
			// spawns come about 2, 4 and 6 seconds after arming; the third resets the counter and
			// interval for step6.
			this.mutouInterval += 2.0f;
			mutouCount++;
			mutouAdd(Const.MUTOU_PATTERN.MUTOU);
			if(mutouCount >= 3)
			{
				//一度だけ実行なのでとりあえず時間をリセットしとく
				this.step4Time = 0;
				this.mutouCount = 0;
				this.mutouInterval = 2.0f;
			}
		}

		//レベルアップ演出
		if(step5Time!=0 &&
		this.sumTime-step5Time>1)
		{
			//コメントを表示
			comment.text = "おぉ！レベルが上がりましたね！\nレベルが上がると電池量が回復します。\nこの勢いでもうチョット無頭さんを回収しましょう。\n";
			// step5Time is armed only by setLevelUpState(true) while isChangeCa is still false.
			frameObj.SetActive(true);
			commentObj.SetActive(true);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			this.step5Time = 0;
		}

		//無頭さん追加出現
		if(step6Time!=0 &&
		this.sumTime-step6Time>mutouInterval)
		{
			// Starting from the values reset by step4, spawns come about 2, 4, 6 and 8 seconds
			// after arming; after the fourth, the count stays at 4 and the interval at 10, as
			// nothing here resets them.
			this.mutouInterval += 2.0f;
			mutouCount++;
			mutouAdd(Const.MUTOU_PATTERN.MUTOU);
			if(mutouCount >= 4)
			{
				//一度だけ実行なのでとりあえず時間をリセットしとく
				this.step6Time = 0;
			}
		}

		//ここから再利用の下り
		if(step7Time!=0 &&
		this.sumTime-step7Time>1)
		{
			//コメントを表示
			comment.text = "はい！という訳で再利用してみちゃいました☆\n変☆態！！\nあ、変態ってあれです。性的な方ではなくて昆虫的な方です。\n折角無頭さんを回収した事だし、パーツを再利用してウチの新たなコスプレ形態を制作してみました。";
			// step7Time is armed by setChangeComplete when the change sequence ends.
			frameObj.SetActive(true);
			commentObj.SetActive(true);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			this.step7Time = 0;
		}

		//エムジ（蟻型）出現
		if(step8Time!=0 &&
		this.sumTime-step8Time>1)
		{
			// Input is blocked while the first rare character appears and stays off until
			// commentTouch reaches stepNum 15.
			this.isMove = false;
			mutouAdd(Const.MUTOU_PATTERN.EMUJI_MACHINE);
			
			//一度だけ実行なのでとりあえず時間をリセットしとく
			step8Time = 0;
			step9Time = this.sumTime;
		}

		//エムジ（変態過多
		if(step9Time!=0 &&
		this.sumTime-step9Time>1)
		{
			//コメントを表示
			comment.text = "友人のエムジです。彼の勤め先の工場から故障無頭さんが逃げ出しました。\nエムジにもウチと同じく複数の姿があり、これは基本の蟻型です。\n工場勤務時はほぼこの姿ですねー。";
			frameObj.SetActive(true);
			commentObj.SetActive(true);
			
			//一度だけ実行なのでとりあえず時間をリセットしとく
			step9Time = 0;
		}

		//エムジ人間状態
		if(step10Time!=0 &&
		this.sumTime-step10Time>1)
		{
			// step10 through step13 repeat the spawn-then-explain pair: each spawn arms a text
			// timer that fires one second later.
			mutouAdd(Const.MUTOU_PATTERN.EMUJI);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			step10Time = 0;
			step11Time = this.sumTime;
		}

		if(step11Time!=0 &&
		this.sumTime-step11Time>1)
		{
			//コメントを表示
			comment.text = "そして人型ドロイドのエムジです。是非性的な意味で変態したい・・・。いや、されたい・・・。\n休日の外出時等、蟻型だと不具合が出る場合にこの姿になってます。\nちなみにウチみたいに変態（性的な意味で無い方）する訳では無く、体を乗り換えてます。";
			frameObj.SetActive(true);
			commentObj.SetActive(true);
			
			//一度だけ実行なのでとりあえず時間をリセットしとく
			step11Time = 0;
		}

		//バニ
		if(step12Time!=0 &&
		this.sumTime-step12Time>1)
		{
			mutouAdd(Const.MUTOU_PATTERN.BANI);

			//一度だけ実行なのでとりあえず時間をリセットしとく
			step12Time = 0;
			step13Time = this.sumTime;
		}
		
		//バニ様（誰コイツ
		if(step13Time!=0 &&
		this.sumTime-step13Time>1)
		{
			//コメントを表示
			comment.text = "バニ様です。誰やお前！？って感じですがウチとエムジの共通の友人です。\n特に今回の事件には関わっていません。たぶんフラっと遊びに来ただけだと思います。\n何者なのか等の説明は割愛させて頂きます。気になる方はググって下さい！";
			frameObj.SetActive(true);
			commentObj.SetActive(true);
			
			//一度だけ実行なのでとりあえず時間をリセットしとく
			step13Time = 0;
		}

		//チュートリアル完了
		if(step14Time!=0 &&
		this.sumTime-step14Time>1)
		{
			//コメントを表示
			comment.text = "以上でチュートリアルは終了です！お疲れ様でした！！\n後は実際にゲームをプレイしてなじんでみて下さい。\n衣装や形態、ステージも複数用意しております！フルコンプ目指して頑張ってみてくださいね♪";
			// step14Time is armed by removeMutou once mutouList is empty at stepNum 16.
			frameObj.SetActive(true);
			commentObj.SetActive(true);
			
			//一度だけ実行なのでとりあえず時間をリセットしとく
			step14Time = 0;
		}

		// Polled every frame whatever the stage; isMove inside decides whether a touch has any
		// effect.
		CheckTouch();
	}

	/// <summary>
	/// 入力チェック
	/// </summary>
	protected virtual void CheckTouch()
	{
		if (Input.touchCount > 0)
		{
			// Only the first touch is examined; other fingers are ignored.
			var touch = Input.GetTouch(0);

			if (isMove) 
			{
				// Ended, Stationary and Canceled phases do nothing.
				if( touch.phase == TouchPhase.Began ||
				touch.phase == TouchPhase.Moved )
				{	
					// Looked up on every accepted touch, so an active object named ca with a
					// TutorialCa component must exist whenever isMove is true.
					var caObj = GameObject.Find("ca");
					TutorialCa ca = caObj.GetComponent<TutorialCa>();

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
						// With the counter starting at 0, five Moved events are swallowed and the
						// sixth passes and resets it; Began events always pass without touching
						// the counter.
						if(this.touchMovedCount < 5)
						{
							this.touchMovedCount++;
							return;
						}
						this.touchMovedCount = 0;
					}

					if (collider)
					{
						// OverlapPoint only confirms that something is under the point. The
						// receiver is the first hit of a ray cast downward from that point, and by
						// default SendMessage logs an error if nothing there handles OnTapDown.
						var hit = Physics2D.Raycast(point, -Vector2.up);
						hit.transform.gameObject.SendMessage("OnTapDown");
					}
				}
			}
		}
	}

	/// <summary>
	/// タッチ時の操作可能かどうか
	/// </summary>
	public bool isCaMoveOK()
	{
		// Returns the same flag that gates CheckTouch.
		return this.isMove;
	}
	
	/// <summary>
	/// カ演出状態設定
	/// </summary>
	public void setLevelUpState(bool isSet)
	{
		// bgImage, levelup and ca are found by name on every call, so they must be active when it
		// runs.
		var image = GameObject.Find ("bgImage");
		var backgroundRenderer = image.GetComponent<SpriteRenderer>();

		var levelImage = GameObject.Find ("levelup");
		var levelupRenderer = levelImage.GetComponent<SpriteRenderer>();

		var character = GameObject.Find ("ca");
		var animation = character.GetComponent<Animator>();

		//レベルアップ状態
		if(isSet)
		{
			this.isMove = false;
			// A later false call restores the colour saved by the most recent true call.
			this.defaultColor = backgroundRenderer.color;
			backgroundRenderer.color = Color.gray;
			levelupRenderer.sprite = Resources.Load<Sprite> ("Images/Main/levelup");

			//カ衣装変更ありの場合
			if(this.isChangeCa)
			{
				//びっくりまーく
				var bikkuri = GameObject.Find ("bikkuri");
				var bikkuriRenderer = bikkuri.GetComponent<SpriteRenderer>();
				bikkuriRenderer.sprite = Resources.Load<Sprite> ("Images/Main/normalEx");

				// Once isChangeCa is set, a level-up plays ca_levelup and the looping change SE;
				// setChangeComplete later stops the SE and arms step7Time.
				animation.Play ("ca_levelup");
				audioChange.Play();
			}
			//カ衣装変更無しの場合
			else
			{
				//SE再生
				audioLevelup.Play();

				// While isChangeCa is false, only the SE plays and the level-up text is scheduled
				// one second later.
				step5Time = this.sumTime;
			}
		}
		//通常状態
		else
		{
			backgroundRenderer.color = this.defaultColor;
			levelupRenderer.sprite = null;

			// Leaving the level-up state turns input back on.
			this.isMove = true;

			var bikkuri = GameObject.Find ("bikkuri");
			var bikkuriRenderer = bikkuri.GetComponent<SpriteRenderer>();
			bikkuriRenderer.sprite = null;

			SpriteRenderer render = character.GetComponent<SpriteRenderer>();
			render.sortingOrder = -1;

			// Trace: the first false call loads Images/Ca/1/ca, and because isChangeCa is set at
			// the end of it, every later false call loads Images/Ca/2/ca.
			int set = 1;

			//2回目以降の変身の場合
			if(isChangeCa)
			{
				set = 2;
			}

			// Instantiate makes a clone of the loaded controller asset, and the Animator is given
			// that clone.
			animation.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(Resources.Load("Images/Ca/" + set + "/ca"));
			animation.Play ("ca_wait");

			//初めての変身は終わり
			this.isChangeCa = true;
		}
	}

	/// <summary>
	/// コメント背景タップ時
	/// </summary>
	public void commentTouch()
	{
		//最初のコメント後のバニ様タップ時の挙動
		switch(this.stepNum)
		{
		// stepNum is advanced only in this method; each case either changes the text while the box
		// stays visible or hides the box and hands off to a timer, an event or a scene load.
		case 0:
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			// Closing the opening comment arms step1Time, which spawns the first mutou.
			this.step1Time = this.sumTime;
			this.stepNum++;
			break;

		case 1:
			this.comment.text = "一回タップすると攻撃、もう一度タップで回収出来ます。\n実際にやってみて下さい。";
			this.stepNum++;
			break;

		//最初の無頭さんを回収後のタップ時の挙動
		case 2:
			//コメントを非表示
			this.commentObj.SetActive(false);
			// From here taps reach the mutou; while stepNum is 3, a removeMutou call arms
			// step3Time.
			this.frameObj.SetActive(false);
			//操作可能にしとく
			this.isMove = true;
			this.stepNum++;
			break;

		case 3:
			this.comment.text = "それではもう少し無頭さんを回収してみて下さい！\n";
			this.stepNum++;
			break;

		case 4:
			//コメントを非表示
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			// Arms the run of three timed spawns that Update drives through step4Time.
			this.step4Time = this.sumTime;
			this.stepNum++;
			break;

		case 5:
			this.comment.text = "あ、ちなみにエムジから回収した無頭さんは好きにして良いと聞いています。修理するより新規購入の方が安いとか何とか。\n捨てるのも勿体ないですし、無頭さんのパーツを何かに利用したいですよね・・・。";
			this.stepNum++;
			break;
		
		//リバイブコメント
		case 6:
			//コメントを非表示
			this.commentObj.SetActive(false);
			// setLevelUpState(false) turns input back on and sets isChangeCa, so a later level-up
			// takes the change branch; step6Time then drives four more spawns.
			this.frameObj.SetActive(false);
			
			//カ衣装チェンジ演出開始
			this.setLevelUpState(false);
			//ここで無頭さん追加出現のタイマーをセットする
			this.step6Time = this.sumTime;
			this.stepNum++;
			break;
			

		//変態直前コメント
		case 7:
			this.comment.text = "なお今はチュートリアルなのでこんなに早く変態しましたが、ゲーム本編ではもう少しのんびり変態します。\n序盤はレベル5毎、中盤以降は10毎に変態しちゃいます！\n無頭さん一杯回収すればレア形態への変態も可能になるかも！？全形態コンプリート目指して下さいね！";
			this.stepNum++;
			break;

		case 8:
			this.comment.text = "それでは最後にゲーム内に登場するレアキャラクターの説明をさせて頂きます。\n";
			this.stepNum++;
			break;

		case 9:
			//コメントを非表示
			this.commentObj.SetActive(false);
			// Ends the change state; step8Time then blocks input and brings in the first rare
			// character.
			this.frameObj.SetActive(false);
			
			//カ衣装チェンジ演出開始
			this.setLevelUpState(false);
			//ここでレアキャラ出現のタイマーをセットする
			this.step8Time = this.sumTime;
			this.stepNum++;
			break;

		case 10:
			//コメントを非表示
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			//ここでレアキャラ出現のタイマーをセットする
			this.step10Time = this.sumTime;
			this.stepNum++;
			break;
			
		case 11:
			//コメントを非表示
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			//ここでレアキャラ出現のタイマーをセットする
			this.step12Time = this.sumTime;
			this.stepNum++;
			break;

		
		case 12:
			this.comment.text = "これらレアキャラクター達は無頭さんと異なり、攻撃しても経験値は増えません。というか倒せません。\nそもそも彼らに攻撃する理由がありません・・・。タップするとウチが吹っ飛んでいって挨拶します。高速で逃げられますが・・・。";
			this.stepNum++;
			break;
		
		case 13:
			this.comment.text = "ただアタックすると代わりにコインを置いていってくれます。\nこのコインはショップにてコスチュームやアイテムと交換する事が出来ます。\nウチの見た目は無頭さんを回収しての変態だけでなく、衣装によっても変わります。下のメニューからショップに行けますので、後で覗いて見て下さい♪";
			this.stepNum++;
			break;
		
		case 14:
			this.comment.text = "所持しているコインの枚数はショップ画面にて確認出来ますので、時々チェックしてみて下さいね♪\nそれでは無頭さんの時と同じようにエムジ達をタップしてみて下さい。\nウチが高速で挨拶に行きます。";
			this.stepNum++;
			break;

		case 15:
			//コメントを非表示
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			// Input is turned back on so the rare characters can be tapped, and stepNum becomes
			// 16, the value removeMutou checks for.
			this.isMove = true;
			this.stepNum++;
			break;
		
		case 16:
			this.comment.text = "さぁ早速左下の「Stage」ボタンをタップしてゲームを開始だ！！";
			this.stepNum++;
			break;
		
		//メイン画面に戻る
		case 17:
			//コメントを非表示
			this.commentObj.SetActive(false);
			this.frameObj.SetActive(false);
			this.stepNum++;
			// stepNum becomes 18 before the scene change, and no case handles 18, so further calls
			// do nothing.
			Application.LoadLevel("Title");
			break;
		}
	}

	/// <summary>
	/// 無頭さん追加
	/// </summary>
	public void mutouAdd(Const.MUTOU_PATTERN pattern)
	{
		//ばらまく
		float x = UnityEngine.Random.Range (-5f, 5f);
		// Positions fall between -5 and 5 on x and between -3.5 and 4 on y; z copies y, so depth
		// follows height.
		float y = UnityEngine.Random.Range (-3.5f, 4f);
		
		// A pattern not listed here leaves mutou_prefab as the previous call loaded it.
		switch(pattern)
		{
		case Const.MUTOU_PATTERN.BANI:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/bani/bani");
			break;

		case Const.MUTOU_PATTERN.EMUJI:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/emuji/emuji");
			break;

		case Const.MUTOU_PATTERN.EMUJI_MACHINE:
			mutou_prefab = Resources.Load<GameObject> ("Images/RareCharactor/emuji_machine/emuji");
			break;

		case Const.MUTOU_PATTERN.MUTOU:
			mutou_prefab = Resources.Load<GameObject> ("Images/Mutou/stage1/mutou");
			break;
		}
		// Each instance is kept in mutouList so removeMutou can tell when none are left.
		mutouList.Add (Instantiate (mutou_prefab, new Vector3 (x, y, y), Quaternion.identity));
	}

	/// <summary>
	/// 無頭さんリスト削除
	/// </summary>
	public void removeMutou(GameObject obj)
	{
		// Objects are matched against the instances stored by mutouAdd; removing one that is not
		// in the list leaves the list unchanged.
		mutouList.Remove (obj);

		//無頭さん回収時はここで判定
		if(stepNum == 3)
		{
			// Each removal while stepNum is 3 arms step3Time again.
			step3Time = this.sumTime;
		}

		//レア回収後の判定
		if(stepNum == 16 && mutouList.Count <= 0)
		{
			//クリア画像表示
			dispClear();
			// Runs only when the list is empty at stepNum 16, which means every mutou and rare
			// character spawned earlier must have been removed.
			step14Time = this.sumTime;
		}
	}

	/// <summary>
	/// 変身演出終了
	/// </summary>
	public void setChangeComplete()
	{
		// Stops the looping change SE from the level-up branch and schedules the text about the
		// new form one second later.
		this.audioChange.Stop();
		this.step7Time = this.sumTime;
	}

	/// <summary>
	/// ゲームクリア演出
	/// </summary>
	private void dispClear()
	{
		//クリア画像表示
		var stageClear = GameObject.Find ("StageClear");
		var spriteRenderer = stageClear.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Main/StageClear");

		//タップ判定用に2DコライダーのBoxCollider2Dを追加
		var image = GameObject.Find ("bgImage");
		// The 12 by 16 box centred on bgImage gives a tap target over the background; each call
		// adds another collider.
		BoxCollider2D boxCollider = image.AddComponent<BoxCollider2D>();
		boxCollider.size = new Vector2 (12.0f, 16.0f);
		boxCollider.center = new Vector2(0.0f,0.0f);
	}

}
