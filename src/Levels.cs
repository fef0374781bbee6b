/*
 * Runs the level-selection screen and writes the chosen level's settings into the shared Constants
 * and PlayerPrefs for the next scene to read. Start resets defaults, ensures an unlock record
 * exists, then walks the Level container's children in order, hiding each lock child and adding a
 * BoxCollider for each index below the stored unlock count, and highlights the newest unlocked
 * entry. SelectedScene is the button callback: it matches the pressed button by name, checks its
 * tag as a level number against the unlock count, stores that level's objective, enemy target,
 * score value and timer, and shows only that level's hover marker. BackPressed or SelectPressed
 * then leaves the scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class Levels : MonoBehaviour {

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
	public GameObject hover1;
	public GameObject hover2;
	public GameObject hover3;
	public GameObject hover4;
	public GameObject hover5;
	public GameObject hover6;
	public GameObject hover7;
	public GameObject hover8;
	public GameObject hover9;
	public GameObject hover10;
	/// <summary>
	/// Highlight objects indexed from 0 for level 1; Start shows entry openedLevels-1.
	/// </summary>
	public GameObject[] hoverArray;
	
	public Camera HUDCamera;
	/// <summary>
	/// Highest unlocked level number, read in Start; SelectedScene compares each button's tag
	/// against it.
	/// </summary>
	int UnlockedLevel;
	int numberOfLevels = 11;
	public GameObject Level;
	public GameObject Loading;
	public GameObject backButton;
	public GameObject selectButton;
	int temp;
	GameObject up;
	GameObject down;
	int downNumber;
	int upNumver;
	/// <summary>
	/// Loop counter kept as a field, so after Start it holds the Level container's child count.
	/// </summary>
	int i;
	/// <summary>
	/// Counts the children opened in Start; a fresh component starts it at 0 on each scene load.
	/// </summary>
	int openedLevels;
    public GameObject[] LevelsArray;
    public AudioClip buttonSound, levelselectSound;

    void Awake()
    {
        // Requests an interstitial ad for this screen before Start runs.
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    }
	void Start () {

		// Defaults kept if no level button is pressed; SelectedScene overwrites them, and
		// Constants.Level is reset after the unlock loop.
		Constants.Level = 1;
		Constants.enemyPerLevel = 5;
        Constants.Timing = 100;
		Constants.Steering_Flag = true;




		// First run: only level 1 is unlocked, so the loop below opens exactly one child.
		if(!PlayerPrefs.HasKey(Constants.Player_Last_Unlock)){
			PlayerPrefs.SetInt(Constants.Player_Last_Unlock,1);
		}

		UnlockedLevel = PlayerPrefs.GetInt(Constants.Player_Last_Unlock);

		//#here i iterate the levels and check whick one is unlocked to get rid of the lock

		for(i = 0; i < Level.transform.childCount; i++){
			
			// Child i stands for level i+1, so with UnlockedLevel 3 children 0, 1 and 2 open and
			// openedLevels ends at 3.
			if((i <  UnlockedLevel)){
				openedLevels++;
                Debug.Log(UnlockedLevel);
				//#Disables the MakingChildren which is lock image

				Level.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);

				//# adds a box collider so the unlocked level can be hit by a raycast
				Level.transform.GetChild (i).gameObject.AddComponent<BoxCollider> ();
			
			}
		}
        // All ten markers start hidden; at most one is shown at a time.
        hover1.SetActive(false);
        hover2.SetActive(false);
        hover3.SetActive(false);
        hover4.SetActive(false);
        hover5.SetActive(false);
        hover6.SetActive(false);
        hover7.SetActive(false);
        hover8.SetActive(false);
        hover9.SetActive(false);
        hover10.SetActive(false);
        // i now equals the Level container's child count.
        Debug.Log("i is "+i);
        // When openedLevels matches the saved unlock, the newest unlocked level is
        // highlighted. hoverArray needs at least that many entries or this index fails.
        if (openedLevels == UnlockedLevel) {
            hoverArray[openedLevels-1].SetActive(true);
        }

        // openedLevels is the smaller of child count and UnlockedLevel; with 11 children and
        // UnlockedLevel 14 it is 11, the equality above fails and no marker is shown.
        Constants.Level = openedLevels;
        // SoundEnabled 1 means muted; any other value, including 0 returned for a missing key,
        // plays the music.
        if (PlayerPrefs.GetInt("SoundEnabled") == 1)
        {
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            GetComponent<AudioSource>().Play();
        }
        // Default objective stored until a level button replaces it.
        Constants.objectiveText = "Drive car to safe point and Kill all 4 Criminals and save the civilians!";
    }
	

	void Update ()
	{
        // Escape, which Unity also raises for the Android back key, returns to gun selection.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("GunSelection");
        }
    }
		
	void LoadingScreen()
	{
		// Shows the loading overlay and hides the back button while the next scene loads.
		Loading.SetActive(true);
		backButton.SetActive(false);
	}

	/// <summary>
	/// The button's name picks the branch and its tag must parse as a level number no greater than
	/// UnlockedLevel: tag "4" with UnlockedLevel 3 changes nothing. A non-numeric tag makes
	/// int.Parse throw a FormatException, and a name with no branch is ignored.
	/// </summary>
	public void SelectedScene(Button b){
        if (b.name == "Level1"  && (int.Parse(b.tag) <= UnlockedLevel)) {
            // Reveals the select button once a valid level is chosen.
            selectButton.SetActive(true);
            // Needs the button to have at least one child, or GetChild(0) throws.
            Debug.Log("hi "+b.transform.GetChild(0).gameObject.name);
            Constants.objectiveText = "Kill all 5 Robbers inside the Bank and Save Civilians!";
            Constants.Steering_Flag = true;
            Constants.Level = 1;
            // Enemy target shown by KillCounter as the denominator; levels 1 to 10 use 2, 3, 5, 6,
            // 6, 7, 10, 12, 18 and 15.
            Constants.enemyPerLevel = 2;
            // Score value saved under "score" for later scenes; levels 1 to 10 store 2, 4, 5, 6,
            // 8, 10, 8, 10, 6 and 20.
            PlayerPrefs.SetInt("score", 2);
            // Timer value: levels 1 to 7 set 300, levels 8 to 10 set 500.
            Constants.Timing = 300;
            // Exactly one marker is shown, the one matching this level.
            hover1.SetActive(true);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        } else if (b.name == "Level2" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Debug.Log("hi "+b.transform.GetChild(0).gameObject.name);
            Constants.objectiveText = "Robbers stole the money and came outside the bank, kill all 6 of them !";
            Constants.Steering_Flag = true;
            Constants.Level = 2;
            Constants.enemyPerLevel = 3;
            PlayerPrefs.SetInt("score", 4);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(true);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level3" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Inside the Bank Robbers hostage the Civilians go and save them !";
            Constants.Steering_Flag = true;
            Constants.Level = 3;
            Constants.enemyPerLevel = 5;
            PlayerPrefs.SetInt("score", 5);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(true);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level4" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Robbers attack on Subway Station kill all Robbers and save Civilians life !";
            Constants.Steering_Flag = true;
            Constants.Level = 4;
            Constants.enemyPerLevel = 6;
            PlayerPrefs.SetInt("score", 6);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(true);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level5" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Outside the Bank Robber take a civilian on gun point go and save Civilians life !";
            Constants.Steering_Flag = true;
            Constants.Level = 5;
            Constants.enemyPerLevel = 6;
            PlayerPrefs.SetInt("score", 8);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(true);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level6" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Go to Subway Station and save Civilians from Robbers!";
            Constants.Steering_Flag = true;
            Constants.Level = 6;
            Constants.enemyPerLevel = 7;
            PlayerPrefs.SetInt("score", 10);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(true);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level7" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Go to Bank and save the Bank Robbery from Robbers!";
            Constants.Steering_Flag = true;
            Constants.Level = 7;
            Constants.enemyPerLevel = 10;
            PlayerPrefs.SetInt("score", 8);
            Constants.Timing = 300;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(true);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }
        else if (b.name == "Level8" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
                Constants.objectiveText = "Kill all Robbers inside or outside the Bank!";
                Constants.Steering_Flag = true;
                Constants.Level = 8;
                PlayerPrefs.SetInt("score", 10);
                Constants.enemyPerLevel = 12;
                Constants.Timing = 500;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(true);
            hover9.SetActive(false);
            hover10.SetActive(false);
        }

        else if (b.name == "Level9" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Save the Passengers life at Subway Station from Robbers!";
            Constants.Steering_Flag = true;
            Constants.Level = 9;
            PlayerPrefs.SetInt("score", 6);
            Constants.Timing = 500;
            Constants.enemyPerLevel = 18;
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(true);
            hover10.SetActive(false);
        }
        else if (b.name == "Level10" && (int.Parse(b.tag) <= UnlockedLevel)) {
            selectButton.SetActive(true);
            Constants.objectiveText = "Kill all Robbers inside or outside Bank to save Bank Robbery and Civilians Life !";
            Constants.Steering_Flag = true;
            Constants.Level = 10;
            Constants.Timing = 500;
            Constants.enemyPerLevel = 15;
            PlayerPrefs.SetInt("score", 20);
            hover1.SetActive(false);
            hover2.SetActive(false);
            hover3.SetActive(false);
            hover4.SetActive(false);
            hover5.SetActive(false);
            hover6.SetActive(false);
            hover7.SetActive(false);
            hover8.SetActive(false);
            hover9.SetActive(false);
            hover10.SetActive(true);
        }
    }

    #region button mehtods
    /// <summary>
    /// The click sound plays only when SoundEnabled is 0, then gun selection loads.
    /// </summary>
    public void BackPressed()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        Application.LoadLevel("GunSelection");
    }

    /// <summary>
    /// Loads the objective scene, which gets the Constants and score set by the last valid
    /// SelectedScene call, or Start's defaults.
    /// </summary>
    public void SelectPressed()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        Application.LoadLevel("ObjectiveScene");
    }
    #endregion
}
