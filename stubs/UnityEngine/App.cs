// Part of the plain stand-in of the Unity 4 engine: time, input, screen, application, prefs, logging
// and coroutine handles.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled by timeScale: at 0, WaitForSeconds and all movement stop.</summary>
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static Touch[] frameTouches = new Touch[0];
		internal static HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();

		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static Touch GetTouch (int index) { return frameTouches[index]; }
		public static bool GetKeyDown (KeyCode key) { return frameKeys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields that start at 800 by 480; in Unity they report the real screen
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";

		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit ()
		{
			Engine.Log("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Engine.prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Engine.prefs[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Log(message == null ? "Null" : message.ToString());
		}

		public static void LogError (object message)
		{
			Engine.Log("error: " + message);
		}

		/// <summary>
		/// Draws nothing here; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}
}
