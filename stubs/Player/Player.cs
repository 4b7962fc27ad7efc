// Stand-in for the Unity player, the host's part: it loads Title, then runs frames and feeds the input read
// from standard input, one command a line (see README). Scenes come from the scene table in Scenes.cs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	static int Main (string[] args)
	{
		Console.Write (Start (args));
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Console.Write (Do (line));
		}
		return 0;
	}

	/// <summary>
	/// Settings: platform=Android|IPhonePlayer|LinuxPlayer, screen=WxH, prefs=FILE, seed=N. Loads Title
	/// and returns what it printed.
	/// </summary>
	public static string Start (params string[] args)
	{
		var settings = args.Select (a => a.Split (new[] { '=' }, 2)).ToDictionary (a => a[0], a => a[1]);
		Func<string, string, string> setting = (key, otherwise) => settings.ContainsKey (key) ? settings[key] : otherwise;
		Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), setting ("platform", "Android"));
		SystemInfo.operatingSystem = Application.platform == RuntimePlatform.Android ? "Android OS 4.4.2 / API-19" : Application.platform == RuntimePlatform.IPhonePlayer ? "iPhone OS 8.1" : "Linux 6.1 Debian 12 64bit";
		var screen = setting ("screen", "1080x1920").Split ('x');
		Screen.width = int.Parse (screen[0]);
		Screen.height = int.Parse (screen[1]);
		PlayerPrefs.file = Path.GetFullPath (setting ("prefs", "prefs.txt"));
		PlayerPrefs.values = PlayerPrefs.Read (PlayerPrefs.file);
		Application.persistentDataPath = Directory.CreateDirectory (Path.GetDirectoryName (PlayerPrefs.file)).FullName;
		UnityEngine.Random.generator = settings.ContainsKey ("seed") ? new System.Random (int.Parse (settings["seed"])) : new System.Random ();

		Engine.objects.Clear ();
		Engine.destroyed.Clear ();
		Engine.scenes.Clear ();
		Engine.loads.Clear ();
		Engine.endOfFrame.Clear ();
		Engine.sceneTable = Scenes.Build;
		Scenes.RegisterPrefabs ();
		Time.frameCount = 0;
		DialogManager.Instance = new DialogManager ();
		Application.url = Application.screenshot = SocialConector.post = null;
		Application.quit = false;
		return Do ("load " + Const.SCENE_TITLE);
	}

	/// <summary>
	/// Runs one command and returns what it printed. Each input is one frame: a sent message or an answer
	/// is delivered after the frame's Start calls and before its Update calls.
	/// </summary>
	public static string Do (string command)
	{
		var output = new StringWriter ();
		var stdout = Console.Out;
		Console.SetOut (output);
		try {
			Run (command.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		} catch (Exception e) {
			Console.WriteLine ("? " + command + ": " + e.Message);
		} finally {
			Console.SetOut (stdout);
		}
		return output.ToString ();
	}

	static void Run (string[] words)
	{
		switch (words[0]) {
		case "load":
			Application.LoadLevel (words[1]);
			Engine.Frame (null);
			break;
		case "frames":
			// Each frame here advances time by a fixed 1/60 s regardless of real time, unlike a
			// device.
			for (int i = int.Parse (words[1]); i > 0; i--) {
				Engine.Frame (null);
			}
			break;
		case "touch":
			var point = new Vector2 (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture));
			// Taps arrive in world units and are converted to pixels through the main camera, or
			// used as pixels when no camera is active. The phase is always Began, so Main's
			// Moved-touch filter never runs here.
			Input.touch = new Touch { position = Camera.main ? (Vector2)Camera.main.WorldToScreenPoint (point) : point, phase = TouchPhase.Began };
			Engine.Frame (null);
			break;
		case "key":
			Input.escape = words[1] == "escape" ? true : throw new ArgumentException ("only the escape key");
			Engine.Frame (null);
			break;
		case "answer":
			Engine.Frame (() => DialogManager.Instance.Answer (words[1] == "yes"));
			break;
		case "send":
			var target = GameObject.Find (words[1]) ?? throw new ArgumentException ("no active object " + words[1]);
			Engine.Frame (() => target.SendMessage (words[2], words.Length > 3 ? words[3] : null));
			break;
		case "show":
			Show ();
			break;
		case "prefs":
			foreach (var pair in PlayerPrefs.values) {
				Console.WriteLine (pair.Key + "=" + pair.Value);
			}
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			throw new ArgumentException ("unknown command");
		}
	}

	static void Show ()
	{
		Console.WriteLine ("scenes: " + string.Join (", ", Engine.scenes));
		foreach (var o in Engine.objects.Where (o => o.active)) {
			Console.WriteLine (o.name + " position=" + o.transform.position + " scale=" + o.transform.localScale + string.Concat (o.components.Skip (1).Select (c => "\n  " + c.GetType ().Name + c.State)));
		}
		if (DialogManager.Instance.open != null) {
			Console.WriteLine ("dialog: " + DialogManager.Instance.State);
		}
		Console.WriteLine ("url: " + Application.url + "\npost: " + SocialConector.post + "\nscreenshot: " + Application.screenshot);
	}
}
