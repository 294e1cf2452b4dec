// Stand-in for Unity's runtime services (Time, Input, Screen, PlayerPrefs, Resources, Application, Handheld, Debug, Random):
// written from the scripts' calls; the example sets Input and Application.platform.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		public static Vector2 mouseDelta;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720; Unity reports the real window or device size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						if (line.IndexOf('=') > 0)
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
			return values;
		}

		public static string GetString(string key) => Values().TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => Values()[key] = value;
		public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Values())
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Texture2D));

		/// <summary>
		/// The type argument is ignored, and only a PNG under Resources beside the binary is found.
		/// The texture keeps just the width and height from the PNG header, while Unity loads the
		/// asset from the build.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string png = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(png))
				return null;
			byte[] b = File.ReadAllBytes(png);
			return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = path };
		}
	}

	public enum RuntimePlatform { WindowsEditor, WP8Player, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

		public static void LoadLevel(int index)
		{
			Console.WriteLine("load level " + index);
			Engine.Load(index);
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle activityIndicatorStyle;
		public static bool activityIndicatorShown;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => activityIndicatorStyle = style;
		public static void StartActivityIndicator() => activityIndicatorShown = true;
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same sequence; Unity seeds its generator
		/// differently each run.
		/// </summary>
		static readonly System.Random generator = new System.Random(1);
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
