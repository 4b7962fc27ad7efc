using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player as `dotnet run` does, on prefs of its own, and drives it with its commands.
/// </summary>
public abstract class PlayerTest
{
	readonly string prefs = Path.Combine (Directory.CreateTempSubdirectory ().FullName, "prefs.txt");

	protected PlayerTest ()
	{
		Restart ();
	}

	protected void Restart (params string[] settings)
	{
		Player.Start (settings.Concat (new[] { "prefs=" + prefs, "seed=1" }).ToArray ());
	}

	protected static string Run (params string[] commands)
	{
		return string.Concat (commands.Select (Player.Do));
	}

	protected static T Get<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Controller (string name)
	{
		return Get<Animator> (name).runtimeAnimatorController.name;
	}

	/// <summary>
	/// A tap on the robot sends ca to attack it; when the attack animation has ended, a second tap sends
	/// ca to absorb it, and the absorb animation ends. Returns what show printed before that end.
	/// </summary>
	protected static string Collect (GameObject robot)
	{
		var position = robot.transform.position;
		var touch = FormattableString.Invariant ($"touch {position.x:R} {position.y:R}");
		return Run (touch, "frames 100", "send ca endAttackAnimation", touch, "frames 100", "show", "send ca endAbsorbAnimation");
	}
}
