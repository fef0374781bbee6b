using UnityEngine;

public class OpenDoor : MonoBehaviour {

	float nextFire;
	float fireRate=10;
	float distance=9;
	float swingStep;
	public GameObject position;
	// Use this for initialization
	void Start () {
	
		// Stores the door's closed rotation so it can be restored when the player walks away.
		position.transform.rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {

		if(GameObject.Find("Player")!=null)
		distance = Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position);

		// swingStep grows by one each frame up to 15, so the door turns 1 + 2 + ... + 15 = 120 degrees
		// about z.
		if(distance<4 && swingStep<15)
		{
			swingStep++;
			transform.Rotate (new Vector3 (0, 0, swingStep));
			
		}
		else if(distance>6 && swingStep>0 && Constants.anim)
		{
			
			swingStep=0;
			transform.rotation=position.transform.rotation;
		}
	
	
	
	}
}
