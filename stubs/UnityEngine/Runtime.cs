// Stand-in of the Unity engine (not Unity itself): input, time, screen, application, log, saved
// preferences and resources.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft
	}

	/// <summary>
	/// This frame's input, fed by the engine's driver: one tap or one key pressed and released.
	/// </summary>
	public static class Input
	{
		internal static bool tapped;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return tapped && button == 0;
		}

		public static bool GetKeyDown(KeyCode code)
		{
			return key == code;
		}

		public static bool GetKeyUp(KeyCode code)
		{
			return key == code;
		}
	}

	/// <summary>
	/// Game time: 60 frames a second.
	/// </summary>
	public static class Time
	{
		internal static int frames, levelFrames;

		public static float deltaTime
		{
			get { return 1f / 60f; }
		}

		public static float time
		{
			get { return frames / 60f; }
		}

		public static float timeSinceLevelLoad
		{
			get { return levelFrames / 60f; }
		}
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;

		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level is loaded at the end of this frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Engine.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	/// <summary>
	/// Kept in memory; read from a key=value file (playerprefs.txt in the working folder, or the
	/// file the PLAYERPREFS environment variable names) and written back on Save and on quit.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = Read();

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		/// <summary>
		/// Not Unity's API: reads the file again, as at start (the tests call it).
		/// </summary>
		public static void Load()
		{
			values = Read();
		}

		private static Dictionary<string, int> Read()
		{
			if (!File.Exists(FilePath))
			{
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(FilePath).Select(line => line.Split('=')).Where(pair => pair.Length == 2)
				.ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A Texture2D sized from the PNG header of Resources/path.png in the output folder, or null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
			{
				return null;
			}
			byte[] header = File.ReadAllBytes(file);
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)),
				BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))) {name = path};
		}
	}
}
