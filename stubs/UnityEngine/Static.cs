// Stand-in for the Unity engine: its static services (time, input, application, prefs, screen, settings). State only.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		internal static double now;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	// GetButtonDown and GetMouseButtonDown are true in the one frame after the host presses.
	public static class Input {
		static HashSet<string> pressed = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();

		public static void PressButton(string buttonName) { pressed.Add(buttonName); }
		public static void PressMouseButton(int button) { pressed.Add("mouse " + button); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }

		internal static void BeginFrame() {
			down = pressed;
			pressed = new HashSet<string>();
		}

		internal static void EndFrame() { down.Clear(); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');

		// Outside a frame the level loads at once; inside one, at the frame's end.
		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
			if (!Engine.inFrame) Engine.Load();
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>
		/// Unity also closes the player; this stub only sends OnApplicationQuit, so the process
		/// keeps running.
		/// </summary>
		public static void Quit() { Engine.Broadcast("OnApplicationQuit"); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Held in memory only, so values are lost when the process ends; Unity keeps them on disk
		/// between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// A prefab kept here is taken out of the scene.
		public static void Add(string path, Object asset) {
			GameObject go = asset as GameObject;
			if (go != null) Engine.Unload(go);
			assets[path] = asset;
		}

		public static Object Load(string path, Type systemTypeInstance) {
			Object asset;
			return assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Physics {
		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful }

	public static class QualitySettings {
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
	}

	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}
}
