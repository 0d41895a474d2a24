// Stand-in of the Unity engine (not Unity itself, nor its API): the small driver that the player
// and the tests use to load scenes built in code and run them frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// The scene builders, by level number.
		/// </summary>
		public static readonly List<Action> scenes = new List<Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int levelToLoad = -1;
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void LoadLevel(int level)
		{
			objects.Clear();
			started.Clear();
			touching.Clear();
			GUI.buttons.Clear();
			Time.levelFrames = 0;
			scenes[level]();
		}

		/// <summary>
		/// The components of this type on objects active in the hierarchy, in scene order.
		/// </summary>
		internal static List<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
		}

		internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, Methods);
			if (method != null)
			{
				method.Invoke(behaviour, args);
			}
		}

		/// <summary>
		/// Runs one frame: new scripts' Start, Update, OnGUI, trigger entries and destroys; then this
		/// frame's input is cleared, time moves on 1/60 s and a pending level is loaded.
		/// </summary>
		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(started.Add))
			{
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(started.Contains))
			{
				Call(behaviour, "Update");
			}
			GUI.buttons.Clear();
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(started.Contains))
			{
				Call(behaviour, "OnGUI");
			}
			CheckTriggers();
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.tapped = false;
			Input.key = KeyCode.None;
			Time.frames++;
			Time.levelFrames++;
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// Calls OnTriggerEnter on both sides of each new overlap that has a trigger in it.
		/// </summary>
		private static void CheckTriggers()
		{
			List<Collider> colliders = Active<Collider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add(Tuple.Create(a, b)) && !touching.Contains(Tuple.Create(a, b)))
					{
						a.gameObject.GetComponents<MonoBehaviour>().ToList().ForEach(s => Call(s, "OnTriggerEnter", b));
						b.gameObject.GetComponents<MonoBehaviour>().ToList().ForEach(s => Call(s, "OnTriggerEnter", a));
					}
				}
			}
			touching = now;
		}

		/// <summary>
		/// Runs one frame with a tap at this screen point (pixels, y from the bottom).
		/// </summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.tapped = true;
			Frame();
		}

		/// <summary>
		/// Runs one frame with this key pressed and released.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		/// <summary>
		/// OnApplicationQuit on every script, then the preferences are saved.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
			{
				Call(behaviour, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}
	}
}
