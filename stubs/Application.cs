// Stand-in for the Unity engine: Application, and Engine, the engine's loop that the start in
// example/ drives. Unity itself can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		// The folder for saved data; the start and the tests point it at one.
		public static string persistentDataPath = ".";

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) { Engine.pending = index; }

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.names, name)); }

		public static void Quit() { Engine.quit = true; }

		// A phone opens the URL in its browser; here it is printed.
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
	}

	public static class Engine {
		// The loaded level's objects, in the order its builder made them.
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string[] names;
		internal static int pending = -1;
		private static Action[] builders;
		private static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		private static int frames;

		// Registers the levels by build index and name, each with its builder, and loads the first.
		public static void Begin(string[] levelNames, Action[] levelBuilders) {
			names = levelNames;
			builders = levelBuilders;
			quit = false;
			Application.LoadLevel(0);
			Load();
		}

		public static void Frame(Touch[] touches, bool escape) {
			Input.touches = touches;
			Input.escape = escape;
			frames++;
			Time.time = frames / 60f;
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled) script.Call("Update");
			}
			Load();
		}

		// As in Unity, a level loads at the end of the frame that asked for it. Start runs here,
		// before the first Update, so the level is started before its screen is printed.
		private static void Load() {
			if (pending < 0) return;
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled) script.Call("OnDisable");
			}
			objects.Clear();
			Application.loadedLevel = pending;
			pending = -1;
			builders[Application.loadedLevel]();
			scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts) {
				script.Call("Awake");
				if (script.enabled) script.Call("OnEnable");
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled) script.Call("Start");
			}
		}
	}
}
