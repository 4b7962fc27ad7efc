/*
 * A character sprite drifts in random eight-way steps while idle and, after move() hands it a
 * target object, homes in on that target, attacks it and later absorbs it. Update does nothing
 * until the Tutorial component's isCaMoveOK() returns true, and move() is ignored under the same
 * check. Battery, exp and level are shared with the gauge display through the PlayerPrefs keys
 * TutorialBattery, TutorialExp and TutorialLevel. The public start and end methods switch the
 * Animator flags isAttack and isAbsorb, and the end methods also update battery, exp and level.
 */
using UnityEngine;

public class TutorialCa : MonoBehaviour {

	// 　動き
	private bool isMove;
	/// <summary>
	/// Counts the frames of the current wander step. The step stops once this passes 50, which is
	/// after 51 frames.
	/// </summary>
	private int moveCount;
	/// <summary>
	/// Per-frame offset chosen when a wander step starts; y is also added to z.
	/// </summary>
	private float x;
	private float y;

	// ムトウ攻撃を開始したがどうか
	public bool isMutouAttack;

	// バトルポイント
	private Vector2 dest;

	// ムトウオブジェクト
	private GameObject mutouObj;

	// 経験値
	private int exp;

	// Bバッテリー（エネルギー）
	private int battery;

	// Tutorial.cs
	private Tutorial tutorial;

	// レベル
	private int level = 1;

	// サウンド
	private AudioSource audioAttack1;
	private AudioClip audioAttackClip1;

	private AudioSource audioAbsorb;
	private AudioClip audioAbsorbClip;

	private AudioSource audioChange;
	private AudioClip audioChangeClip;

	// Use this for initialization
	void Start () {

		exp = 0;
		level = 1;
		battery = Tutorial.BATTERY_MAX;

		// Tutorial.cs
		GameObject tutorialObj = GameObject.Find("Tutorial");
		// The object named "Tutorial" is looked up by name. If it is absent, GetComponent is
		// called on null and Start throws.
		tutorial = tutorialObj.GetComponent<Tutorial>();

		// Spriteを変更
		SpriteRenderer caSpriteRenderer = GetComponent<SpriteRenderer>();
		caSpriteRenderer.sprite = Resources.Load<Sprite>("Images/Ca/" + 1 + "/" + "ca_wait1");
		
		// Animation変更
		Animator caAnimator = GetComponent<Animator>();
		
		caAnimator.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(Resources.Load("Images/Ca/" + 1 + "/" + "ca"));

		// サウンド読み込み
		audioAttackClip1 = Resources.Load<AudioClip>("Sounds/SE/Ca_se1");
		audioAttack1 = this.gameObject.AddComponent<AudioSource>();
		audioAttack1.clip =audioAttackClip1;
		audioAttack1.volume = 1.0f;

		audioAbsorbClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se4");
		audioAbsorb = this.gameObject.AddComponent<AudioSource>();
		audioAbsorb.clip =audioAbsorbClip;
		audioAbsorb.volume = 1.0f;
		
		audioChangeClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se6");
		audioChange = this.gameObject.AddComponent<AudioSource>();
		audioChange.clip =audioChangeClip;
		audioChange.loop = true;
		audioChange.volume = 1.0f;

	}
	
	// Update is called once per frame
	void Update () {

		if(!tutorial.isCaMoveOK()){
			return;
		}

		// Battery is reread every frame, so values written by endAttackAnimation or the gauge
		// decide the speed.
		battery = PlayerPrefs.GetInt("TutorialBattery");
		int caWaitFrameCount = 150;
		int caMoveFrameCount = 1;
		float speed = 0.2f;
		float batterySpeed = 1.0f;

		// An empty battery slows wandering from 0.2 to 0.05 and caps the approach at 0.1 per axis
		// instead of 1.0.
		if(battery <= 0){
			speed = 0.05f;
			batterySpeed = 0.1f;
		}

		if(!isMutouAttack){

			// フレーム回数を見て、ふわふわ動かす
			if(Time.frameCount % caWaitFrameCount == 0){
				isMove = true;
				moveCount = 0;
				// The upper bound is exclusive, so this gives 0 to 7, one per compass direction;
				// for example, 3 moves right and down.
				int num = Random.Range(0, 8);

				switch(num){
				case 0:
					x = 0;
					y = speed; 
					break;
				case 1:
					x = speed;
					y = speed; 
					break;
				case 2:
					x = speed;
					y = 0; 
					break;
				case 3:
					x = speed;
					y = -speed; 
					break;
				case 4:
					x = 0;
					y = -speed; 
					break;
				case 5:
					x = -speed;
					y = -speed; 
					break;
				case 6:
					x = -speed;
					y = 0; 
					break;
				case 7:
					x = -speed;
					y = speed; 
					break;
				}
			}

			// caMoveFrameCount is 1, so the modulo test always passes and the step runs every
			// frame while isMove is set.
			if(Time.frameCount % caMoveFrameCount == 0 && isMove){

				moveCount++;

				Vector3 v = this.transform.position;
				v.x += x;
				v.y += y;
				v.z += y;

				// Clamps x to [-4.5, 4.5] and y to [-3, 4]; when y is clamped, z is set to the
				// same bound.
				if(v.x < -4.5f){
					v.x = -4.5f;
				}

				if(v.x > 4.5f){
					v.x = 4.5f;
				}

				if(v.y < -3f){
					v.y = -3f;
					v.z = -3f;
				}

				if(v.y > 4f){
					v.y = 4f;
					v.z = 4f;
				}

				this.transform.position = v;

				// 50フレーム経過で止める
				if(moveCount > 50){
					isMove = false;
				}
			}
		}
		else{

			if(Time.frameCount % caMoveFrameCount == 0){

				Vector3 v = this.transform.position;

				// The offset to dest is clamped to ±batterySpeed and then subtracted, so each axis
				// closes by at most that much per frame. For example, 2.5 away at speed 1.0 gives
				// steps of 1, 1 and 0.5, then 0.
				float mx = v.x - dest.x;
				float my = v.y - dest.y;

				if(mx > batterySpeed){
					mx = batterySpeed;
				}
				else if(mx < -batterySpeed){
					mx = -batterySpeed;
				} 

				if(my > batterySpeed){
					my = batterySpeed;
				}
				else if(my < -batterySpeed){
					my = -batterySpeed;
				}

				this.transform.position = new Vector3(v.x - mx, v.y - my, v.z - my);

				if(mx == 0.0f && my == 0.0f){

					// On arrival, a target that already has isDamage set gets absorbed, once per
					// stay because of the isAbsorb guard. Otherwise it is attacked, marked as
					// damaged and released, so a later move() onto it leads to absorption.
					Animator mutouAnimator = mutouObj.GetComponent<Animator>();
					// The absorb is started once for the stay.
					if(mutouAnimator.GetBool("isDamage")){
						if(!GetComponent<Animator>().GetBool("isAbsorb")){
							startAbsorbAnimation();
						}
					}
					else{

						isMutouAttack = false;
						startAttackAnimation();

						Mutou mutou = mutouObj.GetComponent<Mutou>();
						// Emuji targets also spawn a dummy at the target's position, with z set
						// equal to y.
						if(mutou.pattern == Const.MUTOU_PATTERN.EMUJI){

							GameObject emuji = Resources.Load<GameObject>("Images/RareCharactor/emuji/emujiDummy");
							Instantiate(emuji, new Vector3(mutouObj.transform.position.x, mutouObj.transform.position.y, mutouObj.transform.position.y), Quaternion.identity);
						}
						else if(mutou.pattern == Const.MUTOU_PATTERN.EMUJI_MACHINE){

							GameObject emuji = Resources.Load<GameObject>("Images/RareCharactor/emuji_machine/emujiDummy");
							Instantiate(emuji, new Vector3(mutouObj.transform.position.x, mutouObj.transform.position.y, mutouObj.transform.position.y), Quaternion.identity);
						}


						mutouAnimator.SetBool("isDamage",true);
					}
				}
			}

		}

	}
	public void startAttackAnimation(){
		Animator caAnimator = GetComponent<Animator>();
		caAnimator.SetBool("isAttack", true);
		audioAttack1.Play();
	}
	
	
	public void startAbsorbAnimation(){
		Animator caAnimator = GetComponent<Animator>();
		caAnimator.SetBool("isAbsorb", true);
		audioAbsorb.Play();
	}
	
	/// <summary>
	/// Destroys the target only if it is marked damaged. The pattern is read first because the
	/// target's components are needed before Destroy.
	/// </summary>
	public void endAbsorbAnimation(){
		Animator caAnimator = GetComponent<Animator>();
		caAnimator.SetBool("isAbsorb", false);


		// とり込みモーションが終わったタイミングでムトウ削除
		Mutou mutou = mutouObj.GetComponent<Mutou>();
		Const.MUTOU_PATTERN pattern = mutou.pattern;

		Animator mutouAnimator = mutouObj.GetComponent<Animator>();
		if(mutouAnimator.GetBool("isDamage")){

			GameObject tutorialObj = GameObject.Find("Tutorial");
			Tutorial tutorial = tutorialObj.GetComponent<Tutorial>();
			tutorial.removeMutou(mutouObj);
			
			Destroy(mutouObj);
			// Only plain MUTOU robots give exp.
			if(pattern == Const.MUTOU_PATTERN.MUTOU){
				exp += Tutorial.NORMAL_LEVEL_UP_EXP;
				PlayerPrefs.SetInt("TutorialExp", exp);

				// The threshold is indexed by the current level. Reaching it resets exp to 0, so
				// any excess is lost: with exp at 8, a gain of 3 and a threshold of 10, exp ends
				// at 0, not 1. It also raises the level, refills the battery and recentres the
				// character.
				if(exp >= Const.LEVEL_UP_EXP[level]){

					exp = 0;
					PlayerPrefs.SetInt("TutorialExp", exp);

					level ++;
					PlayerPrefs.SetInt("TutorialLevel", level);

					battery = Tutorial.BATTERY_MAX;
					PlayerPrefs.SetInt ("TutorialBattery", battery);

					tutorial.setLevelUpState(true);
					this.transform.position = new Vector2(0.0f, 0.0f);
				}
			}
			
			isMutouAttack = false;
		}
		
	}
	
	public void endAttackAnimation(){
		Animator caAnimator = GetComponent<Animator>();
		caAnimator.SetBool("isAttack", false);

		// Battery is clamped at 0, and the write lets Update and the gauge see the drain.
		battery--;
		if(battery < 0){
			battery = 0;
		}
		PlayerPrefs.SetInt ("TutorialBattery", battery);
	}
	
	public void endLevelUpAnimation(){

		tutorial.setChangeComplete();
	}

	/// <summary>
	/// Only one target is chased at a time. dest is captured here, so if the target moves later it
	/// is not followed.
	/// </summary>
	public void move(GameObject mutou){

		if(!tutorial.isCaMoveOK()){
			return;
		}

		if(!isMutouAttack){
			isMove = false;
			isMutouAttack = true;
			dest = mutou.transform.position;
			mutouObj = mutou;
		}
	}
}
