// Stand-in for the Unity engine, which is not rebuilt here: the members that the scripts in src/ call,
// plus the few fields through which a host feeds a frame its input and reads what was asked. What the
// engine would draw or do is printed as one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	/// <summary>
	/// A texture is known by its resource path; its pixels are never read.
	/// </summary>
	public class Texture2D : Object
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"({x}, {y}, {width}, {height})");
		}
	}

	public enum KeyCode
	{
		Escape,
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large,
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public class MonoBehaviour : Object
	{
		/// <summary>
		/// Gives each public GUIStyle field that is null a new style, as the engine's serializer does
		/// for the fields set in the Inspector.
		/// </summary>
		public MonoBehaviour()
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(this) == null) {
					field.SetValue(this, new GUIStyle());
				}
			}
		}

		/// <summary>
		/// Runs the routine up to its first yield; nothing resumes it later.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			routine.MoveNext();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		private static float current = 1;

		public static float volume
		{
			get { return current; }
			set {
				current = value;
				Console.WriteLine(FormattableString.Invariant($"AudioListener.volume {value}"));
			}
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	/// <summary>
	/// Strings kept in PlayerPrefs.json beside the program, read at its start and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		private static readonly Dictionary<string, string> strings = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

		public static string GetString(string key)
		{
			return strings.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(strings));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The texture whose file is Resources/path.png beside the program, or null when there is none.
		/// </summary>
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D(path) : null;
		}
	}

	public static class Input
	{
		// Set by the host for each frame: the key released in it and the GUI point tapped in it, if any.
		public static KeyCode? releasedKey;
		public static (float x, float y)? click;

		public static bool GetKeyUp(KeyCode key)
		{
			return releasedKey == key;
		}
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture2D image)
		{
			Console.WriteLine("GUI.DrawTexture " + position + " " + Name(image));
		}

		public static void Box(Rect position, string text)
		{
			Console.WriteLine("GUI.Box " + position);
		}

		/// <summary>
		/// True when this frame's click lies inside the rect and no earlier control took it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			bool clicked = Input.click is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
			if (clicked) {
				Input.click = null;
			}
			Console.WriteLine("GUI.Button " + position + " " + Name(style.normal.background) + (clicked ? " clicked" : ""));
			return clicked;
		}

		private static string Name(Texture2D texture)
		{
			return texture == null ? "(no texture)" : texture.name;
		}
	}

	public static class Application
	{
		// Read by the host: whether a quit was asked, and the level whose load was asked, if any.
		public static bool quitAsked;
		public static string levelAsked;

		public static void Quit()
		{
			quitAsked = true;
			Console.WriteLine("Application.Quit");
		}

		public static void LoadLevel(string name)
		{
			levelAsked = name;
			Console.WriteLine("Application.LoadLevel " + name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Console.WriteLine("Handheld.SetActivityIndicatorStyle " + style);
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("Handheld.StartActivityIndicator");
		}
	}
}
