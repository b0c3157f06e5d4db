// Stand-in for the Unity engine: time, levels, saved prefs, resources, input, immediate GUI,
// rendering, sound and 2D physics, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed sixtieth of a second scaled by timeScale, whereas Unity
		/// measures the real time of each frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only prints the address, whereas Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Opened " + url); }
		public static void Quit() { Console.WriteLine("The game quit."); Engine.Quit = true; }
	}

	/// <summary>Saved in a plain key=value file in the current folder, read and written on each call.</summary>
	public static class PlayerPrefs
	{
		const string File = "playerprefs.txt";

		static Dictionary<string, int> Read()
		{
			if (!System.IO.File.Exists(File)) return new Dictionary<string, int>();
			return System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key) { return Read().TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class TextAsset : Object { public string text; }

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Material : Object { }

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (typeof(T) == typeof(TextAsset)) return new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) } as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = Path.GetFileName(path) } as T;
			return null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, whereas Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { Engine.GuiLabels.Add(text); }

		public static bool Button(Rect position, Texture image)
		{
			return Engine.guiPass && Engine.guiClick.HasValue && position.Contains(Engine.guiClick.Value);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Renderer : Component { public Material material; }

	public class MeshRenderer : Renderer
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class TextMesh : Component { public string text; }

	public enum CameraClearFlags { Skybox, SolidColor }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>
		/// Mass is ignored here, whereas Unity divides the force by the body's mass.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime); }
	}
}
