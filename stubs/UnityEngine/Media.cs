// Stand-in for Unity's sound, rendering and GUI (AudioSource, Camera, Renderer, ParticleSystem, GUI, UI.Text): they print
// "sound: CLIP" when a sound can be heard and draw nothing; GUI keeps the frame's rectangles for the example.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		/// <summary>
		/// volumeScale is ignored and no audio plays; only the clip name is printed.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!mute && gameObject.activeInHierarchy)
				PlayClipAtPoint(clip, transform.position);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0 && clip != null)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.Scene())
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)
						return o.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>
		/// The point is ignored: the ray starts at the camera along its forward axis. Unity starts
		/// it on the near plane through that viewport point.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.TransformDirection(Vector3.forward));
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();
		public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, image));
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
