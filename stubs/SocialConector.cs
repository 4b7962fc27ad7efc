// Stand-in for the share plug-in, SocialConector: a post is recorded and printed (service, text, url,
// image path); nothing leaves the machine.
using UnityEngine;

public static class SocialConector
{
	public enum ServiceType
	{
		TWITTER,
		OTHER,
	}

	internal static string post;

	public static void PostMessage (ServiceType serviceType, string message, string url, string imagePath)
	{
		post = serviceType + " " + message + " " + url + " " + imagePath;
		Debug.Log ("PostMessage " + post);
	}
}
