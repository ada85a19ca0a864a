// Stand-in for the Unity engine (UnityEngine): time, screen, input, levels, saved settings, sound,
// resources and the immediate-mode GUI, with only the members the scripts call. The class Engine
// at the end is the engine's own part, used by example/ and the tests: one frame, input for the
// next frame, and what the last frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>Game time: the scaled seconds since the level was built.</summary>
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>Holds what Engine.Press gave for this frame.</summary>
	public static class Input
	{
		internal static readonly List<object> pressed = new List<object>();

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetButton(string buttonName) { return pressed.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
	}

	/// <summary>No scenes to load: LoadLevel records the level and counts the loads.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int loads { get; internal set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loads++;
		}
	}

	/// <summary>Kept in the plain file PlayerPrefs.txt in the working folder, a key and its value a line, written on Save.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ??= File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static string GetString(string key) { return Prefs.GetValueOrDefault(key, ""); }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Resources
	{
		/// <summary>A file of that name in the Resources folder beside the program, as a texture; else null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
			return found ? new Texture { name = path } : null;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py)
		{
			return px >= x && px < x + width && py >= y && py < y + height;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth;
		public float fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	/// <summary>Draws nothing: each texture drawn is recorded by name, and a button takes this frame's click when it holds it.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image == null)
				Console.WriteLine("[engine] warning: GUI.DrawTexture was given a null texture");
			else
				Engine.drawn.Add(image.name);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			DrawTexture(position, image);
			return Button(position, string.Empty, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Engine.click is (float x, float y) && position.Contains(x, y))
			{
				Engine.click = null;
				return true;
			}
			return false;
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	/// <summary>No device: the activity indicator is not shown.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>The engine's own part: the level's objects, in the order they were made, and its frame loop.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(float due, Action action)> later = new List<(float, Action)>();
		internal static (float x, float y)? click;
		/// <summary>The names of the textures the last frame's OnGUI passes drew, in order.</summary>
		public static readonly List<string> drawn = new List<string>();

		/// <summary>Starts an empty level with that build index, as loading it would: game time 0, timeScale 1.</summary>
		public static void Reset(int level)
		{
			objects.Clear();
			later.Clear();
			drawn.Clear();
			Input.pressed.Clear();
			click = null;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = level;
			Application.loads = 0;
		}

		/// <summary>A key (KeyCode) or a button ("Fire1", "Fire2") pressed in the next frame.</summary>
		public static void Press(object keyOrButton)
		{
			Input.pressed.Add(keyOrButton);
		}

		/// <summary>A click in the next frame at a GUI point, from the top left.</summary>
		public static void Click(float x, float y)
		{
			click = (x, y);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			drawn.Clear();
			Each("Start", true);
			Each("Update", false);
			foreach (var due in later.Where(l => l.due <= Time.time).OrderBy(l => l.due).ToList())
			{
				later.Remove(due);
				due.action();
			}
			Each("LateUpdate", false);
			Each("OnGUI", false);
			Input.pressed.Clear();
			click = null;
		}

		internal static void Later(float seconds, Action action)
		{
			later.Add((Time.time + seconds, action));
		}

		/// <summary>Start runs once, on the frame a script is first found enabled; the rest run on started scripts only.</summary>
		static void Each(string message, bool starting)
		{
			foreach (GameObject o in objects.ToArray())
				foreach (var script in o.components.OfType<MonoBehaviour>().ToArray())
					if (o.activeInHierarchy && script.enabled && script.started != starting)
					{
						script.started = true;
						script.Call(message);
					}
		}
	}
}
