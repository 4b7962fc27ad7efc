/*
 * Static helpers shared across scenes that map the player's level and saved style to a sprite
 * folder id, decide and record rare transformations, and look up description text. State lives in
 * PlayerPrefs: NOW_CA_STYLE selects a rare folder (r1, r2, sr1) over the level-based one, and the
 * view flags gate and record rare patterns and endings. isFirst99 and NOW_CA are also written here
 * as side effects. The folder ids returned are the same strings the catalog screen uses, and
 * nowCaState converts the numeric CaEvolution form back to them.
 */
using UnityEngine;
using System;
public static class Common {

	/// <summary>
	/// Returns true at the first level of each folder band from ConvertLevelToFolderNum (6, 11, 16,
	/// 21, then every ten up to 91). Level 99 is special: the first call writes isFirst99 and
	/// returns false, and calls after that return true.
	/// </summary>
	public static bool isCaChangeLevel(int level){
		switch(level){
		case 6:
		case 11:
		case 16:
		case 21:
		case 31:
		case 41:
		case 51:
		case 61:
		case 71:
		case 81:
		case 91:
		return true;
		case 99:
		if(PlayerPrefs.GetInt("isFirst99")==0){
			PlayerPrefs.SetInt("isFirst99",1);
			return false;
		}
		return true;
		}
		return false;
	}

	public static string getCaFolderNumber(int level){
		string caNum;
		// A saved rare style wins over the level; otherwise the level band decides, e.g. level 23
		// gives "5".
		string styleStr = PlayerPrefs.GetString(Const.NOW_CA_STYLE);
		if(styleStr == Const.NOW_CA_STYLE_R1){
			caNum = "r1";
		}else if(styleStr == Const.NOW_CA_STYLE_R2){
			caNum = "r2";
		}else if(styleStr == Const.NOW_CA_STYLE_SR1){
			caNum = "sr1";
		}else{
			caNum = ConvertLevelToFolderNum(level);
		}
		return caNum;
	}

	public static string getCaFolderforLevelup(int level,string costume){
		string caNum;
		string styleStr = PlayerPrefs.GetString(Const.NOW_CA_STYLE);
		if(styleStr == Const.NOW_CA_STYLE_R1){
			caNum = "r1";
		}else if(styleStr == Const.NOW_CA_STYLE_R2){
			caNum = "r2";
		}else if(styleStr == Const.NOW_CA_STYLE_SR1){
			caNum = "sr1";
		}else{
			caNum = ConvertLevelToFolderNum(level);
		}
		// Costume becomes a subfolder, e.g. level 35 with no rare style and "nurse" gives
		// "6/nurse"; an empty costume adds nothing.
		if(costume != string.Empty){
			caNum += "/"+costume;
		}
		return caNum;
	}

	public static string getCaFolder(string costume){
		string caNum = PlayerPrefs.GetString("NOW_CA");
		// PlayerPrefs.GetString returns an empty string when the key is missing, so on first use
		// "1" is saved and used.
		if (caNum == string.Empty) {
			PlayerPrefs.SetString("NOW_CA", "1");
			caNum = "1";
		}
		if(costume != string.Empty){
			caNum += "/"+costume;
		}
		return caNum;
	}

	public static string ConvertLevelToFolderNum(int level){
		// Levels 1 to 20 use bands of five and 21 to 99 bands of ten; anything outside 1 to 99,
		// such as 0 or 100, falls back to "1".
		if (level >= 1  && level <= 5) {
			return "1";
		} else if (level >= 6  && level <= 10) {
			return "2";
		} else if (level >= 11  && level <= 15) {
			return "3";
		} else if (level >= 16  && level <= 20) {
			return "4";
		} else if (level >= 21  && level <= 30) {
			return "5";
		} else if (level >= 31  && level <= 40) {
			return "6";
		} else if (level >= 41  && level <= 50) {
			return "7";
		} else if (level >= 51  && level <= 60) {
			return "8";
		} else if (level >= 61  && level <= 70) {
			return "9";
		} else if (level >= 71  && level <= 80) {
			return "10";
		} else if (level >= 81  && level <= 90) {
			return "11";
		} else if (level >= 91  && level <= 99) {
			return "12";
		}
		return "1";
	}

	/// <summary>
	/// 終了処理確認ダイアログ
	/// </summary>
	public static void ApplicationEndConfirm()
	{
		//アンドロイドのみ
		if (Application.platform == RuntimePlatform.Android) {
			//戻るボタンが押されたときの処理
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// GetKeyUp is true only in the frame the key is released, so this must be called
				// from an Update each frame; labels are set before the dialog is shown, and only a
				// true result quits.
				DialogManager.Instance.SetLabel("はい", "いいえ", "Close");
				DialogManager.Instance.ShowSelectDialog("終了しますか？", (result) => {
					if(result){
						Application.Quit();
					}
				});
			}


		}
	}

	/// <summary>
	/// CA変身パターンを決める
	/// </summary>
	/// <returns></returns>
	public static Const.CA_PATTERN decideChangePattern(){
		// Random.Range with ints excludes the upper bound, so the roll is 0 to 9: 0 (10%) tries
		// special rare 1, 1 or 2 (20%) rare 1, 3 or 4 (20%) rare 2, and 5 to 9 give NORMAL.
		int decideNum = UnityEngine.Random.Range(0, 10);
		switch(decideNum){
		case 0:
			// Each rare needs its ending seen and itself not yet seen; when it fires its view flag
			// is set, so while that flag stays 1 the case drops through to NORMAL.
			if(PlayerPrefs.GetInt(Const.S_RARE1_VIEW) != 1 && PlayerPrefs.GetInt(Const.ENDING3_VIEW) == 1){
			PlayerPrefs.SetInt(Const.S_RARE1_VIEW,1);
			return Const.CA_PATTERN.SPECIAL_RARE_1;
			}
			break;
		case 1:
		case 2:
			if(PlayerPrefs.GetInt(Const.RARE1_VIEW) != 1 && PlayerPrefs.GetInt(Const.ENDING1_VIEW) == 1){
			PlayerPrefs.SetInt(Const.RARE1_VIEW,1);
			return Const.CA_PATTERN.RARE_1;
			}
			break;
		case 3:
		case 4:
			if(PlayerPrefs.GetInt(Const.RARE2_VIEW) != 1 && PlayerPrefs.GetInt(Const.ENDING2_VIEW) == 1){
			PlayerPrefs.SetInt(Const.RARE2_VIEW,1);
			return Const.CA_PATTERN.RARE_2;
			}
			break;
		}
		return Const.CA_PATTERN.NORMAL;
	}

	/// <summary>
	/// CAレアパターン3種類を全て見たかどうか
	/// </summary>
	/// <returns></returns>
	public static bool isCaRarePatternAllComplete(){
		// Any one of the three flags other than 1 is enough to return false.
		if(PlayerPrefs.GetInt(Const.S_RARE1_VIEW) != 1 ||
		   PlayerPrefs.GetInt(Const.RARE1_VIEW) != 1 ||
		   PlayerPrefs.GetInt(Const.RARE2_VIEW) != 1){
			return false;
		}
		return true;
	}

	/// <summary>
	/// エンディング3種類を全て見たかどうか
	/// </summary>
	/// <returns></returns>
	public static bool isEndingPatternAllComplete(){
		if(PlayerPrefs.GetInt(Const.ENDING1_VIEW) != 1 ||
		   PlayerPrefs.GetInt(Const.ENDING2_VIEW) != 1 ||
		   PlayerPrefs.GetInt(Const.ENDING3_VIEW) != 1){
			return false;
		}
		return true;
	}

	/// <summary>
	/// レアCAの説明文
	/// </summary>
	public static string caTextDetail(string NOW_CA)
	{
		// Rare styles override the id: R1 and SR1 give empty text, R2 a fixed text, and only other
		// styles reach the per-id lookup.
		string styleStr = PlayerPrefs.GetString(Const.NOW_CA_STYLE);
		if(styleStr == Const.NOW_CA_STYLE_R1)
		{
			return string.Empty;
		} else if(styleStr == Const.NOW_CA_STYLE_R2)
		{
			return "ズンコとエムジのパーツを拝借しました！エムジからは金を取られました・・・。\nズンコはスピーカードロイド。昔クラブ等でDJの補佐をしていたらしいです。\nウチの背中のスピーカーはズンコを参考にしてます。\nエムジからは尻尾を借りました。むしろそれしか借りてないのに金をむしり取られました。何故だ・・・。";
		} else if(styleStr == Const.NOW_CA_STYLE_SR1)
		{
			return string.Empty;
		}
		return caLevelTextDetail(NOW_CA);
	}


	/// <summary>
	/// CAの説明文
	/// </summary>
	public static string  caLevelTextDetail(string NOW_CA)
	{
		// Only ids 6, 7, 8, 9, 10 and 12 have text; every other id, including r1, r2 and sr1, gets
		// an empty string.
		if(NOW_CA=="1")	
		{
			return string.Empty;
		}else if(NOW_CA=="2")	
		{
			return string.Empty;
		}else if(NOW_CA=="3")	
		{
			return string.Empty;
		}else if(NOW_CA=="4")	
		{
			return string.Empty;
		}else if(NOW_CA=="5")	
		{
			return string.Empty;
		}else if(NOW_CA=="6")	
		{
			return "サァァァァァイ！これぞウチの基本の型！普段はしょっちゅうこの姿でいますね。\n以前の所有者に改造された姿で、格好良いので気に入ってます。\nデザインには特に必要性は無く、見た目だけで設定されてるので利便性は悪いです。右手とかどう使うねん・・・。\nでもやっぱり逆間接は燃えますよね！いつでも人の姿に戻れるのに大抵この姿でいるのはやはり足が理由です。\nちなみに本当にただ見た目重視の姿なので、戦闘力は皆無です。っていうか金属部分の素材はアルミです。\nやっこい！";
		}else if(NOW_CA=="7")	
		{
			return "基本は前回の半肉版で、背中にスピーカーが着いた状態です。\nこのスピーカーは以前の形態でもちらほら出て来てますね。\n背中にはスピーカー以外にも様々なユニットが接続出来ます。\n普段コスプレする際の服やユニットは自作ですが、その辺を作る際に腕を増やすと作業がめっちゃ捗ります。";
		}else if(NOW_CA=="8")	
		{
			return "背中のユニットに足を沢山取り付けてみた姿です。特に意味はありません！そして便利でもありません！\nPV「ネハンシカ」にてエムジがしていた姿を参考にしてます。アレも無駄に背中から足が伸びてました。\nちなみにこの姿ですと仰向けに寝ながら移動出来ます。特に意味はありません。";
		}else if(NOW_CA=="9")	
		{
			return "四脚シーエ！アーマードｋっと危ない危ない。\nこれまた思いつきでやってみた姿ですが思いの外安定度が高く、良い感じです。\nあとやたら速い。\n見た目も虫みたいでめっちゃ気に入っているので今後どこかのタイミングで使用していきたいなと思っている姿です。";
		}else if(NOW_CA=="10")	{
			return "だいぶ特殊な姿です。モチーフにしたのはウチのPVに良く出ている骨の木。\n有機的な見た目に見えますがあくまで機械です。骨の中にケーブルが通ってます。\nこちらも始めてこの姿になった時はナースコスでした。病院関係のコスプレをする機会があり、そのために作った姿です。\n足の指のみの歩行なのでだいぶキモイです。";
		}else if(NOW_CA=="11")	{
			return string.Empty;
		}else if(NOW_CA=="12")	{
			return "もしかしたらある意味一番有名な姿かもしれない蟹シーエ。PV「細菌汚染」にて使用した姿です。\nこちらも前二つと同じく有機的な見た目ですが機械です。\nこの辺の腕や足の造形はウチが自分でやってます。凄くないです？あ、調子に乗りましたすみません・・・。\nほとんど一人で造ってますがたまに複雑な作業の時はエムジに手伝ってもらってます。そして金を取られます・・・。";
		}
		return string.Empty;
	}

	public static string nowCaState(int caEvolutionData){
		// 1 to 12 map to the same digits and 13, 14, 15 to r1, r2, sr1, reversing the CaEvolution
		// values CaCatalogReal writes; any other number falls back to the saved NOW_CA string.
		if(caEvolutionData == 1){
			return "1";
		}else if(caEvolutionData == 2){
			return "2";
		}else if(caEvolutionData == 3){
			return "3";
		}else if(caEvolutionData == 4){
			return "4";
		}else if(caEvolutionData == 5){
			return "5";
		}else if(caEvolutionData == 6){
			return "6";
		}else if(caEvolutionData == 7){
			return "7";
		}else if(caEvolutionData == 8){
			return "8";
		}else if(caEvolutionData == 9){
			return "9";
		}else if(caEvolutionData == 10){
			return "10";
		}else if(caEvolutionData == 11){
			return "11";
		}else if(caEvolutionData == 12){
			return "12";
		}else if(caEvolutionData == 13){
			return "r1";
		}else if(caEvolutionData == 14){
			return "r2";
		}else if(caEvolutionData == 15){
			return "sr1";
		}
		return PlayerPrefs.GetString("NOW_CA");
	}

	static Action<bool> al;//アラート



}
