// Stand-in for the Unity engine's services: time, input, screen, PlayerPrefs (in memory), Application, Resources, Debug, layers and immediate-mode GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// 0.02 s a frame with one fixed step a frame; timeScale 0 stops fixed steps and scaled time.
	public static class Time
	{
		public const float FrameTime = 0.02f;
		public static float timeScale = 1;
		internal static bool InFixedStep;
		internal static double ScaledTime;
		internal static double RealTime;

		public static float deltaTime { get { return InFixedStep ? fixedDeltaTime : FrameTime * timeScale; } }
		public static float fixedDeltaTime { get { return FrameTime; } }
		public static float realtimeSinceStartup { get { return (float)RealTime; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	// Set by the host between frames; Down and Up last one frame.
	public static class Input
	{
		internal static Vector3 MousePosition;
		internal static bool MouseHeld;
		internal static bool MouseDown;
		internal static bool MouseUp;
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return MousePosition; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && MouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && MouseUp; }
		public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		private static T Get<T>(string key, T default_value)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : default_value;
		}

		public static int GetInt(string key, int default_value = 0) { return Get(key, default_value); }
		public static float GetFloat(string key, float default_value = 0) { return Get(key, default_value); }
		public static string GetString(string key, string default_value = "") { return Get(key, default_value); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22
	}

	public class AsyncOperation
	{
		internal string SceneName;
		internal int Steps;
		public int priority;
		public bool allowSceneActivation = true;
		public bool isDone;

		// Loading halts at 0.9 while activation is held back, as Unity's does.
		public float progress { get { return this.isDone ? 1 : Math.Min(0.9f, this.Steps / 10f); } }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Japanese when LANG starts with "ja", else English.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG");
				return lang != null && lang.StartsWith("ja", StringComparison.Ordinal) ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		public static void LoadLevel(string name)
		{
			Engine.PendingScene = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation { SceneName = name };
			Engine.Loading.Add(operation);
			return operation;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	// Every asset is a blank placeholder of the asked type, named after its path.
	public static class Resources
	{
		private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type type)
		{
			Object asset;
			string key = type.FullName + ":" + path;
			if (!Assets.TryGetValue(key, out asset) || asset == null)
			{
				if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
				{
					GameObject prefab = Engine.Asset(new GameObject(path));
					asset = type == typeof(GameObject) ? (Object)prefab : prefab.AddComponent(type);
				}
				else
				{
					asset = (Object)Activator.CreateInstance(type, true);
					asset.name = path;
				}
				Assets[key] = asset;
			}
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Layer 0 is Default; the project's own layers are numbered from 8 in the order they are asked for.
	public static class LayerMask
	{
		private static readonly List<string> Names = new List<string> { "Default" };

		public static int NameToLayer(string layer_name)
		{
			if (!Names.Contains(layer_name))
			{
				Names.Add(layer_name);
			}
			int index = Names.IndexOf(layer_name);
			return index == 0 ? 0 : index + 7;
		}
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public bool wordWrap;
	}

	// Rectangles are in GUI space: origin top left, y down.
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		// True when a press lands in its rectangle.
		public static bool Button(Rect position, string text)
		{
			Vector2 point = new Vector2(Input.MousePosition.x, Screen.height - Input.MousePosition.y);
			return Input.MouseDown && position.Contains(point);
		}
	}
}
