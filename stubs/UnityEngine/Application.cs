// Stand-in for the Unity engine's static services (Application, Screen, SystemInfo, PlayerPrefs,
// Resources, Input, Time, Random, Debug): only the members the game's scripts call. The player in
// stubs/Player sets what comes from the device: platform, screen size, input, the prefs file and the seed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android,
	}

	public enum KeyCode
	{
		Escape,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static string persistentDataPath { get; internal set; }
		internal static string url;
		internal static string screenshot;
		internal static bool quit;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Engine.loads.Add (new KeyValuePair<string, bool> (name, false));
		}

		public static void LoadLevelAdditive (string name)
		{
			Engine.loads.Add (new KeyValuePair<string, bool> (name, true));
		}

		public static void OpenURL (string url)
		{
			Application.url = url;
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			quit = true;
			Debug.Log ("Application.Quit");
		}

		/// <summary>
		/// Nothing is rendered here: the capture is a blank file, written in persistentDataPath at the end
		/// of the frame, as Unity writes it.
		/// </summary>
		public static void CaptureScreenshot (string filename)
		{
			screenshot = filename;
			Engine.endOfFrame.Add (() => File.WriteAllBytes (Path.Combine (persistentDataPath, filename), new byte[0]));
			Debug.Log ("CaptureScreenshot " + filename);
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get; internal set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static int sleepTimeout { get; set; }
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }

		public static float deltaTime {
			get { return 1f / 60; }
		}
	}

	public static class Input
	{
		internal static Touch? touch;
		internal static bool escape;

		public static int touchCount {
			get { return touch.HasValue ? 1 : 0; }
		}

		public static Touch GetTouch (int index)
		{
			return touch.Value;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random ();

		/// <summary>
		/// max is exclusive, as in Unity; an empty range gives min.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max > min ? generator.Next (min, max) : min;
		}

		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept between runs in a key=value text file, written whenever a value changes.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string file;
		internal static Dictionary<string, string> values = new Dictionary<string, string> ();

		internal static Dictionary<string, string> Read (string path)
		{
			return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split (new[] { '=' }, 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}

		internal static void Write (string path, Dictionary<string, string> pairs)
		{
			File.WriteAllLines (path, pairs.Select (p => p.Key + "=" + p.Value));
		}

		public static int GetInt (string key)
		{
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}

		public static string GetString (string key)
		{
			string value;
			return values.TryGetValue (key, out value) ? value : "";
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static void SetString (string key, string value)
		{
			if (GetString (key) != value || !values.ContainsKey (key)) {
				values[key] = value;
				Write (file, values);
			}
		}
	}

	/// <summary>
	/// The art is not in the files: a path the player registered gives its prefab, any other a blank
	/// placeholder of the type asked, named by the path.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static T Load<T> (string path) where T : Object
		{
			return (T)Load (path, typeof (T));
		}

		/// <summary>
		/// The scripts load only animator controllers untyped.
		/// </summary>
		public static Object Load (string path)
		{
			return Load (path, typeof (RuntimeAnimatorController));
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset;
			if (assets.TryGetValue (path, out asset) && systemTypeInstance.IsInstanceOfType (asset)) {
				return asset;
			}
			asset = (Object)Activator.CreateInstance (systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}
}
