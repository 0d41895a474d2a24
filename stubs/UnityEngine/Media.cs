// Stand-in of the Unity engine (not Unity itself): immediate-mode GUI, sprites, textures, sound
// and light. Nothing is drawn or heard; sounds print their clip's name and volume.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public static class GUI
	{
		public static int depth;
		public static bool enabled = true;

		/// <summary>
		/// Not Unity's API: the labels and rects of the buttons drawn in the last frame.
		/// </summary>
		public static readonly List<KeyValuePair<string, Rect>> buttons = new List<KeyValuePair<string, Rect>>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
		}

		public static void Box(Rect position, string text)
		{
		}

		/// <summary>
		/// True when this frame's tap falls in the rect.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			buttons.Add(new KeyValuePair<string, Rect>(text, position));
			Vector3 tap = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f);
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(tap);
		}
	}

	public class GUISkin : Object
	{
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public AudioRolloffMode rolloffMode;
		public float volume = 1f;

		public void Play()
		{
			Debug.Log("Play " + clip + " volume " + volume + (loop ? " loop" : ""));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("PlayOneShot " + oneShot + " volume " + volume);
		}
	}

	public class Light : Component
	{
		public float intensity = 1f;
	}
}
