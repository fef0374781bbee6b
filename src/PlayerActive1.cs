/*
 * Runs a level picker driven by mouse raycasts rather than UI button events. Start resets the
 * shared Constants to level 1 values, makes the first ten level tiles clickable by giving each a
 * BoxCollider, and starts or stops the screen's audio from the saved sound setting. Each frame,
 * Update checks Escape and, on a left click, casts a ray from HUDCamera and acts on the tag of the
 * object hit. Level tags store the chosen level's objective, enemy count, time and score in
 * Constants and PlayerPrefs. "Next" then loads the objective scene, "Back" returns to the main
 * menu, and "up" and "down" page through the level tiles.
 */
using UnityEngine;

public class PlayerActive1 : MonoBehaviour {
	/// <summary>
	/// Level1 to Level11 are the tiles paged by the up and down tags, with four per page on the
	/// first two pages and three on the last.
	/// </summary>
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;

	/// <summary>
	/// Camera used to turn the mouse position into the ray for picking.
	/// </summary>
	public Camera HUDCamera;
	private int UnlockedLevel; 
	public GameObject Level;
	private int numberOfLevels = 11;
	public GameObject Loading;
	public GameObject backButton;
 
	int temp;
	/// <summary>
	/// Page index for the level tiles: 0 shows Level1 to Level4, 1 shows Level5 to Level8, and 2
	/// shows Level9 to Level11.
	/// </summary>
	int downNumber;
	int upNumver;
	GameObject up;
	GameObject down;

	public GameObject[] LevelsArray;
	public AudioClip buttonSound;
	public AudioClip levelselectSound;

	// Use this for initialization
	void Start () {

		// These level 1 values hold until a level tile is clicked; Timing here is 100, while
		// clicking tile "1" sets 300.
		Constants.Level = 1;
		Constants.enemyPerLevel=2;
		Constants.Timing = 100f;
		Constants.Steering_Flag=true;
		// Writes 1 only when the key is absent, so an existing saved value is kept.
		if(!PlayerPrefs.HasKey(Constants.Player_Last_Unlock))
		{
			PlayerPrefs.SetInt(Constants.Player_Last_Unlock,1);
		}
		// Fixed at 10 rather than read from the saved key, so the first ten children of Level
		// always have child 0 hidden and a BoxCollider added, which lets the raycast in Update hit
		// them. The loop adds nothing to later children.
		UnlockedLevel = 10;
		for(int i=0;i<Level.transform.GetChildCount();i++)
		{
			if(i<UnlockedLevel)
			{
				Debug.Log(UnlockedLevel);
				Level.transform.GetChild (i).transform.GetChild(0).gameObject.SetActive(false);
				Level.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
			}
		}

		if (PlayerPrefs.GetInt ("SoundEnabled") == 1) {
			GetComponent<AudioSource> ().Stop ();
		} else {
			GetComponent<AudioSource> ().Play ();
		}

		Constants.objectiveText="Drive car to safe point and Kill all 4 Criminals and save the civilians!";
	}
	
	// Update is called once per frame
	void Update () {
		// Escape loads the main menu directly, without playing a sound.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray inputRay = HUDCamera.ScreenPointToRay (Input.mousePosition);

			// Any hit plays the level select sound when the saved sound value is 0, before the tag
			// is checked, so Back, Next and paging clicks play it alongside their button sound.
			if (Physics.Raycast (inputRay, out hit)) {

				if (PlayerPrefs.GetInt ("SoundEnabled") == 0) {
					GetComponent<AudioSource> ().PlayOneShot (levelselectSound);
				}
				
				// Each level tag from "1" to "10" sets the objective text, level number, enemies
				// per level, a "score" value in PlayerPrefs and a time limit of 300 for levels 1
				// to 7 and 500 for levels 8 to 10. Nothing loads here; the values wait for a Next
				// click.
				if (hit.transform.tag == "1") {
					Constants.objectiveText="Drive car to safe point and Kill all 4 Criminals and save the civilians!";
					Constants.Steering_Flag=true;
					Constants.Level=1;
					Constants.enemyPerLevel=2;
					PlayerPrefs.SetInt("score",2);
					Constants.Timing=300;
						
				}else if (hit.transform.tag == "2") {
					Constants.objectiveText="Drive car to safe point and kill all 7 Criminals with 1 Head Shot to save civilians !";
					Constants.Steering_Flag=true;
					Constants.Level=2;
					Constants.enemyPerLevel=3;
					PlayerPrefs.SetInt("score",4);
					Constants.Timing=300;
				}else if (hit.transform.tag == "3") {
					Constants.objectiveText="Drive car to safe point and Kill 8 Criminals and save Civilians in time to Complete Level!";
					Constants.Steering_Flag=true;
					Constants.Level=3;
					PlayerPrefs.SetInt("score",5);
					Constants.Timing=300;
					Constants.enemyPerLevel=5;
					
				}else if (hit.transform.tag == "4") {
					Constants.objectiveText="Drive car to safe point and Kill all 10 Criminals to save life of Civilians!";
					Constants.Steering_Flag=true;
					Constants.Level=4;
					PlayerPrefs.SetInt("score",6);
					Constants.Timing=300;
					Constants.enemyPerLevel=6;
					
				}else if (hit.transform.tag == "5") {
					Constants.objectiveText=" Drive car to safe point and Kill 8 Enemies and save Civilians in time to Complete Level!";
					Constants.Steering_Flag=true;
					Constants.Level=5;
					PlayerPrefs.SetInt("score",8);
					Constants.Timing=300;
					Constants.enemyPerLevel=6;
					
				}else if (hit.transform.tag == "6") {
					Constants.objectiveText="Drive car to safe point and Kill 12 Enemies with minimum 2 Head Shots in time to Complete Level!";
					Constants.Steering_Flag=true;
					Constants.Level=6;
					PlayerPrefs.SetInt("score",10);
					Constants.Timing=300;
					Constants.enemyPerLevel=7;
					
				}else if (hit.transform.tag == "7") {
					Constants.objectiveText="Drive car to safe point and Its a big challenge for you to drive car to safe point and Kill all 14 Criminals!";
					Constants.Steering_Flag=true;
					Constants.Level=7;
					PlayerPrefs.SetInt("score",8);
					Constants.Timing=300;
					Constants.enemyPerLevel=10;
					
				}else if (hit.transform.tag == "8") {
					Constants.objectiveText="Drive car to safe point and Kill 6 Enemies with only Head Shots and save life of Civilians!";
					Constants.Steering_Flag=true;
					Constants.Level=8;
					PlayerPrefs.SetInt("score",10);
					Constants.enemyPerLevel=12;
					Constants.Timing=500;
					
				}else if (hit.transform.tag == "9") {
					Constants.objectiveText="Drive car to safe point and Kill 15 Enemies with 3 Head Shots and save life of Civilians!";
					Constants.Steering_Flag=true;
					Constants.Level=9;
					PlayerPrefs.SetInt("score",6);
					Constants.Timing=500;
					Constants.enemyPerLevel=18;
					
				}else if (hit.transform.tag == "10") {
					Constants.objectiveText="Drive car to safe point and Kill 20 Enemies with 6 Head Shots and save life of Civilians!";
					Constants.Steering_Flag=true;
					Constants.Level=10;
					Constants.Timing=500;
					Constants.enemyPerLevel=15;
					PlayerPrefs.SetInt("score",20);
					
				}else if (hit.transform.tag == "Back") {
					// Sets level 0 and the static MainMenu.hzapp flag to false before loading the
					// main menu.
					Constants.Level=0;

					if(PlayerPrefs.GetInt("SoundEnabled") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(buttonSound);
					}
					MainMenu.hzapp=false;
					Application.LoadLevel ("MainMenu");	
				}
				else if (hit.transform.tag == "videobutton") {
					Debug.Log ("Video button pressed");
				}
				else if (hit.transform.tag == "Next") {
					Debug.Log("Constants.Level  "+Constants.Level);

					if(PlayerPrefs.GetInt("SoundEnabled") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(buttonSound);
					}
					// Loads the objective scene with whatever values the last level click stored,
					// or the Start defaults if none was clicked.
					Application.LoadLevel("ObjectiveScene");	
				}

				// Paging is checked after the tag chain above, as separate ifs. "down" adds 1 to
				// downNumber: reaching 1 shows Level5 to Level8 and reaching 2 shows Level9 to
				// Level11. At any other value the tiles stay as they were while the counter still
				// changes.
				if (hit.transform.tag == "down") {
					if(PlayerPrefs.GetInt("SoundEnabled") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(buttonSound);
					}
					downNumber++;
					
					if(downNumber==1)
					{
						Level1.SetActive(false);
						Level2.SetActive(false);
						Level3.SetActive(false);
						Level4.SetActive(false);
						Level5.SetActive(true);
						Level6.SetActive(true);
						Level7.SetActive(true);
						Level8.SetActive(true);
						Level9.SetActive(false);
						Level10.SetActive(false);
						Level11.SetActive(false);
					}
					if(downNumber==2)
					{
						Level1.SetActive(false);
						Level2.SetActive(false);
						Level3.SetActive(false);
						Level4.SetActive(false);
						Level5.SetActive(false);
						Level6.SetActive(false);
						Level7.SetActive(false);
						Level8.SetActive(false);
						Level9.SetActive(true);
						Level10.SetActive(true);
						Level11.SetActive(true);
					}
				}
					
				// "up" subtracts 1 from downNumber: reaching 1 shows Level5 to Level8 again and
				// reaching 0 shows Level1 to Level4, while other values change no tiles.
				if (hit.transform.tag == "up") {
					if(PlayerPrefs.GetInt("SoundEnabled") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(buttonSound);
					}
					downNumber--;
					
					if(downNumber==1)
					{
						Level1.SetActive(false);
						Level2.SetActive(false);
						Level3.SetActive(false);
						Level4.SetActive(false);
						Level5.SetActive(true);
						Level6.SetActive(true);
						Level7.SetActive(true);
						Level8.SetActive(true);
						Level9.SetActive(false);
						Level10.SetActive(false);
						Level11.SetActive(false);
					}
					if(downNumber==0)
					{
						Level1.SetActive(true);
						Level2.SetActive(true);
						Level3.SetActive(true);
						Level4.SetActive(true);
						Level5.SetActive(false);
						Level6.SetActive(false);
						Level7.SetActive(false);
						Level8.SetActive(false);
						Level9.SetActive(false);
						Level10.SetActive(false);
						Level11.SetActive(false);
					}									
				}
			}
		}

	}

	/// <summary>
	/// Shows the loading panel and hides the back button.
	/// </summary>
	void LoadingScreen()
	{
		Loading.SetActive (true);
		backButton.SetActive(false);
	}
}
