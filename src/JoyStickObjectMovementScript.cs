/*
 * Moves a CharacterController from the joystick offset and from forward/back flags set by arrow
 * keys or button hooks. Each Update takes the larger absolute joystick axis as a speed factor,
 * moves along the facing direction by the sign of y, yaws by x, and applies jump and gravity
 * through Move. The flags persist until the matching key release or stop call. It also eases
 * Time.timeScale back toward 1 while not paused.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class JoyStickObjectMovementScript : MonoBehaviour {

    bool forwordMove, backMove;
	// player controller
	GameObject player;

	// script that has the JOYSTICK logic
	public GameObject moveJoystickObject;

	// animator
	Animator animator;


	// joystick script
	JoyStick moveJoystick;

	// speed of the player
	public float speed=5f;
	float finalSpeed;
	public float jumpSpeed;

	int enemyLayer;
	int obstaclelayer;
	GameObject[] List_of_Animals;
	GameObject[] List_of_rabbit;
	GameObject[] List_of_goats;
	/// <summary>
	/// Only y is used: jump sets it, gravity lowers it 13 units per second each frame, Move applies
	/// it.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;
	CharacterController character;
	Vector3 velocity;
	/// <summary>
	/// can jump or not
	/// </summary>
	bool canJump = true;
	int hitCount;
	bool notify;
	bool show;
	RaycastHit hit;
    float distance;

	void Start() {
		// reference for animator
		animator = GetComponent<Animator> ();

		// reference for JOYSTICK scripts
		moveJoystick = moveJoystickObject.GetComponent<JoyStick> ();


		character = GetComponent<CharacterController> ();
	
	}


					
	//Player Jump function
	public void JumbButton_OnClick(GameObject sender) {
		moveDirection.y = jumpSpeed;
	}


	// Update is called once per frame
	void Update() {
		if (Constants.gameover || Constants.gamecomplete) {
			finalSpeed = 0;
		}

		// get the max position of the JOYSTICK as a combination of both x and y
		Vector2 posVect = new Vector2 (Mathf.Abs (moveJoystick.GetPosition ().x), Mathf.Abs (moveJoystick.GetPosition ().y));


		// combination of both x and y for JOYSTICK
		finalSpeed = speed * ((posVect.x > posVect.y) ? posVect.x : posVect.y);

        // Eases time back to normal: from 0.4, adding 0.03 a frame reaches 1 in 20 frames, then
        // caps.
        if (Time.timeScale < 1 && !Constants.gamepause)
        {
            Time.timeScale += 0.03f;
            if (Time.timeScale > 1)
            {
                Time.timeScale = 1;
            }
        }
        // Joystick y picks only the direction along forward; speed uses the larger axis, so speed
        // 5 and stick (0.2, -0.6) moves backward at 3.
        Vector3 currentDir = transform.TransformDirection(Vector3.forward);
        if (moveJoystick.GetPosition().y > 0)
        {
            character.SimpleMove(currentDir * finalSpeed);
        }
        else if (moveJoystick.GetPosition().y < 0)
        {
            character.SimpleMove(currentDir * -finalSpeed);
        }
		

        // Turns by the normalized x in degrees each frame, so full deflection turns 1 degree per
        // frame regardless of frame time.
        transform.Rotate(0, moveJoystick.GetPosition().x, 0);

        if (Input.GetButtonDown("Jump"))
        {
            moveDirection.y = jumpSpeed;
        }
        // Apply gravity to our velocity to diminish it over time
        moveDirection.y -= 13 * Time.deltaTime;

        // Move our character!
        character.Move(moveDirection * Time.deltaTime);
        // Arrow keys latch the same flags the button hooks set; either source keeps moving until
        // released.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            forwordMove = true;
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            forwordMove = false;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            backMove = true;
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            backMove = false;
        }
        if (forwordMove)
        {
            // Footstep audio plays only when SoundEnabled is 0, the value the menus use for sound
            // on.
            if (PlayerPrefs.GetInt("SoundEnabled") == 0 && !GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Play();
            // Fixed speed 3, separate from finalSpeed, and called in addition to any joystick move
            // this frame.
            character.SimpleMove(currentDir * 3.0f);
        }
        if (backMove)
        {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0 && !GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Play();
            character.SimpleMove(currentDir * -3.0f);
        }
        if (Mathf.Abs (moveJoystick.GetPosition ().y) > 0) {
			if(Mathf.Abs (moveJoystick.GetPosition ().y) < 0.3f){
			}


		} 
		
		if (Mathf.Abs (moveJoystick.GetPosition ().y) >= 0.3f) {
		} else if (moveJoystick.GetPosition ().y <= 0.008) {		
		}


	
		
	}


	/// <summary>
	/// Casts from 0.45 units above the pivot, down then forward, each up to 2.5 units; true if
	/// either hits.
	/// </summary>
	public bool CheckRaycasting(){
        Vector3 newPosition = new Vector3(transform.position.x, transform.position.y + 0.45f, transform.position.z);

         if (Physics.Raycast(newPosition, transform.TransformDirection(Vector3.down), out hit, 2.5f))
         {
            return true;
        }
        else if (Physics.Raycast(newPosition, transform.TransformDirection(Vector3.forward), out hit, 2.5f))
        {

            Debug.Log("Hit Tag " + hit.transform.tag);
    
            return true;
        }
        else
        {
           return false;
        }
	}

    public void ForwordMove()
    {
        forwordMove = true;
    }
    public void ForwordMoveStop()
    {
        forwordMove = false;
    }
    public void BackwordMove()
    {
        backMove = true;
    }
    public void BackwordMoveStop()
    {
        backMove = false;
    }
}
