using UnityEngine;

/// <summary>
/// 無頭さん・レアキャラ共通クラス（各Prefabに付ける）
/// </summary>
public class Mutou : MonoBehaviour {

	//無頭さんかレアキャラか
	public Const.MUTOU_PATTERN pattern;
	//レア無頭さんかどうか
	public bool isRare;

	/// <summary>
	/// タップ時 カ（チュートリアルはTutorialCa、ステージはPlayerCharacter）をこの無頭さんに向かわせる
	/// </summary>
	void OnTapDown()
	{
		GameObject.Find("ca").SendMessage("move", gameObject);
	}
}
