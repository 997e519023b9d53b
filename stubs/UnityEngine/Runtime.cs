// Stand-in for the Unity engine: time, screen, input, settings, application, logging, resources, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 and read-only here, while Unity's fixedDeltaTime defaults to 0.02 and can
		/// be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		internal static float time;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum KeyCode { Backslash, Return, Escape, Space, Alpha1, Alpha2, P, R, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector3 s_Mouse;
		internal static bool[] s_Buttons = new bool[3], s_LastButtons = new bool[3];
		internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_LastKeys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static Touch[] s_Touches = new Touch[0];
		internal static string[] s_Joysticks = new string[0];

		public static Vector3 mousePosition { get { return s_Mouse; } }
		public static bool GetMouseButton(int button) { return s_Buttons[button] || (button == 0 && s_Touches.Length > 0); }
		public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && !s_LastButtons[button]; }
		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_LastKeys.Contains(key); }
		public static float GetAxis(string axisName) { float v; return s_Axes.TryGetValue(axisName, out v) ? v : 0; }
		public static string[] GetJoystickNames() { return s_Joysticks; }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
	}

	/// <summary>
	/// Keeps only int settings, in memory, and Save does nothing; Unity also stores floats and
	/// strings and writes them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> s_Ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return s_Ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { s_Ints[key] = value; }
		public static bool HasKey(string key) { return s_Ints.ContainsKey(key); }
		public static void Save() { }
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static void LoadLevel(string name) { Engine.s_LevelToLoad = name; }
		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Engine.s_Resources.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
		public static void UnloadUnusedAssets() { }
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type;
		public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
