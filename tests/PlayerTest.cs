using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the player's scenes through its own commands, with the printed lines captured.
/// </summary>
public abstract class PlayerTest
{
	protected const string Touch = "PlayOneShot sound_touch volume 1";
	protected static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
	private readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Starts the player at scene 0 with these stored preferences ("key=value" lines).
	/// </summary>
	protected void Start(string menu = "MainMenuSceneScript", string prefs = "")
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
		File.WriteAllText(prefsFile, prefs);
		PlayerPrefs.Load();
		Console.SetOut(output);
		Player.Start(menu);
	}

	/// <summary>
	/// The lines printed while these commands ran.
	/// </summary>
	protected string[] Run(params string[] commands)
	{
		int from = output.ToString().Length;
		foreach (string command in commands)
		{
			Player.Run(command);
		}
		return output.ToString().Substring(from).Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	protected static string[] Saved()
	{
		return File.ReadAllLines(prefsFile);
	}

	protected static GameObject Object(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	protected static T Field<T>(object target, string name)
	{
		return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}
}
