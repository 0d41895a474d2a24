using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start, doing the Unity player's part: builds the scenes, starts at scene 0 and runs the
/// commands typed on standard input, frame by frame.
/// </summary>
public static class Player
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "MainMenuSceneScript");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Run(line))
				{
					break;
				}
			}
			catch (Exception e)
			{
				// As the Unity player does, an error is logged and the game goes on.
				Console.WriteLine(e.GetBaseException().Message);
			}
		}
		Engine.Quit();
	}

	/// <summary>
	/// Registers the scenes and loads scene 0 with the named main menu script.
	/// </summary>
	public static void Start(string menu)
	{
		Scenes.Register(menu);
		Engine.LoadLevel(0);
	}

	/// <summary>
	/// Runs one command; false on quit.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = string.Join(" ", words.Skip(1));
		GameObject target = Engine.objects.Find(o => o.name == name || words.Length > 2 && o.name == words[1]);
		switch (words.FirstOrDefault())
		{
			case "click":
				KeyValuePair<string, Rect> button = GUI.buttons.FirstOrDefault(b => b.Key == name);
				if (button.Key != null)
				{
					Engine.Tap(button.Value.x + button.Value.width / 2f, Screen.height - button.Value.y - button.Value.height / 2f);
				}
				else if (target != null)
				{
					Engine.Tap(target.transform.position.x, target.transform.position.y);
				}
				else
				{
					Console.WriteLine("no " + name);
				}
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(name));
				break;
			case "wait":
				for (int frame = 0; frame < Number(name) * 60f; frame++)
				{
					Engine.Frame();
				}
				break;
			case "call":
				object result = target.SendMessage(words[2], words.Length > 3 ? (object) Number(words[3]) : null);
				if (result != null)
				{
					Console.WriteLine(result);
				}
				break;
			case "show":
				Console.WriteLine(target.name + (target.activeSelf ? " active" : " inactive"));
				foreach (Component component in target.GetComponents<Component>())
				{
					FieldInfo[] fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public |
					                                                   BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
					Console.WriteLine("  " + component.GetType().Name + ": " +
					                  string.Join(", ", fields.Select(f => f.Name + "=" + f.GetValue(component))));
				}
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click NAME, key KEY, wait SECONDS, call NAME METHOD [NUMBER], show NAME, quit");
				break;
		}
		return true;
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
