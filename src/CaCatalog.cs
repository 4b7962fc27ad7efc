/*
 * Shows the player's chosen character form in a catalog screen. Awake sets the dialogue key and
 * scene name, loads the Gauge and Footer scenes on top of this one, finds the detail label and
 * starts the background music. Start loads the animator for the current costume, shows the text
 * for the stored current form and copies NOW_CA into realCa; a nonzero saved CaEvolution then
 * makes setEvolution replace the animation, text and realCa. The button handlers switch scenes,
 * and caAnimationOnClick asks for confirmation before saving the form given by ca_Evolution. All
 * shared state lives in PlayerPrefs: CostumeNow, CaEvolution, BackScene and caTextDetail are read
 * here, while realCa, NOW_CA and NOW_CA_STYLE are written.
 */
using UnityEngine;
using System;


	public class CaCatalog : MonoBehaviour {


	/// <summary>
	/// Read from "CaEvolution" in Start and used again by caAnimationOnClick; 0 means no override,
	/// 13, 14 and 15 pick the named forms, and any other value is used directly as a resource
	/// folder name.
	/// </summary>
	int ca_Evolution;
	/// <summary>
	/// Found in Awake, which runs before Start, so Start and setEvolution can always write to it.
	/// </summary>
	UILabel caTextDetail;

			void Awake()
			{
					PlayerPrefs.SetString ("TV_TITLE","tv_ca"); //どの台詞を使用するかのキー
					
					Application.LoadLevelAdditive("Gauge"); //シーン呼び出し・ゲージ・フッター表示
					Application.LoadLevelAdditive("Footer");
					PlayerPrefs.SetString("Scene","CaCatalog");

					
					 // The label must exist in the scene; otherwise Find returns null and the
					 // GetComponent call throws.
					 caTextDetail = GameObject.Find("caTextDetail").GetComponent(typeof(UILabel)) as UILabel;
					
					AudioSource audioSource = gameObject.AddComponent<AudioSource> ();		//BGM用音声ファイルの読み込み
					AudioClip audioClip = Resources.Load<AudioClip> ("Sounds/BGM/shiie_bgm5");
					audioSource.clip = audioClip;
					audioSource.volume = Const.BGM_VOLUME;
					audioSource.Play ();
					audioSource.loop = true;
			}


			void Start()
			{
					GameObject caAnimationObj = GameObject.Find ("caAnimation");
					Animator caAnimator = caAnimationObj.GetComponent<Animator>();
		
			{
				
				// The folder comes from Common.getCaFolder applied to CostumeNow, and the
				// instantiated controller replaces whatever the animator had in the scene.
				caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/" + Common.getCaFolder(PlayerPrefs.GetString("CostumeNow")) + "/ca")) as RuntimeAnimatorController;
			}
		
						caAnimator.Play ("ca_wait");
						caTextDetail.text = Common.caTextDetail (PlayerPrefs.GetString ("NOW_CA"));
						// realCa starts as the stored current form; setEvolution overwrites it
						// whenever an override applies.
						PlayerPrefs.SetString("realCa",PlayerPrefs.GetString("NOW_CA"));
						ca_Evolution = PlayerPrefs.GetInt("CaEvolution"); //CaEvolutionに保存された変数

		if (ca_Evolution != 0) { //変数が0でなければ分岐
							setEvolution (ca_Evolution); //変数の値から該当する分岐文へボールを投げる
				}


			}


			void Update()
			{
				if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
				{
					Application.LoadLevel(PlayerPrefs.GetString("BackScene"));
				}
			}
			/// <summary>
			/// Chooses the folder from the number: 13 gives r1, 14 gives r2, 15 gives sr1, and
			/// anything else is used as is, so 5 loads "Images/Ca/5/ca". When CostumeNow is set,
			/// its raw value, not getCaFolder's result, is inserted as a subfolder before "ca".
			/// </summary>
			public void setEvolution(int ca_Evolution)
			{
				GameObject caAnimationObj = GameObject.Find("caAnimation");
				Animator caAnimator = caAnimationObj.GetComponent<Animator>();
		

				if (ca_Evolution == 13) { //変数の値が13

		
					if (PlayerPrefs.GetString ("CostumeNow") != String.Empty) {
				

						caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/r1/" + PlayerPrefs.GetString ("CostumeNow") + "/ca")) as RuntimeAnimatorController;
					} 
					else {
						caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/r1/ca")) as RuntimeAnimatorController;
					}
					caAnimator.Play ("ca_wait");
					caTextDetail.text = "とあるカードゲームで使用した姿そっくりです。怒られないか心配です・・・。\n" + "基本は蟹シーエで、背中のユニットに虫の羽っぽいのを着けてます。\n" + "別に飛べる訳ではありません。ただのコスプレです。\n" + "実際に飛べたら便利だなとは思いますが・・・。！\n" + "ノーパンで繁華街の上を飛び回る・・・。よし、今晩はこの妄想をオカズにしよう。";

					PlayerPrefs.SetString ("realCa", "r1");

				} else if (ca_Evolution == 14) {
					if (PlayerPrefs.GetString ("CostumeNow") != String.Empty) {
					caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/r2/" + PlayerPrefs.GetString("CostumeNow") + "/ca")) as RuntimeAnimatorController;
					}
					else{
					caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/r2/ca")) as RuntimeAnimatorController;
					}
					caAnimator.Play ("ca_wait");
					caTextDetail.text = "ズンコとエムジのパーツを拝借しました！エムジからは金を取られました・・・。\n" + "ズンコはスピーカードロイド。昔クラブ等でDJの補佐をしていたらしいです。\n" + "ウチの背中のスピーカーはズンコを参考にしてます。\n" + "エムジからは尻尾を借りました。" + "むしろそれしか借りてないのに金をむしり取られました。何故だ・・・。";
				
					PlayerPrefs.SetString ("realCa", "r2");
				} else if (ca_Evolution == 15) {
					if (PlayerPrefs.GetString ("CostumeNow") != String.Empty) { 
						caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/sr1/" + PlayerPrefs.GetString("CostumeNow") + "/ca")) as RuntimeAnimatorController;

					}
					else{
					caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/sr1/ca")) as RuntimeAnimatorController;
					}
					caAnimator.Play ("ca_wait");
					caTextDetail.text = "エムジ蟻型の顔から下をすべて借りて、ウチの上半身と合体しました！\n" + "エ、エムジと合体・・・///　これが性的な意味だったらどんなに良いことか・・・\n" + "例によってまた金を取られました。\n" + "ウチの人生はエムジに貢ぐためにあるのでしょうか？" + "別にそれも良いか。自分で言ってて悲しくなって来ますね。\n" + "いつかエムジと性的に合体してやる！！";
				
					PlayerPrefs.SetString ("realCa", "sr1");
				} else {
					
					if (PlayerPrefs.GetString ("CostumeNow") != String.Empty) {
						caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/" + ca_Evolution + "/"+PlayerPrefs.GetString ("CostumeNow")+"/ca")) as RuntimeAnimatorController;
					} 
					else{
					caAnimator.runtimeAnimatorController = Instantiate (Resources.Load ("Images/Ca/" + ca_Evolution + "/ca")) as RuntimeAnimatorController;
					}
					
					caAnimator.Play ("ca_wait");
					// For numeric forms, both the text and realCa come from the saved
					// "caTextDetail" string, not from the number itself.
					caTextDetail.text = Common.caLevelTextDetail (PlayerPrefs.GetString ("caTextDetail"));
				
					PlayerPrefs.SetString ("realCa", PlayerPrefs.GetString ("caTextDetail"));


				}
			}


			public void typeOnClick()
			{

				Application.LoadLevel ("CaCatalogList");
			}

			public void backOnClick()
			{

				Application.LoadLevel(PlayerPrefs.GetString("BackScene"));
			}

			public void deimoIllustOnClick()
			{

				Application.LoadLevel ("CacatalogReal");
			}


		
			public void caAnimationOnClick()
			{
				DialogManager.Instance.SetLabel("はい", "いいえ", "OK");
				// The callback runs only after the user answers, and result is true for the first
				// (yes) button.
				DialogManager.Instance.ShowSelectDialog("この形態でプレイしますか？", (result) => {
					if(result)
					{
						// NOW_CA is saved for every value, including 0, while a style is saved
						// only for 1 to 15. Any other value leaves the previous style untouched;
						// for example, 7 gives the N style.
						PlayerPrefs.SetString(Const.NOW_CA, Common.nowCaState(ca_Evolution));
						if (ca_Evolution <= 12 && ca_Evolution > 0) {
							PlayerPrefs.SetString(Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_N);
						} else if (ca_Evolution == 13) {
							PlayerPrefs.SetString(Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_R1);
						} else if (ca_Evolution == 14) {
							PlayerPrefs.SetString(Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_R2);
						} else if (ca_Evolution == 15) {
							PlayerPrefs.SetString(Const.NOW_CA_STYLE, Const.NOW_CA_STYLE_SR1);
						}
					}
				});
			}
		}
