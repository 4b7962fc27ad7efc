using UnityEngine;

/// <summary>
/// Costume list screen: a costume the shop has sold (its "costumeN" key holds its name) is worn by writing
/// it under CostumeNow, and the screen returns to CostumeCatalog. A costume not bought does nothing.
/// </summary>
public class CostumeCatalogList : MonoBehaviour {

	void Update ()
	{
		// The Escape check runs only on Android, where it is raised by the device back key.
		if(Application.platform == RuntimePlatform.Android){
			if(Input.GetKeyUp(KeyCode.Escape)){
				Application.LoadLevel("CostumeCatalog");
			}
		}
	}

	/// <summary>
	/// No costume is always available.
	/// </summary>
	public void defaultOnClick()
	{
		PlayerPrefs.SetString(Const.NOW_CA_COSTUME, string.Empty);
		Application.LoadLevel("CostumeCatalog");
	}

	public void nurseOnClick()
	{
		wear("costume2");
	}

	public void sailorOnClick()
	{
		wear("costume3");
	}

	public void trainingOnClick()
	{
		wear("costume4");
	}

	public void gothloliOnClick()
	{
		wear("costume5");
	}

	public void amaloliOnClick()
	{
		wear("costume6");
	}

	public void chinaOnClick()
	{
		wear("costume7");
	}

	public void bunnyOnClick()
	{
		wear("costume8");
	}

	public void animalOnClick()
	{
		wear("costume9");
	}

	public void swimOnClick()
	{
		wear("costume10");
	}

	public void kimonoOnClick()
	{
		wear("costume11");
	}

	public void backOnClick()
	{
		Application.LoadLevel("CostumeCatalog");
	}

	private void wear(string costumeNumber)
	{
		string costumeName = PlayerPrefs.GetString(costumeNumber);
		if(costumeName != string.Empty){
			PlayerPrefs.SetString(Const.NOW_CA_COSTUME, costumeName);
			Application.LoadLevel("CostumeCatalog");
		}
	}
}
