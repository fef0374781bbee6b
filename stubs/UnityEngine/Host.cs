// Engine stand-in: the host calls. These are not engine API; they do what the engine's player
// does for a game (scenes in build order, resources, frames, input, screen, messages, saved
// settings) and let the host and tests see what the stand-in kept (sounds, links, labels).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static int loadedIndex = -1, pendingLoad = -1;
		internal static bool quit;
		internal static string openedURL;
		internal static int oneShots;
		internal static List<string> labels = new List<string>();

		public static bool Quit { get { return quit; } }
		public static string OpenedURL { get { return openedURL; } }
		public static int OneShots { get { return oneShots; } }
		public static List<string> Labels { get { return labels; } }
		public static string SceneName { get { return Application.loadedLevelName; } }
		public static GameObject[] Objects() { return GameObject.Live().ToArray(); }

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void RegisterResource(string path, Object asset) { Resources.assets[path] = asset; }

		// Takes an object and its children out of the scene, as an asset that Instantiate copies.
		public static T Prefab<T>(T asset) where T : Object
		{
			Unlist((asset as GameObject ?? (asset as Component).gameObject).transform);
			return asset;
		}

		static void Unlist(Transform t)
		{
			GameObject.all.Remove(t.gameObject);
			foreach (Transform child in t.children) Unlist(child);
		}

		// Empties the stand-in: no scenes, objects, timers, input or resources; time back at 0.
		public static void Reset()
		{
			foreach (GameObject g in GameObject.all.ToList()) g.Remove();
			scenes.Clear(); destroys.Clear(); Resources.assets.Clear(); labels.Clear();
			MonoBehaviour.coroutines.Clear(); MonoBehaviour.invocations.Clear();
			loadedIndex = pendingLoad = -1;
			quit = false; openedURL = null;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.keysDown.Clear(); Input.keysUp.Clear(); Input.axes.Clear(); Input.buttons.Clear(); Input.buttonsBefore.Clear(); Input.touches.Clear();
			Input.mouseHeld = Input.mouseWasHeld = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			UnityEngine.Screen.width = 800; UnityEngine.Screen.height = 480;
		}

		// Replaces the scene now, as a load at the end of a frame does.
		public static void Load(string name)
		{
			Application.LoadLevel(name);
			LoadPending();
		}

		static void LoadPending()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject g in GameObject.all.ToList()) g.Remove();
			destroys.Clear();
			loadedIndex = index;
			scenes[index].Value();
		}

		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live<Behaviour>().Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (Behaviour b in Live<Behaviour>().Where(b => !b.started && b.enabled))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (Behaviour b in Live<Behaviour>().Where(b => b.started && b.enabled)) Call(b, "Update");
			foreach (Coroutine c in MonoBehaviour.coroutines.ToList())
				if (!c.done && c.owner.gameObject.activeInHierarchy && Time.frameCount >= c.resumeFrame && Time.time >= c.resumeAt) MonoBehaviour.Step(c);
			MonoBehaviour.coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour.Invocation i in MonoBehaviour.invocations.ToList())
			{
				if (Time.time < i.due || i.owner.destroyed || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.repeat < 0) MonoBehaviour.invocations.Remove(i);
				else i.due += Math.Max(i.repeat, 1e-4f);
				i.owner.Call(i.method);
			}
			foreach (Behaviour b in Live<Behaviour>().Where(b => b.started && b.enabled)) Call(b, "LateUpdate");
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
			{
				destroys.Remove(d);
				d.Key.Remove();
				if (d.Key is Component c) c.gameObject.components.Remove(c);
			}
			Input.keysDown.Clear(); Input.keysUp.Clear(); Input.touches.Clear();
			Input.mouseWasHeld = Input.mouseHeld;
			Input.buttonsBefore = new HashSet<string>(Input.buttons);
			if (pendingLoad >= 0) LoadPending();
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		static List<T> Live<T>() where T : Component
		{
			return GameObject.Live().SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		static void Call(Behaviour b, string method)
		{
			if (b is MonoBehaviour m && !b.destroyed && b.gameObject.activeInHierarchy) m.Call(method);
		}

		// Sends a message such as OnApplicationPause or an animation event; a method that returns
		// IEnumerator starts as a coroutine.
		public static object Send(MonoBehaviour target, string method, params object[] args) { return target.Call(method, args); }

		// Input of the next frame: keys go down or up for that frame alone; the mouse, axes and
		// buttons hold until changed.
		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
		public static void Mouse(Vector3 position, bool held) { Input.mousePosition = position; Input.mouseHeld = held; }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Button(string name, bool held) { if (held) Input.buttons.Add(name); else Input.buttons.Remove(name); }
		public static void Touches(params Touch[] touches) { Input.touches = touches.ToList(); }

		public static void Screen(int width, int height) { UnityEngine.Screen.width = width; UnityEngine.Screen.height = height; }
		public static void Platform(RuntimePlatform platform) { Application.platform = platform; }
		public static void Seed(int seed) { Random.source = new System.Random(seed); }

		// Names the file that PlayerPrefs.Save writes and reads back its values; null keeps them
		// in memory only. ClearPrefs forgets every value.
		public static void PrefsFile(string path) { PlayerPrefs.file = path; PlayerPrefs.Load(); }
		public static void ClearPrefs() { PlayerPrefs.values.Clear(); }
	}
}
