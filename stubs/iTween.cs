// Stand-in for iTween, the tweening plug-in: MoveTo moves the object to the point over that many
// seconds of game time, fast at first and slowing as it arrives (the plug-in's default ease out);
// the camera fades draw nothing.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// A new move on an object replaces the one it was making.
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween old = target.GetComponent<iTween>();
		if (old != null) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
	}

	public static void CameraFadeAdd() { Debug.Log("iTween.CameraFadeAdd"); }
	public static void CameraFadeFrom(Hashtable args) { Debug.Log("iTween.CameraFadeFrom"); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
		transform.position = from + (to - from) * (t < 1 ? 1 - (float)System.Math.Pow(2, -10 * t) : 1);
		if (t >= 1) Destroy(this);
	}
}
