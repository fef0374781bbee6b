using UnityEngine;

public class TyreRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins at 500 degrees per second around the local x axis.
		this.transform.Rotate(Vector3.right * Time.deltaTime *500);
	}
}
