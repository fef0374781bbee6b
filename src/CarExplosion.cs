using UnityEngine;

/// <summary>
/// Unity runs Start and Update only while this component is enabled.
/// </summary>
public class CarExplosion : MonoBehaviour {
	/// <summary>
	/// Public, so Unity serializes it and the Inspector can edit it.
	/// </summary>
	public int carHitCounter;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
