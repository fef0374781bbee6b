// Engine stand-in: the static services the scripts call (time, input, scenes, saved settings,
// maths, random numbers, resources, ray tests, GUI). Host.cs sets what the player would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseWasHeld;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> buttons = new HashSet<string>(), buttonsBefore = new HashSet<string>();
		internal static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// Only button 0 ever counts as held here, in this query and the two below; Unity also
		/// reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseWasHeld; }
		public static float GetAxis(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0; }
		public static bool GetButton(string button) { return buttons.Contains(button); }
		public static bool GetButtonDown(string button) { return buttons.Contains(button) && !buttonsBefore.Contains(button); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get { return Host.loadedIndex; } }
		public static string loadedLevelName { get { return Host.loadedIndex < 0 ? "" : Host.scenes[Host.loadedIndex].Key; } }
		public static void LoadLevel(string name) { LoadLevel(Host.scenes.FindIndex(s => s.Key == name)); }
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Count) Debug.Log("Scene " + index + " is not in the build order");
			else Host.pendingLoad = index;
		}
		public static void Quit() { Host.quit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Host.openedURL = url; Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		static T Get<T>(string key, T fallback) { return values.TryGetValue(key ?? "", out object v) && v is T t ? t : fallback; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key ?? ""] = value; }
		public static void SetFloat(string key, float value) { values[key ?? ""] = value; }
		public static void SetString(string key, string value) { values[key ?? ""] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key ?? ""); }

		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture))));
		}

		internal static void Load()
		{
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				string key = Uri.UnescapeDataString(p[1]), text = Uri.UnescapeDataString(p[2]);
				values[key] = p[0] == "i" ? int.Parse(text) : p[0] == "f" ? float.Parse(text, System.Globalization.CultureInfo.InvariantCulture) : (object)text;
			}
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float LerpAngle(float a, float b, float t)
		{
			// Two angles exactly 180 apart turn by -180 here: a=0, b=180 gives (180+540)%360-180 =
			// -180, where Unity turns by +180.
			float delta = ((b - a) % 360 + 540) % 360 - 180;
			return a + delta * Clamp(t, 0, 1);
		}

		// A critically damped spring toward target that settles in about smoothTime seconds.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity, this has no maxSpeed limit and no clamp that keeps the result from
			// passing the target.
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();
		public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1, while Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		/// <summary>
		/// Ignores type for a registered path, where Unity returns null if the asset is of another
		/// type. A missing Sprite yields a new Sprite named after the last path part instead of
		/// null.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			if (o == null && type == typeof(Sprite)) o = new Sprite { name = path.Split('/').Last() };
			return o;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			// With no layer mask, every layer is tested here, while Unity's default mask skips the
			// Ignore Raycast layer.
			return Cast(new Ray(origin, direction), 0, float.PositiveInfinity, -1, out hit);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			return Cast(new Ray(origin, direction), 0, maxDistance, -1, out hit);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, 0, float.PositiveInfinity, -1, out hit); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			return Cast(new Ray(origin, direction), radius, maxDistance, -1, out hit);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			return Cast(new Ray(origin, direction), radius, maxDistance, layerMask, out hit);
		}

		// Each active box collider is tested in its own space; a sphere cast grows the box by the
		// radius. A ray that starts inside a box does not hit it.
		static bool Cast(Ray ray, float radius, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject g in GameObject.Live())
			{
				if ((layerMask & (1 << g.layer)) == 0) continue;
				foreach (BoxCollider box in g.components.OfType<BoxCollider>().Where(b => b.enabled && !b.destroyed))
				{
					Transform t = box.transform;
					Quaternion back = Quaternion.Inverse(t.rotation);
					Vector3 o = back * (ray.origin - t.position), d = back * ray.direction;
					Vector3 scale = t.lossyScale, c = Vector3.Scale(box.center, scale);
					Vector3 half = Vector3.Scale(box.size, scale) / 2 + Vector3.one * radius;
					float near = float.NegativeInfinity, far = maxDistance;
					if (!Slab(o.x - c.x, d.x, Math.Abs(half.x), ref near, ref far) || !Slab(o.y - c.y, d.y, Math.Abs(half.y), ref near, ref far)
						|| !Slab(o.z - c.z, d.z, Math.Abs(half.z), ref near, ref far) || near < 0 || near >= hit.distance) continue;
					hit = new RaycastHit { collider = box, distance = near, point = ray.GetPoint(near) };
				}
			}
			return hit.collider != null;
		}

		static bool Slab(float o, float d, float half, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return Math.Abs(o) <= half;
			float a = (-half - o) / d, b = (half - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing, unlike Unity; the text is only added to the list that the host reads as
		/// Labels.
		/// </summary>
		public static void Label(Rect position, string text) { Host.labels.Add(text); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
