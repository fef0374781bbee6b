/*
 * Runs an objective screen. On start it hides the play button and loading panel, shows an
 * interstitial, picks the objective sentence for the current level, then types it out one
 * character at a time with a sound per letter. Once the sentence is typed, the play button
 * appears. Play loads the level's scene, while Back or Escape returns to level selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowObjectives : MonoBehaviour {


    public AudioClip LetterSound, buttonSound;
    public GameObject playButton, loading;
    public Text text;
    private string letter = string.Empty;
    int letterIndex = 0;
   

	// Use this for initialization
	void Start () {
        playButton.SetActive(false);
        loading.SetActive(false);
        text.text = string.Empty;
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        // For a Level outside 1 to 10 no branch matches, so Constants.objectiveText keeps whatever
        // value it held before.
        if (Constants.Level == 1)
            Constants.objectiveText = "Kill all 14 Enemies inside the Concert Hall and inside Casino to save Civilians!";
        if (Constants.Level == 2)
            Constants.objectiveText = "Kill all Enemies in time to Complete Level!";
        if (Constants.Level == 3)
            Constants.objectiveText = "Kill all Enemies Inside or Outside Concert Hall to save Civilians Life !";
        if (Constants.Level == 4)
            Constants.objectiveText = "You should save Civilians from Gangsters in Casino, go to save other Lives!";
        if (Constants.Level == 5)
            Constants.objectiveText = "Kill all Gangsters from everywhere in time!";
        if (Constants.Level == 6)
            Constants.objectiveText = "Go and save Civilians in Casino and from other places!";
        if (Constants.Level == 7)
            Constants.objectiveText = "Save Civilians From Enemies in time to Complete Level!";
        if (Constants.Level == 8)
            Constants.objectiveText = "Kill all Enemies in Casino to save other Lives!";
        if (Constants.Level == 9)
            Constants.objectiveText = "Kill all 18 Enemies in Casino and Concert Hall !";
        if (Constants.Level == 10)
            Constants.objectiveText = "Kill all 15 Enemies in time to Complete Level !";
        StartCoroutine(waitForNext());
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("LevelSelection");
        }

    }


    IEnumerator waitForNext()
    {
         // The loop counter and letterIndex both start at zero and rise together, so on each pass
         // letterIndex picks the same character as loop.
         for (int loop = 0; loop < Constants.objectiveText.Length; loop++)
        {
           
            // The wait comes before each character, so a 20-character sentence finishes after
            // about 20 × 0.13 = 2.6 seconds of scaled time.
            yield return new WaitForSeconds(0.13f);
            letter = string.Empty + Constants.objectiveText[letterIndex];
            letterIndex = letterIndex + 1;
            text.text = text.text + letter;

            // A stored SoundEnabled of 0, which is also what GetInt returns when the key is
            // missing, means sounds play.
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(LetterSound);
            }
        }

        // The button appears only after the last character is typed, so Play cannot be pressed
        // through it earlier.
        playButton.SetActive(true);
    }

    public void Play()
    {

        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
    

        Debug.Log(Constants.Level);
        LoadingScreen();
        // The scene index is the level plus 3, so level 2 loads build scene 5.
        Application.LoadLevel(Constants.Level+3);
    }

    public void Back()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Application.LoadLevel("LevelSelection");
    }

    void LoadingScreen()
    {
        loading.SetActive(true);
    }
}
