using UnityEngine;

/// <summary>
/// Footer menu, loaded beside every screen. Each button remembers the screen it was pressed on (the
/// "Scene" key each screen writes) under BackScene for that screen's back button, then opens its screen.
/// </summary>
public class Footer : MonoBehaviour {

	public void stageSelectOnClick()
	{
		open(Const.SCENE_STAGESELECT);
	}

	public void shopOnClick()
	{
		open(Const.SCENE_SHOP);
	}

	public void caCatalogOnClick()
	{
		open("CaCatalog");
	}

	public void costumeCatalogOnClick()
	{
		open("CostumeCatalog");
	}

	private void open(string scene)
	{
		PlayerPrefs.SetString(Const.BACK_SCENE, PlayerPrefs.GetString(Const.SCENE_NAME));
		Application.LoadLevel(scene);
	}
}
