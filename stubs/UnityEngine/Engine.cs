// Stand-in for the Unity engine, which can't be had here: GUI, input, screen, time, saved values,
// and the calls that reach out of the game (addresses, quitting, levels, the log).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Records what each call drew, in screen pixels under the current matrix.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static Rect OnScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
		}

		public static void Label(Rect position, string text, GUIStyle style) => Host.drawn.Add($"label \"{text}\" {style.name} at {OnScreen(position)}");

		public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add($"texture {image.name} at {OnScreen(position)}");

		// True when this frame's click falls inside the button on screen.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = OnScreen(position);
			Host.drawn.Add($"button {style.name} at {onScreen}");
			return Input.click is Vector3 click && onScreen.Contains(click);
		}
	}

	public enum KeyCode { Escape = 27 }

	// Answers from what the host queued for this frame.
	public static class Input
	{
		internal static Vector3? click;
		internal static int touches;
		internal static readonly List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount => touches;
		public static bool GetMouseButtonDown(int button) => button == 0 && click != null;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Game time moves a fixed frame step of 1/30 s, scaled by timeScale.
	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime => timeScale / 30;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// Kept in memory; an unset key reads 0 or empty.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Tell($"log: {message}");
	}

	public static class Application
	{
		public static void OpenURL(string url) => Host.Tell($"open {url}");
		public static void Quit() => Host.Tell("quit");
		// The level loads at the end of the frame.
		public static void LoadLevel(string name) => Host.pendingLevel = name;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	// The loading spinner has no screen to turn on here.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}
}
