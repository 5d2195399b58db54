// Stand-in for the UnityEngine scripting API (the older one: GUITexture, GUIText,
// Application.LoadLevel). Not the engine: only the members that the game's scripts and the host
// call, and a plain frame loop (Engine) in place of the engine's. What the engine would show or
// play is printed, a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) { return (object)o != null; }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.now + time)); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal bool activeSelf = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }
		public void SetActive(bool value) { activeSelf = value; }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Engine.objects.Where(o => o.IsIn(this)).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		bool IsIn(GameObject root) { return this == root || transform.parent != null && transform.parent.gameObject.IsIn(root); }

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToList()) Engine.Call(component, methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("[sound] " + clip.name); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }

	/// <summary>What the player does this frame; the host sets it, and the frame's end clears it.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static bool fullScreen;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Engine.nextScene = name; }
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static void Quit() { Console.WriteLine("[quit]"); Engine.quit = true; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Resources
	{
		/// <summary>The file of that name in the Resources folder beside the build, as a clip.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}

	/// <summary>
	/// The engine's loop. Scenes are registered by name; each frame starts and updates the
	/// behaviours of the objects that were active when it began, in the order the objects were
	/// created, then fires the Invokes that are due in scaled time, then loads the scene asked for.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string nextScene;
		internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double now;

		/// <summary>Runs one frame of dt seconds; true when it ends by loading a scene.</summary>
		public static bool Step(float dt)
		{
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
			{
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (!o.activeInHierarchy || !b.enabled) continue;
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}
			}
			Input.keyDown = KeyCode.None;
			Input.mouseDown = Input.mouseUp = false;
			if (Time.timeScale > 0)
			{
				now += dt * Time.timeScale;
				foreach (var due in invokes.Where(i => i.due <= now).ToList())
				{
					invokes.Remove(due);
					Call(due.target, due.method);
				}
			}
			string scene = nextScene;
			nextScene = null;
			if (scene == null) return false;
			if (!scenes.ContainsKey(scene))
			{
				Console.WriteLine("[scene] " + scene + " is not in the build");
				return false;
			}
			objects.RemoveAll(o => !o.kept);
			invokes.RemoveAll(i => !i.target.gameObject.kept);
			Application.loadedLevelName = scene;
			Console.WriteLine("[scene] " + scene);
			scenes[scene]();
			return true;
		}

		/// <summary>Calls a script's method by name, private ones too; what it throws is logged, as the engine does.</summary>
		internal static void Call(object target, string method)
		{
			try
			{
				target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("[error] " + e.InnerException);
			}
		}
	}
}
