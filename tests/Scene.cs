using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty stand-in with the host's scenes registered, no saved values and
/// the game-wide values as at launch.
/// </summary>
public abstract class Scene
{
	protected const float Step = 0.02f;
	static readonly System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object> launch =
		typeof(Constants).GetFields().Where(f => f.IsStatic).ToDictionary(f => f, f => f.GetValue(null));

	protected Scene()
	{
		Host.Reset();
		foreach (var field in launch) field.Key.SetValue(null, field.Value);
		Host.PrefsFile(null);
		Host.Seed(1);
		Scenes.Register();
		MoPubAds.Calls.Clear();
		GameAnalyticsSDK.Wrapper.GA_Wrapper.Events.Clear();
	}

	protected static void Open(string scene)
	{
		Host.Load(scene);
		Host.Frame(Step);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	// The screen point of a spot seen by a camera at the origin that looks down +z.
	protected static Vector3 ScreenPoint(Vector3 p)
	{
		float tan = (float)System.Math.Tan(System.Math.PI / 6), aspect = (float)Screen.width / Screen.height;
		return new Vector3((p.x / p.z / tan / aspect + 1) / 2 * Screen.width, (p.y / p.z / tan + 1) / 2 * Screen.height, 0);
	}

	protected static GameObject Make(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}
}
