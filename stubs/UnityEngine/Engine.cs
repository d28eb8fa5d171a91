// Stand-in for Unity's engine services (Application, Time, Input, Screen, Debug, PlayerPrefs,
// Resources, yield instructions, WWW): plain versions that read and write Host's state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.platform; } }
		public static string dataPath { get { return Host.dataPath; } }
		public static string persistentDataPath { get { return Host.persistentDataPath; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }

		/// <summary>Applied at the end of the frame: the scene's objects are destroyed.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Host.LoadLevel(name, op);
			return op;
		}
		/// <summary>
		/// Only sets a flag for the host; unlike Unity, where Quit ends the player, the program
		/// keeps running here.
		/// </summary>
		public static void Quit() { Host.quitRequested = true; }

		/// <summary>No renderer here: writes a blank 1x1 PNG (relative names go under persistentDataPath).</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, BlankPng);
		}
		private static readonly byte[] BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
	}

	public static class Time
	{
		public static float time { get { return Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
		public static float realtimeSinceStartup { get { return Host.realtime; } }
		/// <summary>
		/// A fixed third of a second with no setter, unlike Unity, where this limit can be set.
		/// </summary>
		public static float maximumDeltaTime { get { return 0.3333333f; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		/// <summary>
		/// Only button 0 is ever reported down here, unlike Unity, which also reports the other
		/// mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && (Host.mouseHeld || Host.mouseDown); }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key) && !Host.keysLastFrame.Contains(key); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message); }
		/// <summary>
		/// Written exactly like Log, with no error marking, unlike Unity, which logs this as an
		/// error.
		/// </summary>
		public static void LogError(object message) { Write(message); }
		private static void Write(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Host.log.Add(text);
			Console.WriteLine(text);
		}
	}

	/// <summary>In memory, for one run of the host.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> gValues = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return gValues.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { gValues[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return gValues.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { gValues[key] = value; }
		public static void DeleteAll() { gValues.Clear(); }
	}

	public static class Resources
	{
		/// <summary>What the host registered under path, else a blank placeholder (missing art).</summary>
		public static Object Load(string path)
		{
			if (Host.resources.TryGetValue(path, out Object asset)) return asset;
			GameObject blank = Host.Prefab(path.Substring(path.LastIndexOf('/') + 1));
			Host.resources[path] = blank;
			return blank;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>
	/// Reads file:// URLs, and jar:file://PACKAGE!/ENTRY, where the package is a folder (the
	/// Android stand-in's unpacked apk). As in Unity, the download is done from the next frame on,
	/// and until then bytes is empty.
	/// </summary>
	public class WWW
	{
		public readonly string url;
		private readonly byte[] data;
		private readonly int startFrame = Host.frameCount;
		public byte[] bytes { get { return isDone ? data : new byte[0]; } }
		public bool isDone { get { return Host.frameCount > startFrame; } }

		public WWW(string url)
		{
			this.url = url;
			string path = url;
			if (path.StartsWith("jar:file://"))
			{
				path = path.Substring("jar:file://".Length);
				int bang = path.IndexOf("!/");
				path = Path.Combine(path.Substring(0, bang), path.Substring(bang + 2));
			}
			else if (path.StartsWith("file://")) path = path.Substring("file://".Length);
			// A file that cannot be read gives empty bytes and no error is reported, unlike
			// Unity's WWW, which sets its error text.
			try { data = File.ReadAllBytes(path); }
			catch (IOException) { data = new byte[0]; }
		}
	}
}
