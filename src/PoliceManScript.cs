/*
 * Runs a NavMeshAgent toward destination, playing RunLoop, while it is more than 2 units away.
 * Once within 2 units, it makes a single handover: it hides destination, fades the camera in,
 * moves and turns on the player and its HUD through GameController, stops the agent and hides the
 * third-person player.
 */
using UnityEngine;

public class PoliceManScript : MonoBehaviour {
	UnityEngine.AI.NavMeshAgent agent;
	public Transform destination;
	float distance;

	void Start() {
		agent = GetComponent <UnityEngine.AI.NavMeshAgent>();
		Constants.PlayerActive = false;
	}

	void Update() {		
		distance = Vector3.Distance (destination.position, transform.position);
		if (distance > 2.0f) {
			this.gameObject.GetComponent<Animation>().Play("RunLoop");
			agent.SetDestination (destination.position);
		} else if (distance <= 2.0f && Constants.PlayerActive == false) {
			destination.gameObject.SetActive (false);
			Debug.Log ("Player " + distance);
			Constants.PlayerActive = true;
			iTween.CameraFadeAdd ();
			iTween.CameraFadeFrom (iTween.Hash ("amount", 0.4f));
			GameObject.Find ("GameController").GetComponent<GameController> ().Player.transform.position = destination.transform.position;
			GameObject.Find ("GameController").GetComponent<GameController> ().Player.SetActive (true);
			GameObject.Find ("GameController").GetComponent<GameController> ().UI.SetActive (true);
			GameObject.Find ("GameController").GetComponent<GameController> ().HudCamera.SetActive (true);
			GameObject.Find ("GameController").GetComponent<GameController> ().minimap.SetActive (true);
			GameObject.Find ("GameController").GetComponent<GameController> ().PlayerControls.SetActive (true);
			GameObject.Find ("GameController").GetComponent<GameController> ().joyStick.SetActive (true);
			agent.Stop ();
			GameObject.Find ("GameController").GetComponent<GameController> ().player3rdPerson.SetActive (false);
		}
	}
}
