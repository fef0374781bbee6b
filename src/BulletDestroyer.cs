using UnityEngine;

public class BulletDestroyer : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// One timer only; the bullet is destroyed 1.5 s after its first frame.
		if(!IsInvoking("AutoDestruct")){
			Invoke("AutoDestruct",1.5f);
		}
	}
	void AutoDestruct(){
		Destroy(gameObject);
	}
}
