// Stand-in for Unity's engine, not Unity: the static services the game's scripts call (levels,
// assets, input, time, screen, saved preferences, log), kept to what they use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The build order of the scenes.</summary>
		static readonly string[] levels = { "Menu", "Levels", "CreateDragon", "Game", "Settings" };

		/// <summary>The save folder; tests point it elsewhere.</summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "dragon");

		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void Quit()
		{
			Engine.quit = true;
			Console.WriteLine("quit");
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }

		/// <summary>The renderer is not rebuilt: writes a blank 1x1 PNG.</summary>
		public static void CaptureScreenshot(string path)
		{
			File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
			Console.WriteLine("screenshot " + path);
		}
	}

	public static class Resources
	{
		/// <summary>A .txt under Resources/ beside the build is a TextAsset; a Sprite, or an AudioClip when no type is asked, is a blank placeholder named after its path.</summary>
		public static Object Load(string path, Type type = null)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (File.Exists(file))
				return new TextAsset { name = path, text = File.ReadAllText(file).Trim() };
			if (type == null)
				return new AudioClip { name = path };
			return type == typeof(Sprite) ? new Sprite { name = path } : null;
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	/// <summary>Kept as name=value lines in a file in the save folder, read and written on each call.</summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static string Get(string key) { string value; return Read().TryGetValue(key, out value) ? value : null; }

		static void Set(string key, IFormattable value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString(null, CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}
}
