using UnityEngine;

public class AppStore : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Hands the store link to the OS through Application.OpenURL.
	/// </summary>
	private void Exec ()
	{
		Application.OpenURL (@"https://apps.example/app/id000000000?mt=8");		
	}
	
}
