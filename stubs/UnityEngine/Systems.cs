// A stand-in for the Unity engine (not Unity): time, screen, application, saved prefs, input,
// the immediate-mode GUI and the enums the scripts use, as plain state the host sets and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Space, A, D, F, P, R, S, W, Z, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, JoystickButton3, JoystickButton4, JoystickButton9 }
	public enum ForceMode { VelocityChange }
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8, FreezeAll = 126 }
	public enum PrimitiveType { Sphere, Cube }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum TouchPhase { Began, Ended }

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Set by Quit for the host to read.
		public static bool quitRequested;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevelAdditive(string name) { Engine.pendingAdditive.Add(name); }
		public static void Quit() { quitRequested = true; }
	}

	// Kept in a text file whose path the host sets: read at first use, written by Save.
	public static class PlayerPrefs
	{
		public static string path;
		static Dictionary<string, int> values;

		/// <summary>
		/// Prefs hold only ints here, and only Save writes the file; Unity also stores floats and
		/// strings and writes prefs when the application quits.
		/// </summary>
		static Dictionary<string, int> Values()
		{
			if(values == null)
			{
				values = new Dictionary<string, int>();
				if(path != null && File.Exists(path))
					foreach(string line in File.ReadAllLines(path))
						values[line.Split('\t')[0]] = int.Parse(line.Split('\t')[1]);
			}
			return values;
		}

		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static int GetInt(string key)
		{
			int v;
			Values().TryGetValue(key, out v);
			return v;
		}

		public static void Save()
		{
			if(path != null)
				File.WriteAllLines(path, Values().Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Read from state the host sets before a frame.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static string[] joystickNames = new string[0];
		public static bool mouseHeld;
		static bool mouseHeldLastFrame;
		public static Vector3 mousePosition;
		public static List<Touch> touches = new List<Touch>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldLastFrame.Contains(key); }
		/// <summary>
		/// Mouse button presses don't count here, unlike Unity's anyKeyDown.
		/// </summary>
		public static bool anyKeyDown { get { return held.Any(k => !heldLastFrame.Contains(k)); } }
		public static string[] GetJoystickNames() { return joystickNames; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseHeldLastFrame; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// There is no smoothing here: both axis reads return the value the host set, while Unity's
		/// GetAxis eases toward the raw input.
		/// </summary>
		public static float GetAxis(string name)
		{
			float v;
			axes.TryGetValue(name, out v);
			return v;
		}

		public static float GetAxisRaw(string name)
		{
			return GetAxis(name);
		}

		internal static void EndFrame()
		{
			heldLastFrame = new HashSet<KeyCode>(held);
			mouseHeldLastFrame = mouseHeld;
		}

		internal static void Reset()
		{
			held.Clear();
			heldLastFrame.Clear();
			axes.Clear();
			joystickNames = new string[0];
			mouseHeld = mouseHeldLastFrame = false;
			mousePosition = Vector3.zero;
			touches.Clear();
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		/// <summary>
		/// The text is only recorded for the host to read, not drawn as in Unity.
		/// </summary>
		public static void Label(Rect position, string text)
		{
			Engine.labels.Add(text);
		}

		// True on the frame mouse button 0 goes down inside the rect; GUI y counts from the top.
		public static bool Button(Rect position, string text)
		{
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class GUILayout
	{
		internal static float nextY;

		// Each button lies 200 by 30 under the previous one of the same OnGUI call.
		public static bool Button(string text)
		{
			nextY += 30;
			return GUI.Button(new Rect(0, nextY - 30, 200, 30), text);
		}
	}
}
