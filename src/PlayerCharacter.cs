/*
 * Controls the player character on a stage. Start loads the saved stage, exp, level, battery and
 * costume, sets up the sprite and animator, and prepares one audio source per sound effect. Each
 * frame, Update either wanders in a random eight-way direction or, after move() has picked an
 * enemy, steps toward it; the first arrival attacks and marks the enemy damaged, and a later
 * arrival absorbs it. The end* methods settle the results: battery cost after an attack, and after
 * an absorb either exp and level-ups or coins. Progress is shared through PlayerPrefs, and Main
 * provides the level-up and stage-clear state.
 */
using UnityEngine;
using System;

 public class PlayerCharacter : MonoBehaviour
{
		/// <summary>
		/// True during a wander leg, which lasts 51 steps.
		/// </summary>
		private bool isMove = false;
		private int moveCount = 0;
		private float x = 0;
		private float y = 0;
		private int level = 1;
		/// <summary>
		/// Set by move() and cleared when an attack starts or an absorb finishes; while it is true,
		/// new targets are ignored and wandering stops.
		/// </summary>
		public bool isMutouAttack = false;
		/// <summary>
		/// The target's position is captured once in move(); it does not follow the enemy
		/// afterwards.
		/// </summary>
		private Vector2 dest;
		private GameObject mutouObj;
		private int stageNum;
		private int exp;
		private int battery;
		private Main main;
		private AudioSource audioAttack1;
		private AudioClip audioAttackClip1;
		private AudioSource audioAttack2;		
		private AudioClip audioAttackClip2;
		private AudioSource audioAttack3;
		private AudioClip audioAttackClip3;
		private AudioSource audioAbsorb;
		private AudioClip audioAbsorbClip;
		private AudioSource audioChange;
		private AudioClip audioChangeClip;

		/// <summary>
		/// Started in Awake with the store API and used only to mirror the coin count.
		/// </summary>
		private AppCCloud appCCloud;

		void Awake()
		{
			appCCloud = new AppCCloud()
				.SetMK_iOS(Const.APPC_IPHONE_MEDIA_KEY)
				.On(AppCCloud.API.STORE)
				.Start();
		}

		// Use this for initialization
		void Start ()
		{
				stageNum = PlayerPrefs.GetInt ("StageNumber");
				exp = PlayerPrefs.GetInt ("Exp");
				level = PlayerPrefs.GetInt("Level");
				// An unsaved level reads as 0; it becomes 1 because level indexes LEVEL_UP_EXP and
				// BATTERY_LIMIT.
				if (level == 0) {
					level = 1;
				}
				battery = PlayerPrefs.GetInt ("Battery");
				String nowCostume = PlayerPrefs.GetString(Const.NOW_CA_COSTUME);

				GameObject mainObj = GameObject.Find ("Main");
				main = mainObj.GetComponent<Main> ();
		
				SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Ca/" + Common.getCaFolder(nowCostume) + "/ca_wait1");

				Animator animator = GetComponent<Animator>();
				animator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/" + Common.getCaFolder(nowCostume) + "/ca")) as RuntimeAnimatorController;
		
				audioAttackClip1 = Resources.Load<AudioClip> ("Sounds/SE/Ca_se1");
				audioAttack1 = gameObject.AddComponent<AudioSource> ();
				audioAttack1.clip = audioAttackClip1;
				audioAttack1.volume = 1f;
				
				audioAttackClip2 = Resources.Load<AudioClip> ("Sounds/SE/Ca_se2");
				audioAttack2 = gameObject.AddComponent<AudioSource> ();
				audioAttack2.clip = audioAttackClip2;
				audioAttack2.volume = 1f;

				audioAttackClip3 = Resources.Load<AudioClip> ("Sounds/SE/Ca_se3");
				audioAttack3 = gameObject.AddComponent<AudioSource> ();
				audioAttack3.clip = audioAttackClip3;
				audioAttack3.volume = 1f;

				audioAbsorbClip = Resources.Load<AudioClip> ("Sounds/SE/Ca_se4");
				audioAbsorb = gameObject.AddComponent<AudioSource> ();
				audioAbsorb.clip = audioAbsorbClip;
				audioAbsorb.volume = 1f;

				audioChangeClip = Resources.Load<AudioClip>("Sounds/SE/Ca_se6");
				audioChange = gameObject.AddComponent<AudioSource> ();
				audioChange.clip = audioChangeClip;
				audioChange.loop = true;
				audioChange.volume = 1f;
		}
	
		// Update is called once per frame
		void Update ()
		{	

				// During level-up the character neither wanders nor approaches.
				if (main.isLevelUpState ()) {
					return;
				}
				
				// moveSpan is the number of frames between wander legs, unit is the distance per
				// step, and arrivalEpsilon is the largest approach step on each axis.
				int moveSpan = 150;
				int speed = 1;
				float unit = 0.2f;
				float arrivalEpsilon = 1.0f;

				// Re-read each frame so that values saved elsewhere, such as by
				// endAttackAnimation, take effect at once.
				battery = PlayerPrefs.GetInt ("Battery");

				// An empty battery slows both modes: wandering drops to 0.05 per step and approach
				// to 0.1 per axis per frame.
				if(battery <= 0) {
					unit = 0.05f;
					arrivalEpsilon = 0.1f;
				}
				if (!isMutouAttack) {
						// Every 150th frame a direction from 0 to 7 is chosen (the upper bound is
						// exclusive), going clockwise from up. Diagonal moves step unit on both
						// axes, so they cover more distance.
						if ((Time.frameCount % moveSpan) == 0 ) {
								isMove = true;
								moveCount = 0;
								int nextMove = UnityEngine.Random.Range (0, 8);
								switch (nextMove) {
								case 0:
										x = 0;
										y = unit;
										break;
								case 1:
										x = unit;
										y = unit;	
										break;
								case 2:
										x = unit;
										y = 0;
										break;
								case 3:
										x = unit;
										y = -unit;
										break;
								case 4:
										x = 0;
										y = -unit;
										break;
								case 5:
										x = -unit;
										y = -unit;
										break;
								case 6:
										x = -unit;
										y = 0;
										break;
								case 7:
										x = -unit;
										y = unit;
										break;
								}
						}
						
						// With speed at 1 the modulo is always 0, so a wander step happens every
						// frame.
						if ((Time.frameCount % speed) == 0 && isMove) {
								moveCount++;
								Vector3 pos = transform.position;
								pos.x += x;
								pos.y += y;
								// z moves together with y, and the clamps below set z equal to y
								// at the edges.
								pos.z += y;
						
								// The character is kept within x in [-4.5, 4.5] and y in [-3, 4].
								if (pos.x < -4.5f) {
										pos.x = -4.5f;
								}
								if (pos.x > 4.5f) {
										pos.x = 4.5f;
								}
								if (pos.y < -3f) {
										pos.y = -3f;
										pos.z = -3f;
								}
								if (pos.y > 4f) {
										pos.y = 4f;
										pos.z = 4f;
								}

								transform.position = pos;
						
								// The leg ends after the 51st step, which at unit 0.2 is up to
								// 10.2 units before clamping.
								if (moveCount > 50) {
										isMove = false;						
								}
						}
				} else {
					if ((Time.frameCount % speed) == 0) {

						Vector3 pos = transform.position;
						
						// The gap is clamped to plus or minus arrivalEpsilon. For example, from x
						// 3 toward 0.4 with epsilon 1, x goes 3, 2, 1 and then subtracts the
						// remaining 0.6, so it reaches the target.
						float deltaX = pos.x - dest.x;
						float deltaY = pos.y - dest.y;

						if(deltaX > arrivalEpsilon) {
							deltaX = arrivalEpsilon;
						} else if(deltaX < -arrivalEpsilon) {
							deltaX = -arrivalEpsilon;
						}
						if(deltaY > arrivalEpsilon) {
							deltaY = arrivalEpsilon;
						} else if(deltaY < -arrivalEpsilon) {
							deltaY = -arrivalEpsilon;
						}
						
						transform.position = new Vector3(pos.x - deltaX, pos.y - deltaY, pos.z - deltaY);

						// Arrival counts only when both deltas compute to exactly zero.
						if(deltaX == 0 && deltaY == 0) {
							Animator animator = mutouObj.GetComponent<Animator>();
							// The first arrival attacks and marks the enemy damaged. A later
							// arrival at a damaged enemy absorbs it instead, started once for the stay.
							if(animator.GetBool("isDamage")) {
								if(!GetComponent<Animator>().GetBool("isAbsorb")) {
									startAbsorbAnimation();
								}
							} else {
							
								// Cleared right away, so wandering resumes and move() can assign
								// the next target.
								isMutouAttack = false;
								startAttackAnimation();
								Mutou mutou = mutouObj.GetComponent<Mutou>();
								if(mutou.pattern == Const.MUTOU_PATTERN.EMUJI) {
									GameObject emujiDummy = Resources.Load<GameObject> ("Images/RareCharactor/emuji/emujiDummy");
									GameObject.Instantiate (emujiDummy, new Vector3(mutouObj.transform.position.x, mutouObj.transform.position.y, mutouObj.transform.position.y), Quaternion.identity);
								} else if (mutou.pattern == Const.MUTOU_PATTERN.EMUJI_MACHINE) {
									GameObject emujiDummy = Resources.Load<GameObject> ("Images/RareCharactor/emuji_machine/emujiDummy");
									GameObject.Instantiate(emujiDummy, new Vector3(mutouObj.transform.position.x, mutouObj.transform.position.y, mutouObj.transform.position.y), Quaternion.identity);
								}
								// Marking the enemy damaged makes the next arrival absorb it.
								animator.SetBool("isDamage", true);
							}
						}
					}
				}
	}

	/// <summary>
	/// Any of the three special styles plays the third sound. Other styles play the second sound at
	/// level 41 or above and the first sound below that.
	/// </summary>
	public void startAttackAnimation () {
		Animator animator = GetComponent<Animator>();
		animator.SetBool ("isAttack", true);
		string nowCaStyle = PlayerPrefs.GetString(Const.NOW_CA_STYLE);
		switch (nowCaStyle) {
			case "SPECIAL_RARE_1":
			case "RARE_1":
			case "RARE_2":
				audioAttack3.Play();
				break;
			default:
				if(level >= 41) {
					audioAttack2.Play();
				} else {
					audioAttack1.Play ();
				}
				break;
		}
	}

	public void startAbsorbAnimation() {
		Animator animator = GetComponent<Animator>();
		animator.SetBool("isAbsorb", true);
		audioAbsorb.Play();
	}

	/// <summary>
	/// Acts only if the target is still damaged: it removes the target from Main, destroys it and
	/// then grants the reward.
	/// </summary>
	public void endAbsorbAnimation() {
		Animator animator = GetComponent<Animator>();
		animator.SetBool ("isAbsorb", false);
		Mutou mutou = mutouObj.GetComponent<Mutou>();
		bool isRare = mutou.isRare;
		Const.MUTOU_PATTERN mPattern = mutou.pattern;
		Animator mutouAnim = mutouObj.GetComponent<Animator>();
		if(mutouAnim.GetBool("isDamage")) {
			main.removeMutou (mutouObj);
			Destroy(mutouObj);

			// The MUTOU pattern grants exp. Any other pattern grants coins.
			if(mPattern == Const.MUTOU_PATTERN.MUTOU) {
				// A rare enemy gives RARE_MUTOU_EXP and any other gives stageNum, doubled while
				// expDoubleCount is above 0. Each doubled kill uses one charge, so stage 3 with 2
				// charges gives +6 and leaves 1.
				if(level < 99) {
					if (isRare) {
						if (PlayerPrefs.GetInt("expDoubleCount") > 0) {
							exp = exp + (Const.RARE_MUTOU_EXP*2);
							int expDoubleCount = PlayerPrefs.GetInt("expDoubleCount") - 1;
							PlayerPrefs.SetInt("expDoubleCount", expDoubleCount);
						} else {
							exp = exp + Const.RARE_MUTOU_EXP;
						}
					} else {
						if (PlayerPrefs.GetInt("expDoubleCount") > 0) {
							exp = exp + (stageNum*2);
							int expDoubleCount = PlayerPrefs.GetInt("expDoubleCount") - 1;
							PlayerPrefs.SetInt("expDoubleCount", expDoubleCount);
						} else {
							exp = exp + stageNum;
						}
					}
					// A level-up resets exp to 0, so any excess is lost. It also refills the
					// battery to the new level's limit, enters level-up state and moves the
					// character to the origin.
					if (exp >= Const.LEVEL_UP_EXP [level]) {
						exp = 0;
						level += 1;
						PlayerPrefs.SetInt ("Level", level);
						battery = Const.BATTERY_LIMIT [level];
						main.setLevelUpState (true);
						transform.position = new Vector2 (0f, 0f);
						SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();
						spriteRenderer.sortingOrder = 0;
					}
				} else {
					// At level 99 the level no longer rises. Until every rare pattern is complete,
					// exp still accumulates, and reaching the threshold refills the battery and
					// enters level-up state again.
					if(!Common.isCaRarePatternAllComplete()) {
						exp = exp + stageNum;
						if (exp >= Const.LEVEL_UP_EXP [level]) {
							exp = 0;
							battery = Const.BATTERY_LIMIT [level];
							main.setLevelUpState (true);
							transform.position = new Vector2 (0f, 0f);
							SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();
							spriteRenderer.sortingOrder = 0;
						}
					}
				}
				// Battery and exp are saved only on the exp branch; the coin branch leaves them
				// unsaved.
				PlayerPrefs.SetInt ("Battery", battery);
				PlayerPrefs.SetInt ("Exp", exp);

			} else {
				int coin = PlayerPrefs.GetInt("Coin");
				switch(mPattern) {
				// BANI gives 5 coins, EMUJI 3 and EMUJI_MACHINE 1; any other pattern adds nothing
				// but still saves the total.
				case Const.MUTOU_PATTERN.BANI:
					coin += 5;
					break;
				case Const.MUTOU_PATTERN.EMUJI:
					coin += 3;
					break;
				case Const.MUTOU_PATTERN.EMUJI_MACHINE:
					coin += 1;
					break;
				}
				PlayerPrefs.SetInt("Coin", coin);
				appCCloud.Purchase.SetItemCount("coin", coin);
			}

			// A stage clear is recorded only when no level-up is pending.
			if(!main.isLevelUpState() && main.isClearStage()) {
				main.setClearStage();
			}

			// If the target was not damaged, none of this runs and isMutouAttack keeps its value.
			isMutouAttack = false;				
		}
	}

	/// <summary>
	/// Each attack costs stageNum battery, with a floor of 0; battery 5 on stage 3 drops to 2 and
	/// then to 0.
	/// </summary>
	public void endAttackAnimation () {
		Animator animator = GetComponent<Animator>();
		animator.SetBool ("isAttack", false);
		battery -= stageNum;
		if (battery < 0){
			battery = 0;
		}
		PlayerPrefs.SetInt("Battery", battery);
	}

	public void endLevelUpAnimation () {
		main.setChangeComplete();
		// Stops Main's change sound, not the audioChange source created in Start.
		main.audioChange.Stop();
	}

	public void changeRarePattern () {
		GameObject bikkuri = GameObject.Find("bikkuri");
		SpriteRenderer spriteRenderer = bikkuri.GetComponent<SpriteRenderer>();
		if(PlayerPrefs.GetString(Const.NOW_CA_STYLE) == Const.NOW_CA_STYLE_SR1) {
			spriteRenderer.sprite = Resources.Load<Sprite>("Images/Main/questionEx");
		} else {
			spriteRenderer.sprite = Resources.Load<Sprite>("Images/Main/doubleEx");
		}

	}

	/// <summary>
	/// Calls made while a target is already set are ignored.
	/// </summary>
	public void move (GameObject mutou) {
		if (!isMutouAttack) {
			isMove = false;
			isMutouAttack = true;
			dest = mutou.transform.position;
			mutouObj = mutou;
		}
	}
}
