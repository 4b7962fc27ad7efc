// Stand-in for the cloud coin service's client, AppCCloud: item counts are kept between runs in a file
// beside the prefs, as the service keeps them. Coins are not sold here: the purchase view answers unpaid.
using System.IO;
using UnityEngine;

public class AppCCloud
{
	public enum API
	{
		STORE,
		Purchase,
	}

	public readonly PurchaseClient Purchase = new PurchaseClient ();

	public AppCCloud SetMK_iOS (string mediaKey)
	{
		return this;
	}

	public AppCCloud On (API api)
	{
		return this;
	}

	public AppCCloud Start ()
	{
		return this;
	}

	public class PurchaseClient
	{
		static string file {
			get { return Path.Combine (Application.persistentDataPath, "AppCCloud.txt"); }
		}

		public int GetItemCount (string itemId)
		{
			string count;
			return PlayerPrefs.Read (file).TryGetValue (itemId, out count) ? int.Parse (count) : 0;
		}

		public void SetItemCount (string itemId, int count)
		{
			var counts = PlayerPrefs.Read (file);
			counts[itemId] = count.ToString ();
			PlayerPrefs.Write (file, counts);
		}

		public void OpenPurchaseView ()
		{
			Debug.Log ("AppCCloud purchase view: unpaid, no coins added");
		}
	}
}
