using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine player's part: loads MainMenu, then takes one command a line from standard
/// input (see README.md) and saves PlayerPrefs at the end of the input.
/// </summary>
public static class Program
{
	const float Step = 0.02f;

	public static void Main()
	{
		Host.PrefsFile(Environment.GetEnvironmentVariable("SHOOTING_RANGE_PREFS") ?? "player.prefs");
		string gdpr = Environment.GetEnvironmentVariable("SHOOTING_RANGE_GDPR");
		if (gdpr != null) MoPubAndroid.IsGdprApplicable = bool.Parse(gdpr);
		Scenes.Register();
		Host.Load("MainMenu");
		Host.Frame(Step);
		Console.WriteLine("scene " + Host.SceneName);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			string scene = Host.SceneName;
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
			if (Host.SceneName == scene) continue;
			Host.Frame(Step);
			Console.WriteLine("scene " + Host.SceneName);
		}
		PlayerPrefs.Save();
	}

	public static void Run(string line)
	{
		if (line == "" || line.StartsWith("#")) return;
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
			case "key":
				Host.KeyDown(Enum.Parse<KeyCode>(arg));
				Host.Frame(Step);
				return;
			case "slide":
				string[] slider = arg.Split(' ');
				Named(slider[0]).GetComponent<Slider>().value = float.Parse(slider[1], CultureInfo.InvariantCulture);
				Host.Frame(Step);
				return;
			case "away":
				Message("OnApplicationFocus", false);
				Message("OnApplicationPause", true);
				Host.Frame(Step);
				return;
			case "back":
				Message("OnApplicationPause", false);
				Message("OnApplicationFocus", true);
				Host.Frame(Step);
				return;
			case "aim":
				Aim(arg);
				return;
			case "wait":
				Host.Run(float.Parse(arg, CultureInfo.InvariantCulture), Step);
				return;
			case "load":
				Host.Load(arg);
				return;
			case "show":
				Show();
				return;
		}
		string[] call = words[0].Split('.');
		if (call.Length != 2) throw new Exception("unknown command " + words[0]);
		MonoBehaviour target = Live().Select(g => g.GetComponent(call[0]) as MonoBehaviour).FirstOrDefault(b => b != null && b.enabled);
		if (target == null) throw new Exception("no active " + call[0]);
		var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == call[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
		if (method == null) throw new Exception(call[0] + " has no method " + call[1] + (arg == null ? "" : " taking one argument"));
		object[] args = method.GetParameters().Select(p => Convert(arg, p.ParameterType)).ToArray();
		method.Invoke(target, args);
		Host.Frame(Step);
	}

	static object Convert(string arg, Type type)
	{
		if (type == typeof(Button)) return Named(arg).GetComponent<Button>();
		if (type == typeof(GameObject)) return Named(arg);
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static GameObject[] Live()
	{
		return Host.Objects();
	}

	static MonoBehaviour[] Scripts()
	{
		return Live().Where(g => g.transform.parent == null).SelectMany(g => g.transform.GetComponentsInChildren<MonoBehaviour>()).Where(b => b.enabled).ToArray();
	}

	// Sends what the phone sends as the app goes away or comes back to every active script.
	static void Message(string method, bool value)
	{
		foreach (MonoBehaviour b in Scripts()) Host.Send(b, method, value);
	}

	// Prefers an object whose board is still standing, so "aim Body" finds the next target.
	static GameObject Named(string name)
	{
		GameObject[] found = Live().Where(g => g.name == name).ToArray();
		if (found.Length == 0) throw new Exception("no active object named " + name);
		return found.FirstOrDefault(g => Root(g).tag != "Kill") ?? found[0];
	}

	static Transform Root(GameObject g)
	{
		Transform t = g.transform;
		while (t.parent != null) t = t.parent;
		return t;
	}

	// Turns the view as dragging the mouse would: the axes of one frame move the player's
	// SmoothRotationScript by the yaw and pitch that face the target.
	public static void Aim(string name)
	{
		Transform eye = Camera.main.transform;
		SmoothRotationScript look = Root(eye.gameObject).GetComponent<SmoothRotationScript>();
		Vector3 to = Named(name).transform.position - eye.position;
		float yaw = (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI);
		float pitch = (float)(-Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) * 180 / Math.PI);
		Vector3 now = look.transform.localEulerAngles;
		float turn = ((yaw - now.y) % 360 + 540) % 360 - 180;
		float nowPitch = now.x > 180 ? now.x - 360 : now.x;
		Host.Axis("Mouse X", turn / look.sensitivityX);
		Host.Axis("Mouse Y", (nowPitch - pitch) / look.sensitivityY);
		Host.Frame(Step);
		Host.Axis("Mouse X", 0);
		Host.Axis("Mouse Y", 0);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Host.SceneName);
		foreach (GameObject g in Live())
		{
			string value = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
			if (value == null && g.GetComponent<Slider>() != null) value = g.GetComponent<Slider>().value.ToString("0.##", CultureInfo.InvariantCulture);
			if (value == null && g.GetComponent<Image>() != null) value = g.GetComponent<Image>().color.ToString();
			if (value == null && g.GetComponent<Button>() != null) value = g.GetComponent<Button>().enabled ? "button" : "button (disabled)";
			if (value != null) Console.WriteLine("  " + g.name + ": " + value);
		}
		Host.Labels.Clear();
		foreach (MonoBehaviour b in Scripts()) Host.Send(b, "OnGUI");
		foreach (string label in Host.Labels) Console.WriteLine("  label: " + label);
	}
}
