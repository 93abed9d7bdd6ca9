// Stand-in for the game engine's (UnityEngine's) time, input, application, saved prefs, GUI, art and
// sound: blank placeholders and plain values that the console start reads and prints; not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Texture2D : Object { }

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public class Animation : Component
	{
		/// <summary>Stand-in only: the clip that plays, or null.</summary>
		public string playing;

		public void Play(string animation) { playing = animation; }

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Time
	{
		public static float time, deltaTime, smoothDeltaTime, timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The start sets the input for one frame.</summary>
	public static class Input
	{
		public static string keyDown;
		public static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(string name) { return keyDown == name; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int targetFrameRate;

		public static void Quit() { Engine.quit = true; }

		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }

		/// <summary>Builds the scene again at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.level = name; }
	}

	public static class Screen
	{
		public static int width, height;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	/// <summary>Kept in a small text file, one "key value" a line; a missing key is 0.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Stand-in only: where the file lies.</summary>
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static int GetInt(string key) { return Read().TryGetValue(key, out var value) ? value : 0; }

		public static void SetInt(string key, int value)
		{
			var all = Read();
			all[key] = value;
			File.WriteAllLines(path, all.Select(p => p.Key + " " + p.Value));
		}

		static Dictionary<string, int> Read()
		{
			return File.Exists(path) ? File.ReadLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
	}

	/// <summary>Labels are recorded with the colour they were drawn in.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color contentColor = Color.white;

		public static void Label(Rect position, string text) { Engine.labels.Add((text, contentColor)); }
	}
}
