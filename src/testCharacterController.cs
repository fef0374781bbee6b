/*
 * Applies gravity to a CharacterController: each frame the vertical speed drops by 13 per second
 * and the controller moves by that velocity.
 */
using UnityEngine;

public class testCharacterController : MonoBehaviour {


	public  CharacterController character;
	public Vector3 direction = Vector3.zero;
	
	void Start () {
		character = GetComponent<CharacterController>();
	}
	
	
	void Update () {
		direction.y -= 13 * Time.deltaTime;
		character.Move(direction * Time.deltaTime);
		Debug.Log ("character " + character.isGrounded);
	}
	
	public void test(){
	}
}
