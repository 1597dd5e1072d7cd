// Stand-in for the Unity engine (not Unity): time, input, the device and stored data. The host
// sets what a device would report (keys, touches, screen, reachability, platform).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { A = 'a', D = 'd', S = 's', W = 'w' }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return held.Contains(((char)key).ToString()); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Host: holds a key down ("a", "d", "w", "s") until Release.</summary>
		public static void Press(string name) { held.Add(name); }
		public static void Release(string name) { held.Remove(name); }

		/// <summary>Host: the fingers on the screen this frame.</summary>
		public static void SetTouches(params Touch[] now)
		{
			touches.Clear();
			touches.AddRange(now);
		}

		internal static void Clear()
		{
			held.Clear();
			touches.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Unity reports the real screen height and does not let scripts set it; this stub gives
		/// 1080 until the host sets another value.
		/// </summary>
		public static int height { get; set; } = 1080;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { Android, IPhonePlayer, WebGLPlayer, WindowsPlayer }

	public static class Application
	{
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool quitAsked { get; internal set; }

		/// <summary>
		/// Unity closes the player on Quit; this stub only records the request in quitAsked.
		/// </summary>
		public static void Quit() { quitAsked = true; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run, unlike Unity, which saves PlayerPrefs
		/// to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		/// <summary>The text asset Resources/&lt;path&gt;.txt beside the build, or null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
