/*
 * Drifts the object's local x and y back and forth by equal amounts each frame, only while the
 * game is unpaused and unfinished.
 */
using UnityEngine;

public class GunSway : MonoBehaviour {
	private float idleX;
	private float idleY;
	
	private float swayX = 0.45f;
	private float swayY = 0.45f;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!Constants.gamepause && !Constants.gamecomplete && !Constants.gameover) {
			// The offset peaks at 0.45 / 1500 = 0.0003 units per frame and is added to the current
			// position.
			idleX = Mathf.Sin (Time.time * 3.25f) * swayX / 1500;
			idleY = Mathf.Sin (Time.time * 3.25f) * swayY / 1500;
			
			transform.localPosition = new Vector3 (transform.localPosition.x + idleX, transform.localPosition.y + idleY, transform.localPosition.z);
		}
	}
}
