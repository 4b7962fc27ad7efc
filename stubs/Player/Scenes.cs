// Stand-in for the Unity project's scenes and prefabs, which are not in the files: per scene the objects
// the game's scripts find by name, with the components they get, and the starting values the scripts
// compare against; and the prefabs the scripts load. Art is left to Resources' blank placeholders.
using System;
using System.Linq;
using UnityEngine;

static class Scenes
{
	static GameObject O (string name, params Type[] components)
	{
		var o = new GameObject (name);
		foreach (var type in components) {
			o.AddComponent (type);
		}
		return o;
	}

	static GameObject Button (string name, string normalSprite)
	{
		var o = O (name);
		o.AddComponent<UIButton> ().normalSprite = normalSprite;
		return o;
	}

	/// <summary>
	/// The tutorial is a guided copy of a stage: the same objects under another script.
	/// </summary>
	static GameObject[] Stage (Type script, Type ca, params Type[] stageClear)
	{
		var clear = O ("StageClear", typeof (SpriteRenderer));
		foreach (var type in stageClear) {
			clear.AddComponent (type);
		}
		return new[] {
			O (script.Name, script), O ("Main Camera", typeof (Camera)), O ("bgImage", typeof (SpriteRenderer)),
			O ("levelup", typeof (SpriteRenderer)), O ("bikkuri", typeof (SpriteRenderer)),
			O ("ca", typeof (SpriteRenderer), typeof (Animator), ca), clear,
		};
	}

	/// <summary>
	/// A fresh copy of the scene's objects, or null for a scene not in the build.
	/// </summary>
	internal static GameObject[] Build (string scene)
	{
		switch (scene) {
		case "Title":
			return new[] {
				O ("Title", typeof (Title)), O ("titleCa"), O ("Main Camera", typeof (Camera), typeof (AdjustImageSize)),
				O ("Twitter", typeof (Twitter)), O ("AppStore", typeof (AppStore)), O ("caMachine", typeof (Animator), typeof (caMachine)),
			};
		case "Tutorial":
			return new[] { O ("frame", typeof (TutorialFrame)), O ("comment", typeof (UILabel)) }.Concat (Stage (typeof (Tutorial), typeof (TutorialCa))).ToArray ();
		case "TutorialGauge":
			return new[] {
				O ("TutorialGauge", typeof (TutorialGauge)), O ("Level", typeof (TextMesh)), O ("batterydisp", typeof (TextMesh)),
				O ("gauge_battery"), O ("expdisp", typeof (TextMesh)), O ("gauge_exp"), O ("cyclenumber1", typeof (SpriteRenderer)),
			};
		case "Gauge":
		case "Ending":
			return new GameObject[0];
		case "Footer":
			return new[] { O ("Footer", typeof (Footer)) };
		case "StageSelect":
			// Stage10 starts on a sprite that is neither normal_stage10 nor clear_stage10: locked.
			var stages = Enumerable.Range (1, 9).Select (i => Button ("Stage" + i, ""));
			return new[] { O ("StageSelect", typeof (StageSelect)), O ("Scroll View", typeof (UIPanel)), Button ("Stage10", "lock_stage10") }.Concat (stages).ToArray ();
		case "Main":
			return Stage (typeof (Main), typeof (PlayerCharacter), typeof (StageClear));
		case "Shop":
			var prices = new[] { "nurse", "sailor", "amaloli", "china", "gothloli", "training", "animal", "bunny", "kimono", "swim" }.Select (c => O (c + "CoinLabel", typeof (UILabel)));
			return new[] {
				O ("Shop", typeof (Shop)), O ("Try", typeof (UISprite)), O ("myCoinLabel", typeof (UILabel)),
				O (Const.GAMEOBJ_CA_ANIMATION, typeof (Animator)), O (Const.GAMEOBJ_NOW_CA, typeof (UISprite)),
			}.Concat (prices).ToArray ();
		case "CaCatalog":
			return new[] { O ("CaCatalog", typeof (CaCatalog)), O ("caTextDetail", typeof (UILabel)), O ("caAnimation", typeof (Animator)) };
		case "CaCatalogList":
			// Evolution2 to Evolution15 start on the sprites their click handlers treat as locked.
			var locked = new[] { "top2", "top3", "top4", "top5", "middle1", "middle2", "middle3", "middle4", "middle5", "bottom1", "bottom2", "bottom3", "bottom4", "bottom5" };
			return new[] { O ("CaCatalogList", typeof (CaCatalogList)) }.Concat (locked.Select ((sprite, i) => Button ("Evolution" + (i + 2), sprite))).ToArray ();
		case "CacatalogReal":
			return new[] { O ("CaCatalogReal", typeof (CaCatalogReal)), O ("scaleUp", typeof (UIButton)), O ("scaleDown", typeof (UIButton)), O ("realCa", typeof (SpriteRenderer)) };
		case "CostumeCatalog":
			return new[] { O ("CostumeCatalog", typeof (CostumeCatalog)), O ("caTextDetail", typeof (UILabel)), O ("caCostumeAnimation", typeof (Animator)) };
		case "CostumeCatalogList":
			return new[] { O ("CostumeCatalogList", typeof (CostumeCatalogList)) };
		}
		return null;
	}

	/// <summary>
	/// The robots and rare characters the stages and the tutorial load, and the dummies the emuji leave.
	/// </summary>
	internal static void RegisterPrefabs ()
	{
		for (int i = 1; i <= 10; i++) {
			Prefab ("Images/Mutou/stage" + i + "/mutou", Const.MUTOU_PATTERN.MUTOU);
		}
		Prefab ("Images/RareCharactor/bani/bani", Const.MUTOU_PATTERN.BANI);
		Prefab ("Images/RareCharactor/emuji/emuji", Const.MUTOU_PATTERN.EMUJI);
		Prefab ("Images/RareCharactor/emuji_machine/emuji", Const.MUTOU_PATTERN.EMUJI_MACHINE);
		Resources.assets["Images/RareCharactor/emuji/emujiDummy"] = O ("emujiDummy", typeof (SpriteRenderer));
		Resources.assets["Images/RareCharactor/emuji_machine/emujiDummy"] = O ("emujiDummy", typeof (SpriteRenderer));
	}

	static void Prefab (string path, Const.MUTOU_PATTERN pattern)
	{
		var prefab = O (path.Substring (path.LastIndexOf ('/') + 1), typeof (Animator), typeof (SpriteRenderer), typeof (BoxCollider2D), typeof (Mutou));
		prefab.GetComponent<Mutou> ().pattern = pattern;
		Resources.assets[path] = prefab;
	}
}
