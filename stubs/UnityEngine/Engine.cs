// Stand-in for the Unity engine: time, input, settings, the application, and the engine's own part that loads
// scenes by number and runs their scripts frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Each frame is a fixed 0.02 s step scaled by timeScale, and unscaled time is that same
		/// step, where Unity measures the real time of each frame.
		/// </summary>
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
		public static float unscaledDeltaTime { get { return fixedDeltaTime; } }
	}

	// A tap or a key lasts one frame.
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool mouse;
		internal static KeyCode key;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse; }
		public static bool GetKeyDown(KeyCode code) { return code == key; }
	}

	// Kept in a plain text file, one KEY=VALUE a line, so a setting is there in the next run.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return Prefs.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); Save(); }

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Prefs) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	// No store, browser or process exit here: each is printed, and Quit marks the game as quit.
	public static class Application {
		public static int loadedLevel;
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit() { Console.WriteLine("quit"); Engine.quit = true; }
		public static void LoadLevel(int index) { Engine.next = index; }
	}

	public static class Engine {
		public static Action<int> build;
		public static bool quit;
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal static int next = -1;

		static List<GameObject> Tree(GameObject go, List<GameObject> list) {
			list.Add(go);
			foreach (Transform child in go.transform.children) Tree(child.gameObject, list);
			return list;
		}

		// Puts an object and its children in the scene.
		public static List<GameObject> Add(GameObject go) {
			List<GameObject> tree = Tree(go, new List<GameObject>());
			scene.AddRange(tree);
			return tree;
		}

		internal static void Awake(IEnumerable<GameObject> objects) {
			foreach (GameObject go in objects)
				foreach (Component c in go.components.ToArray()) Call(c, "Awake");
		}

		public static void Call(Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
		}

		public static void Load(int level) {
			foreach (GameObject go in scene) go.destroyed = true;
			scene.Clear();
			dying.Clear();
			next = -1;
			Console.WriteLine("scene " + level);
			Application.loadedLevel = level;
			build(level);
			Awake(scene.ToArray());
		}

		public static void Tap(Vector3 position) { Input.mousePosition = position; Input.mouse = true; }
		public static void Key(KeyCode code) { Input.key = code; }

		public static void Frame() {
			List<Component> all = new List<Component>();
			foreach (GameObject go in scene) all.AddRange(go.components);
			foreach (Component c in all)
				if (!c.started) { c.started = true; Call(c, "Start"); }
			if (Time.timeScale > 0f)
				foreach (Component c in all) Call(c, "FixedUpdate");
			foreach (Component c in all) Call(c, "Update");
			foreach (Component c in all) Call(c, "LateUpdate");
			Input.mouse = false;
			Input.key = KeyCode.None;
			foreach (GameObject go in dying.ToArray())
				foreach (GameObject g in Tree(go, new List<GameObject>()))
					if (scene.Remove(g)) { g.destroyed = true; Console.WriteLine("removed " + g.name); }
			dying.Clear();
			if (next >= 0) Load(next);
		}
	}
}
