// Stand-in of the Unity engine (not Unity itself): objects, components and the scene hierarchy,
// with only the members that the game's scripts, iTween, the player and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Marks a GameObject for removal at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject) obj);
		}

		public override string ToString()
		{
			return name ?? GetType().Name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// The first object with this name that is active in the hierarchy, else null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Engine.Call(behaviour, "Awake");
			}
			return component;
		}

		/// <summary>
		/// Calls the method of that name, public or private, on every MonoBehaviour of this object,
		/// with the value converted to its parameter; returns the last result (the player prints it).
		/// </summary>
		public object SendMessage(string methodName, object value = null)
		{
			object result = null;
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, Engine.Methods);
				if (method == null)
				{
					continue;
				}
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = parameters.Length == 0 ? null : new[] {Convert.ChangeType(value, parameters[0].ParameterType)};
				result = method.Invoke(behaviour, args);
				received = true;
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
			return result;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Light light
		{
			get { return GetComponent<Light>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Base of the scripts: the engine calls Awake (when added), Start, Update, OnGUI, OnTriggerEnter
	/// and OnApplicationQuit by reflection when a script has them.
	/// </summary>
	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Position and y-turn of an object on a flat world, and its place in the hierarchy.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Turns a local direction by the y angle into world space.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction)
		{
			double angle = eulerAngles.y * Math.PI / 180.0;
			float cos = (float) Math.Cos(angle), sin = (float) Math.Sin(angle);
			return new Vector3(direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + TransformDirection(new Vector3(x, y, z));
		}
	}
}
