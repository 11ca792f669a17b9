// Stand-in for Unity 4's Time, Input, PlayerPrefs, QualitySettings, Screen, Application and
// Debug: plain holders of what is set, with input fed by the host. Written from what the game's
// scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space, Tab, F9 }

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; set; }

		public static void Press(string name) { if (held.Add(name)) down.Add(name); }
		public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Clear() { held.Clear(); EndFrame(); axes.Clear(); mousePosition = Vector3.zero; }

		/// <summary>
		/// A button never pressed reads as up here, and an axis never set reads as 0, while Unity
		/// throws for names missing from its input settings.
		/// </summary>
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
		/// <summary>
		/// Save writes nothing, so prefs last only while the process runs, whereas Unity stores
		/// them on disk.
		/// </summary>
		public static void Save() { }
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering;
		public static int antiAliasing;
		public static float shadowDistance;
		public static int vSyncCount;
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		public static bool showCursor = true;
		public static bool lockCursor;
		public static Resolution[] resolutions
		{
			get
			{
				return new[] {
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1600, height = 900 },
					new Resolution { width = 1920, height = 1080 } };
			}
		}
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			if (Application.loadedLevelName != null) PlayerLoop.Print("Screen.SetResolution " + width + " X " + height + (fullscreen ? " full screen" : " windowed"));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }
		public static void LoadLevelAsync(string name) { PlayerLoop.levelToLoad = name; }
		public static void Quit()
		{
			PlayerLoop.Print("Application.Quit");
			PlayerLoop.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Print(message == null ? "Null" : message.ToString()); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
