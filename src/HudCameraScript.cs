using UnityEngine;

/// <summary>
/// Truck HUD. Touches are raycast from HudCamera onto button colliders, and public methods serve UI
/// buttons. direction cycles 0 → 1 → -1 → 0: gear2 is neutral (0), gear1 forward (1) and gear3
/// reverse (-1).
/// </summary>
public class HudCameraScript : MonoBehaviour {
	public GameObject gear1;//gear 1 
	public GameObject gear2;
	public GameObject gear3;//gear 3
	public Camera HudCamera;//hd camera
	public GameObject raceButton;//race button
	public GameObject breakButton;//break button
	public GameObject gearButton;//gear button
	
	public GameObject hudObj;//hud object for pointing
	
	public GameObject Truck;//truck
	public static float outsideCamHeight=6;//outside camera height  above truck
	RaycastHit hit;//ray cast
	Ray myRay;//to create ray from hudcamera
	public float direction;//direction for gear
	public AudioClip breakClip;// break sound
	public AudioSource raceAudioSource;//race sound
	
	public DriveScript driveScript;//drive controller
	
	private Ray ray;//another from tocuh
	private Touch touch;//to store player touch
	
	private bool racePressed;//to check if race is pressed
	void Awake () {
	}
	// Use this for initialization
	void Start () {
		gear1.SetActive (false);//gear1
		gear2.SetActive (true);//gear2 is for 0 direction
		gear3.SetActive (false);//gear3
	}
	
	// Update is called once per frame
	void Update () {
	
		// Looked up every frame; the scene must hold an object tagged Truck that carries a
		// DriveScript.
		Truck=GameObject.FindGameObjectWithTag("Truck");//get truck
		driveScript=(DriveScript)Truck.GetComponent("DriveScript");//get its driving script
		Debug.Log (driveScript);//print on console
		for(int i = 0; i < Input.touchCount; ++i) {
				// Construct a ray from the current touch coordinates
				touch = Input.GetTouch (i);
				ray = HudCamera.ScreenPointToRay (touch.position);
				// A touch that hits no collider is ignored, including its Ended phase, so the
				// release reset in touchEndFunctions does not run for it.
				if (Physics.Raycast (ray, out hit)) {
					if(touch.phase==TouchPhase.Began){//if player touch is began
						touchBegainFunctions(hit);}//call tochbegin function

					if(touch.phase==TouchPhase.Ended){//if player touch ended

						touchEndFunctions(hit);//touchend function
					}
				}
		}
		myRay=HudCamera.ScreenPointToRay(Input.mousePosition);//raycast from hudcamera to detecct the hit
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp(0)) {//if ray cast hits and player mouse is up

			BtnFunctions(hit); //button functions
		}
	}
	
	private void touchBegainFunctions(RaycastHit mhit){
		if (mhit.collider.gameObject == raceButton.gameObject) {//raycast hit and player touches race button
			startFunction();//function for engine start
			raceButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Race1", typeof(Sprite))as Sprite;//load race sprite
			// The accelerator takes the gear direction: in neutral, race gives 0, and in reverse
			// it gives -1.
			driveScript.accelerator=direction;//acellerator is equal to direction
			driveScript.raceOn=true;//raceon is true
			playRaceSound();//race sound
		}
		
		if (mhit.collider.gameObject == breakButton.gameObject) {//if player hits break button
			breakButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Break1", typeof(Sprite))as Sprite;//break sprite
			playBreakSound();//play break sound
			driveScript.applyBreak();//apply break
		}
		
		
	}
	private void touchEndFunctions(RaycastHit mhit){
		if (hit.collider.gameObject == gearButton.gameObject) {//if player hits gear button
			// Same cycle as GearButtonPressed, but it swaps the button sprite instead of toggling
			// the gear objects; both paths share direction.
			if(direction==0){//if direction is 0
				gearButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Gear1", typeof(Sprite))as Sprite;//sprite gear 1
				direction=1;}//direction 1
			else if(direction==1){//if direction is 1
				gearButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Gear3", typeof(Sprite))as Sprite;//sprite gear3
				direction=-1;}//direction -1 revese
			else if(direction==-1){//if direction is -1
				
				gearButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Gear2", typeof(Sprite))as Sprite;//sprite gear2
				
				direction=0;}
			
		}
		// Runs for every touch that ends on any collider, not only on a button, releasing race and
		// brake.
		raceButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Race", typeof(Sprite))as Sprite;//sprite of race when player leaves touch
		breakButton.GetComponent<SpriteRenderer>().sprite=Resources.Load("2D/GamePlay/Break", typeof(Sprite))as Sprite;//sprite of break when player leaves touch
		
		// SoundToggle 1 means sound on here, unlike the SoundEnabled == 0 rule in the other
		// scripts.
		if(PlayerPrefs.GetInt("SoundToggle")==1){raceAudioSource.Stop();//stop race audio source if sound toggle pref is 1
			Debug.Log ("This Method");}
		driveScript.accelerator=0f;//diactivate accelerator
		driveScript.raceOn=false;//race off
		driveScript.releaseBreak();//realease break
	}
	
	private void startFunction(){//start function for engine
		// Only switches the engine from 0 to 1; nothing here turns it off.
		if (driveScript.engineStart == 0f) {//engine is off
						driveScript.engineStart=1f;//set engine on
				}
	}
	
	public void playBreakSound(){//play break sound
		if(PlayerPrefs.GetInt("SoundToggle")==1){//sound toggle is 1
		GetComponent<AudioSource>().PlayOneShot(breakClip); }//play sound
	}
	
	public void playRaceSound(){//play race sound
		if(PlayerPrefs.GetInt("SoundToggle")==1){raceAudioSource.Play();//play race
			Debug.Log ("This Method");}
	}
	
	private void BtnFunctions (RaycastHit mhit)
	{
		
		
		
	}
	
	
	
	
	
	///////////////////////////////////3d UI Button Codes////////////////
	public void race(){//on race
		racePressed=true;//race function
		startFunction();//start engine
		driveScript.accelerator=direction;//set accelerator to direction
		driveScript.raceOn=true;//set race on to true
		playRaceSound();//race sound play
	}
	/// <summary>
	/// Stops the race sound whatever SoundToggle holds.
	/// </summary>
	public void raceFinsih(){
		racePressed=false;//racefinish
		driveScript.accelerator=0f;//release accelerator
		raceAudioSource.Stop();//stop race sound
	}
	public void brake(){
		// The sound needs speed above 10 and a Sound pref of 0, and playBreakSound also needs
		// SoundToggle 1.
		if(driveScript.busSpeed>10 && PlayerPrefs.GetInt("Sound")==0)//if bus speed is greater than 10 
		{playBreakSound();}
		driveScript.raceOn=false;//raceon is false
		driveScript.applyBreak();//apply break
	}
	public void brakeFinsih(){//finish the brake
		Debug.Log ("brake finished");
		driveScript.accelerator=0f;
		// After the brake is released, raceOn is true again but the accelerator stays at 0 until
		// race is pressed.
		driveScript.raceOn=true;
		driveScript.releaseBreak();
	}
	
	public void GearButtonPressed(){
		if (direction == 0) {//direction 0
			gear1.SetActive(true);//gear 1 active
			gear2.SetActive(false);
			gear3.SetActive(false);
			direction=1;//drection 1
		} else if (direction == 1) {
			gear1.SetActive(false);
			gear2.SetActive(false);
			gear3.SetActive(true);//gear 3 
			direction=-1;//reverse direction
		} else if (direction == -1) {
			gear1.SetActive(false);
			gear2.SetActive(true);
			gear3.SetActive(false);
			direction=0;//drection 0
		}
	}
	
	
}
