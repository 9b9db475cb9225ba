// Stand-in for the Unity engine's static services: input, screen, time, maths, log, application,
// player prefs (in memory) and resources (the art is missing: each path gives a blank sprite).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;

		public Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
		{
			this.phase = phase;
			position = new Vector2(x, y);
			deltaPosition = new Vector2(dx, dy);
			deltaTime = Time.deltaTime;
		}
	}

	/// <summary>The touches and keys of the current frame, set by the host before Engine.Frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>(), keysUp = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;

		public static float time { get { return (float)Engine.now; } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static List<int> levelsLoaded = new List<int>();
		public static List<string> openedURLs = new List<string>();
		public static bool quit;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// Destroys every object that DontDestroyOnLoad did not keep; the host then builds the level.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			levelsLoaded.Add(index);
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.transform.parent && !go.keepOnLoad)
					Object.Destroy(go);
		}

		public static void Quit() { quit = true; }

		public static void OpenURL(string url) { openedURLs.Add(url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key) { return values.GetValueOrDefault(key); }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save() { }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path, Type type) { return new Sprite(path); }
	}
}
