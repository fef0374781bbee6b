/*
 * Runs a mode and task selection screen. On start it reads saved progress from PlayerPrefs to
 * choose which mode panel is shown, which task entries are revealed and which task is marked as
 * current, then writes that task into the shared static Constants.Level. The arrow buttons switch
 * the visible mode panel, and TaskSelected changes the current task. Start and TaskSelected both
 * pick a picture from modesImages using the same level grouping, then fill the target texts
 * through ShowText. Play and BackPressed leave the screen by loading another scene by name, and
 * the next scene sees whatever level is left in Constants.Level.
 */
using UnityEngine;
using System.Timers;

using UnityEngine.UI;

public class ModeAndLevelSelection : MonoBehaviour {
	public Text taskNumberText;
	public GameObject loadingImage;
	public Text currencyText;
	public Text modeNumberText;

	/// <summary>
	/// Indexed from 0 by the saved "modesUnlockedNumber" count, and Start hides the child at index
	/// 1 of each of the first that-many entries.
	/// </summary>
	public GameObject[] modesArray;
	public GameObject mode1;
	public GameObject mode2;
	public GameObject mode3;
	public GameObject mode4;
	public GameObject modeLock;
	public GameObject unLockPopup;

	public GameObject modeLeftArrow;
	public GameObject modeRightArrow;
	/// <summary>
	/// Entry i stands for task i+1, and each entry needs at least three children: child 0 marks the
	/// current task and child 2 is hidden once the task is unlocked.
	/// </summary>
	public GameObject[] tasksArray;
	public AudioClip buttonSound;
	/// <summary>
	/// Needs at least five entries, because Start and TaskSelected index it up to 4 from the level
	/// grouping.
	/// </summary>
	public GameObject[] modesImages;

	/// <summary>
	/// Number of the mode panel on screen; Start sets it to 1 or 2, and the arrow handlers move it
	/// by one.
	/// </summary>
	int mode=1;

	public Text totalKillText;
	public Text headShotsText;

	void Start () {
		loadingImage.SetActive (false);
		currencyText.text = string.Empty + PlayerPrefs.GetInt (Constants.totalCurrency);
		unLockPopup.SetActive (false);
		modeNumberText.text = string.Empty + mode;

		// With 11 or more saved unlocked levels, the screen opens on mode 2 with only the left
		// arrow shown; otherwise it opens on mode 1 with only the right arrow shown.
		if (PlayerPrefs.GetInt ("LevelsUnlocked")>=11)
		{
			mode=2;
			mode1.SetActive (false);
			mode2.SetActive (true);
			mode3.SetActive (false);
			mode4.SetActive (false);
			modeLeftArrow.SetActive (true);
			modeRightArrow.SetActive (false);
			modeNumberText.text="2";
		}
		else{
			mode1.SetActive (true);
			mode2.SetActive (false);
			mode3.SetActive (false);
			mode4.SetActive (false);
			modeLeftArrow.SetActive (false);
			modeRightArrow.SetActive (true);
			modeNumberText.text="1";
		}


		// Clears every current-task marker before the loop below marks the last unlocked task.
		for (int i=0;i<tasksArray.Length;i++)
		{
			tasksArray[i].transform.GetChild(0).gameObject.SetActive(false);
		}
		
		for(int i=0;i<PlayerPrefs.GetInt("modesUnlockedNumber");i++)
		{
			modesArray[i].transform.GetChild(1).gameObject.SetActive(false);
		}

		// Reveals each unlocked task and marks the last one as current, storing its 1-based
		// number. For a saved count of 5, entries 0 to 4 lose child 2, entry 4 shows child 0 and
		// Constants.Level becomes 5. With a count of 0 the loop does not run and Constants.Level
		// keeps its earlier value. The count must not exceed tasksArray.Length.
		for(int i=0;i<PlayerPrefs.GetInt("LevelsUnlocked");i++)
		{
			Debug.Log (i);
			tasksArray[i].transform.GetChild(2).gameObject.SetActive(false);

			if(i==PlayerPrefs.GetInt("LevelsUnlocked")-1)
			{
				tasksArray[i].transform.GetChild(0).gameObject.SetActive(true);
				Constants.Level=i+1;
				Debug.Log (Constants.Level);
			}
		}

		// Levels are grouped in steps of five: 3, 8, 13 and 18 pick picture 3; 4, 9, 14 and 19
		// pick 0; 5, 10, 15 and 20 pick 4; 6, 11, 16 and 17 pick 1; every other level picks 2.
		// Here only the chosen picture is switched on, and the others are left as they are.
		if (Constants.Level == 3 || Constants.Level == 8 || Constants.Level == 13 || Constants.Level == 18) 
		{
			modesImages[3].SetActive(true);
		}
		else if(Constants.Level == 4 || Constants.Level == 9 || Constants.Level == 14 || Constants.Level == 19)
		{
			modesImages[0].SetActive(true);
		}
		else if(Constants.Level == 5 || Constants.Level == 10 || Constants.Level == 15 || Constants.Level == 20)
		{
			modesImages[4].SetActive(true);
		}
		else if(Constants.Level == 6 || Constants.Level == 11 || Constants.Level == 16 || Constants.Level == 17)
		{
			modesImages[1].SetActive(true);
		}
		else {
			modesImages[2].SetActive(true);
		}

		taskNumberText.text = "Task : " + (Constants.Level);

		// A stored value of 1 stops this object's audio source and any other value plays it, while
		// the click handlers play their button sound only when the value is 0.
		if (PlayerPrefs.GetInt ("SoundEnabled") == 1) {
			GetComponent<AudioSource> ().Stop ();
		} else {
			GetComponent<AudioSource> ().Play ();
		}

		ShowText ();
	
	
	}


	void Update()
	{
		// Rewritten each frame so the label follows Constants.Level, which is a shared static that
		// other code can change.
		taskNumberText.text = "Task : " + (Constants.Level);
	}

	public void RightPressed()
	{
		if(PlayerPrefs.GetInt("SoundEnabled") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}

		// From mode 1 this moves to 2, hides the right arrow, shows the left one and shows only
		// the mode2 panel.
		if (mode <= 2) 
		{
			mode++;
			modeNumberText.text=string.Empty+mode;
		}
		if (mode == 2)
		{
			modeRightArrow.SetActive(false);
			modeLeftArrow.SetActive(true);
		}
		if (mode == 1) 
		{
			modeRightArrow.SetActive(true);
			modeLeftArrow.SetActive(false);
			mode1.SetActive (true);
			mode2.SetActive (false);
			mode3.SetActive (false);
			mode4.SetActive (false);
		}
		else if (mode == 2) 
		{
			mode1.SetActive (false);
			mode2.SetActive (true);
			mode3.SetActive (false);
			mode4.SetActive (false);
		}
	}

	public void LeftPressed()
	{
		if(PlayerPrefs.GetInt("SoundEnabled") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}

		// From mode 2 this moves to 1, shows the right arrow, hides the left one and shows only
		// the mode1 panel.
		if (mode >= 1) 
		{
			mode--;
			modeNumberText.text=string.Empty+mode;
		}

		if (mode == 1)
		{
			modeLeftArrow.SetActive(false);
			modeRightArrow.SetActive(true);
		}

		if (mode == 1) 
		{
			mode1.SetActive (true);
			mode2.SetActive (false);
			mode3.SetActive (false);
			mode4.SetActive (false);
		}
		else if (mode == 2) 
		{
			modeLeftArrow.SetActive(true);
			modeRightArrow.SetActive(false);
			mode1.SetActive (false);
			mode2.SetActive (true);
			mode3.SetActive (false);
			mode4.SetActive (false);

		}
	
	}

	public void BackPressed()
	{
		if(PlayerPrefs.GetInt("SoundEnabled") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}
		Application.LoadLevel ("GunSelection");
	}

	public void UnlockButtonPressed()
	{
		if (PlayerPrefs.GetInt("SoundEnabled") == 0) 
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}
		// The popup stays up until OK hides it.
		unLockPopup.SetActive (true);
	}

	public void OK()
	{
		if (PlayerPrefs.GetInt("SoundEnabled") == 0) 
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}
		unLockPopup.SetActive (false);
	}



	/// <summary>
	/// i is the 1-based task number, and it must be between 1 and tasksArray.Length because entry
	/// i-1 is used.
	/// </summary>
	public void TaskSelected(int i)
	{
		for (int j=0;j<tasksArray.Length;j++)
		{
			tasksArray[j].transform.GetChild(0).gameObject.SetActive(false);
		}
		tasksArray [i-1].transform.GetChild(0).gameObject.SetActive (true);
		Constants.Level = i;

		Debug.Log (" str Scene" + i);


		// Uses the same level grouping as Start, but each branch also switches off the other four
		// pictures, so only one stays visible when the task changes. For example, task 12 falls to
		// the last branch and shows picture 2.
		if (Constants.Level == 3 || Constants.Level == 8 || Constants.Level == 13 || Constants.Level == 18) 
		{
			modesImages[3].SetActive(true);
			modesImages[2].SetActive(false);
			modesImages[1].SetActive(false);
			modesImages[0].SetActive(false);
			modesImages[4].SetActive(false);
		}
		else if(Constants.Level == 4 || Constants.Level == 9 || Constants.Level == 14 || Constants.Level == 19)
		{
			modesImages[0].SetActive(true);
			modesImages[2].SetActive(false);
			modesImages[1].SetActive(false);
			modesImages[3].SetActive(false);
			modesImages[4].SetActive(false);
		}
		else if(Constants.Level == 5 || Constants.Level == 10 || Constants.Level == 15 || Constants.Level == 20)
		{
			modesImages[4].SetActive(true);
			modesImages[2].SetActive(false);
			modesImages[1].SetActive(false);
			modesImages[0].SetActive(false);
			modesImages[3].SetActive(false);
		}
		else if(Constants.Level == 6 || Constants.Level == 11 || Constants.Level == 16 || Constants.Level == 17)
		{
			modesImages[1].SetActive(true);
			modesImages[2].SetActive(false);
			modesImages[3].SetActive(false);
			modesImages[0].SetActive(false);
			modesImages[4].SetActive(false);
		}
		else {
			modesImages[2].SetActive(true);
			modesImages[3].SetActive(false);
			modesImages[1].SetActive(false);
			modesImages[0].SetActive(false);
			modesImages[4].SetActive(false);
		}
		
		ShowText ();
	}


	public void Play ()
	{
		// The loading image is switched on before the scene load call.
		loadingImage.SetActive (true);
		if(PlayerPrefs.GetInt("SoundEnabled") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttonSound);
		}
		
		Application.LoadLevel ("Scene1");
	}		


	/// <summary>
	/// Fills the kill and head-shot targets from a fixed table for levels 1 to 20; for example,
	/// level 10 shows 11 kills and 4 head shots. Any other level leaves both texts unchanged.
	/// </summary>
	public void ShowText()
	{
		if (Constants.Level == 1) 
		{
			totalKillText.text="2";
			headShotsText.text="0";
			
		}
	
		if (Constants.Level == 2) 
		{
			totalKillText.text="3";
			headShotsText.text="0";

		}
	
		if (Constants.Level == 3) 
		{
			totalKillText.text="4";
			headShotsText.text="0";

		}
	
		if (Constants.Level == 4) 
		{
			totalKillText.text="6";
			headShotsText.text="6";

		}
	
		if (Constants.Level == 5) 
		{
			totalKillText.text="8";
			headShotsText.text="0";

		}
	
		if (Constants.Level == 6) 
		{
			totalKillText.text="8";
			headShotsText.text="0";

		}
	
		if (Constants.Level == 7) 
		{
			totalKillText.text="10";
			headShotsText.text="0";

		}
		if (Constants.Level == 8) 
		{
			totalKillText.text="10";
			headShotsText.text="0";
			
		}
		
		if (Constants.Level == 9) 
		{
			totalKillText.text="10";
			headShotsText.text="10";

		}
		
		if (Constants.Level== 10) 
		{
			totalKillText.text="11";
			headShotsText.text="4";


		}
		
		if (Constants.Level == 11) 
		{
			totalKillText.text="4";
			headShotsText.text="0";
	
		}
		
		if (Constants.Level == 12) 
		{
			totalKillText.text="5";
			headShotsText.text="2";

		}
		
		if (Constants.Level == 13) 
		{
			totalKillText.text="8";
			headShotsText.text="8";

		}
		
		if (Constants.Level == 14) 
		{
			totalKillText.text="6";
			headShotsText.text="0";


		}
		
		if (Constants.Level== 15) 
		{
			totalKillText.text="11";
			headShotsText.text="4";


		}
		
		if (Constants.Level == 16) 
		{
			totalKillText.text="15";
			headShotsText.text="3";


		}
		
		if (Constants.Level == 17) 
		{
			totalKillText.text="15";
			headShotsText.text="8";


		}
		if (Constants.Level == 18) 
		{
			totalKillText.text="16";
			headShotsText.text="10";


		}
		
		if (Constants.Level == 19) 
		{
			totalKillText.text="16";
			headShotsText.text="4";
			
		}
		
		if (Constants.Level == 20) 
		{
			totalKillText.text="18";
			headShotsText.text="10";
			
		}
	}

}
