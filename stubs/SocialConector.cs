// Stand-in for the share plug-in, SocialConector: a post is recorded and printed (service, text, url,
// image path, or "no image" when no file is there to attach); nothing leaves the machine.
using System.IO;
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
		post = serviceType + " " + message + " " + url + " " + (File.Exists (imagePath) ? imagePath : "no image");
		Debug.Log ("PostMessage " + post);
	}
}
