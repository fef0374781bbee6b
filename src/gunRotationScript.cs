using UnityEngine;

public class gunRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins at 50 degrees per second around the local z axis.
		transform.Rotate(Vector3.forward * Time.deltaTime *50);
	}
}
