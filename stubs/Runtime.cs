// Stand-in for Unity's runtime statics: Time, Screen, Application, PlayerPrefs, Debug and Input (with the host's setters).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>Seconds since the current scene loaded.</summary>
		public static float timeSinceLevelLoad => (float)(Engine.now - Engine.loaded);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless something assigns them; Unity reports the real screen or
		/// window size through read-only properties.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool showCursor = true;
	}

	public enum SystemLanguage { Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => loadedLevel < Engine.BuildList.Length ? Engine.BuildList[loadedLevel] ?? "" : "";
		/// <summary>Settable by the host.</summary>
		public static SystemLanguage systemLanguage { get; set; }
		public static int targetFrameRate = -1;
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void LoadLevel(string name)
		{
			int i = Array.IndexOf(Engine.BuildList, name);
			if (i < 0 || name == "") Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(i);
		}
		public static void OpenURL(string url) => Engine.Record("OpenURL " + url);
		public static void Quit() => Engine.Record("Quit");
	}

	/// <summary>An in-memory store for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		/// <summary>Settable by the host.</summary>
		public static bool isDebugBuild { get; set; }
		public static void Log(object message)
		{
			Engine.Log.Add(message + "");
			Console.WriteLine(message);
		}
		/// <summary>
		/// Errors go through Log into Engine.Log and the console like any message; Unity tags them
		/// as errors.
		/// </summary>
		public static void LogError(object message) => Log(message);
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, KeypadEnter,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Joystick1Button0, Joystick1Button1
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>A finger on the screen; the host fills it in.</summary>
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<object> held = new HashSet<object>(), down = new HashSet<object>(), up = new HashSet<object>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] fingers = new Touch[0];
		public static Vector3 mousePosition { get; private set; }

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			axes.Clear();
			fingers = new Touch[0];
			mousePosition = Vector3.zero;
		}
		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
		static void Set(object control, bool pressed)
		{
			if (pressed && held.Add(control)) down.Add(control);
			if (!pressed && held.Remove(control)) up.Add(control);
		}

		// The host's setters.
		public static void SetKey(KeyCode key, bool pressed) => Set(key, pressed);
		public static void SetButton(string buttonName, bool pressed) => Set(buttonName, pressed);
		public static void SetMouseButton(int button, bool pressed) => Set(button, pressed);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetMousePosition(Vector3 position) => mousePosition = position;
		public static void SetTouches(params Touch[] touches) => fingers = touches;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k);
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		/// <summary>
		/// A name that was never set gives 0 here, and GetButtonDown gives false; Unity throws an
		/// ArgumentException for axes and buttons not set up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetMouseButtonDown(int button) => down.Contains(button);
		internal static bool GetMouseButtonUp(int button) => up.Contains(button);
		public static bool anyKeyDown => down.Count > 0;
		public static int touchCount => fingers.Length;
		public static Touch[] touches => fingers.ToArray();
		public static Touch GetTouch(int index) => fingers[index];
	}
}
