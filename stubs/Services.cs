// Stand-in for the game engine's services (UnityEngine): application, saved settings, input,
// screen and console. Input and the screen are set by whoever plays the engine's part; there is
// no device behind them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, WindowsEditor, OSXEditor }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The pages OpenURL was asked for; there is no browser.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static event Action quitting;
		public static event Action<string> logMessageReceived;

		public static int loadedLevel { get { return SceneManager.loadedLevel; } }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { SceneManager.LoadScene(SceneManager.scenes[index]); }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { if (quitting != null) quitting(); }

		internal static void Log(string message) { if (logMessageReceived != null) logMessageReceived(message); }
	}

	/// <summary>Kept in memory for the whole run.</summary>
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message.ToString()); }
		/// <summary>Draws only in the editor's scene view, which there is none of.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>
	/// Fingers and keys as set for the coming frame. A finger that began or moved stays down, still,
	/// until it ends; a key is down for one frame. The mouse follows the fingers, as the engine
	/// simulates it from touches; the arrow keys drive the Horizontal axis.
	/// </summary>
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly List<KeyCode> keys = new List<KeyCode>();
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static float GetAxis(string axisName)
		{
			if (axisName != "Horizontal") return 0;
			return (GetKeyDown(KeyCode.RightArrow) ? 1 : 0) - (GetKeyDown(KeyCode.LeftArrow) ? 1 : 0);
		}

		public static bool GetMouseButton(int button) { return touches.Any(t => t.phase < TouchPhase.Ended); }
		public static bool GetMouseButtonDown(int button) { return touches.Any(t => t.phase == TouchPhase.Began); }
		public static bool GetMouseButtonUp(int button) { return touches.Any(t => t.phase == TouchPhase.Ended); }

		internal static void EndFrame()
		{
			keys.Clear();
			touches.RemoveAll(t => t.phase >= TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary, fingerId = touches[i].fingerId };
		}
	}
}
