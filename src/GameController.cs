/*
 * Runs the in-level flow and menus. Start finds scene objects by name, resets the static Constants
 * flags and counters, and shows the HUD while hiding the pause, fail and complete dialogs.
 * Pausing, through Escape or PauseButton, hides the HUD, shows PauseDialogue, sets
 * Constants.gamepause and sets Time.timeScale to 0. ButtonPressed dispatches UI buttons by object
 * name. GameFail and LevelComplete start coroutines that hide the UI and set gameover or
 * gamecomplete, which enemy scripts read. They then wait, show the end dialog and freeze time, and
 * completion also updates unlocks and currency in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameController : MonoBehaviour {

    public GameObject reloadButton;
    public GameObject reloadText;
    public GameObject zoomedImage;
    public Slider senstivitySlider;
    public GameObject senstivityPopup;
    public GameObject minimapPressedAgain;
    public GameObject blast;
    public Camera minimapCamera;
    public GameObject minimap;
    public GameObject Player;
    public GameObject HudCamera;
    public GameObject UI;
    public GameObject PauseDialogue;
    public GameObject LevelCompleteDialogue;
    public GameObject LevelFailDialogue;
    public GameObject PlayerControls;
    public GameObject joyStick;
    private Rect minimapRect;
    public AudioClip buttonSound;
    public AudioSource LevelFailSound;
    public AudioSource LevelCompleteSound;
    public AudioSource gamepauseSound;
    Vector3 minimapPosition;
    public GameObject player3rdPerson;
    public GameObject target2;
    bool test = false;
    public GameObject soundOff;
    public GameObject soundOn;

    void Awake()
    {
        // Requested in Awake, before any pause or level-end path below shows the same
        // interstitial.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        
    }

    void Start () {
        // GameObject.Find returns only active objects, so these must start active in the scene;
        // each is hidden right after. If one is not found, its SetActive call throws.
        reloadButton = GameObject.Find("ReloadButton");
        reloadText = GameObject.Find("ReloadingText");
        reloadText.SetActive(false);
        reloadButton.SetActive(false);
        Constants.settingPressed = false;
        // GetFloat returns 0 when no sensitivity has been saved yet.
        Constants.senstivity = PlayerPrefs.GetFloat("Senstivity");
        senstivityPopup.SetActive(false);
        blast = GameObject.Find("Blast");
        blast.SetActive(false);
        Constants.headShots = 0;
        Constants.headShotsCounter = 0;
	    Constants.cameraToggle = 0;
        Constants.gameover = false;
        Constants.gamecomplete = false;
        // Static fields persist across scene loads, so every flag is reset here for a new or
        // retried level.
        Constants.gamepause = false;
        
        if(PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
        Constants.firing = false;
        Constants.anim = false;
        Constants.gamepause = false;
        // timeScale also persists across loads, and the pause and end dialogs leave it at 0, so it
        // is restored here.
        Time.timeScale = 1;

        minimap = GameObject.Find("MiniMapCam");
        // The found object replaces any Player assigned in the inspector.
        Player = GameObject.Find("Player");
        Player.SetActive(true);
        PlayerControls = GameObject.Find("Player Controls");
        UI = GameObject.Find("UI");
        PauseDialogue = GameObject.Find("PauseBg");
        LevelCompleteDialogue = GameObject.Find("LevelCompleteBg");
        LevelFailDialogue = GameObject.Find("LevelFailBg");
        PlayerControls.SetActive(true);
        PauseDialogue.SetActive(false);
        LevelFailDialogue.SetActive(false);
        LevelCompleteDialogue.SetActive(false);
        UI.SetActive(true);
        Constants.enemyCounter = 0;

        // The small minimap's viewport and position are saved so the PressedAgain methods can
        // restore them after enlarging.
        if (minimapCamera != null)
        {
            minimapRect = minimapCamera.rect;
            minimapPosition = minimapCamera.transform.position;
        }
    }

    void Update ()
    {
        
        // Back or Escape pauses the same way as PauseButton, but not over a level end dialog.
        if(Input.GetKeyDown(KeyCode.Escape) && !LevelCompleteDialogue.activeSelf && !LevelFailDialogue.activeSelf)
        {
             if(PlayerPrefs.GetInt("SoundEnabled") == 0)
             {
                 GetComponent<AudioSource>().Stop();
                 gamepauseSound.Play();
             }

            minimap.SetActive(false);
            PauseDialogue.SetActive(true);
            UI.SetActive(false);
            HudCamera.SetActive(false);
            PlayerControls.SetActive(false);
            Constants.gamepause = true;
            Time.timeScale = 0;

        }
}

   /// <summary>
   /// Each branch compares the button's GameObject name, so renaming a button in the scene
   /// disconnects it. A name that matches no branch only plays the click.
   /// </summary>
   public void ButtonPressed(Button pressedButton)
    {
         if(PlayerPrefs.GetInt("SoundEnabled") == 0)
         {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
         }
        if (pressedButton.name == "PauseButton")
        {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            {
                GetComponent<AudioSource>().Stop();
                gamepauseSound.Play();
            }

            minimap.SetActive(false);
            PauseDialogue.SetActive(true);
            UI.SetActive(false);
            HudCamera.SetActive(false);
            PlayerControls.SetActive(false);
            Constants.gamepause = true;
            Time.timeScale = 0;
        }


        if (pressedButton.name == "ResumButton")
        {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            {
                GetComponent<AudioSource>().Play();
                gamepauseSound.Stop();
            }
            minimap.SetActive(true);
            PauseDialogue.SetActive(false);
            UI.SetActive(true);
            HudCamera.SetActive(true);
            PlayerControls.SetActive(true);
            // The joystick is reactivated here although the pause paths never hide it.
            joyStick.SetActive(true);

            Constants.gamepause = false;
            Time.timeScale = 1;
        }

        // Unlike the pause-menu variants below, HomeButton and RetryButton show no ad. RetryButton
        // leaves timeScale unchanged, and Start resets it to 1 after the reload.
        if (pressedButton.name == "HomeButton")
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");

        }

        if (pressedButton.name == "RetryButton")
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        // The pause-menu variants show the interstitial before loading.
        if (pressedButton.name == "HomeButtonPause")
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");

        }

        if (pressedButton.name == "RetryButtonPause")
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            Application.LoadLevel(Application.loadedLevel);
        }
    }


    public void GameFail()
    {
        StartCoroutine(GameOverFail());
    }

     public void LevelComplete()
    {
        StartCoroutine(LevelCompleteWait());
    }

    public void Home()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Application.LoadLevel("MainMenu");

    }

    public void Retry()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Next()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Application.LoadLevel("ModeAndLevelSelection");
    }

    /// <summary>
    /// Hides the HUD and sets gamecomplete at once, then waits 3 seconds of scaled time before
    /// showing the dialog.
    /// </summary>
    IEnumerator LevelCompleteWait()
    {

        UI.SetActive(false);
        Constants.gamecomplete = true;
    yield return new WaitForSeconds(3);
        if(PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().Stop();
            LevelCompleteSound.Play();
        }
    PlayerControls.SetActive(false);
    minimap.SetActive(false);
    HudCamera.SetActive(false);
    Constants.gamecomplete = true;
    LevelCompleteDialogue.SetActive(true);
    Time.timeScale = 0;

        // Unlocking advances only when the finished level is the highest one unlocked. For
        // example, Level 3 with LevelsUnlocked 3 makes it 4, while Level 2 leaves it at 3.
        // Finishing level 10 under that condition also adds a mode.
        if (Constants.Level == PlayerPrefs.GetInt("LevelsUnlocked"))
        {
            PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked") + 1);

            if (Constants.Level == 10)
            {
                PlayerPrefs.SetInt("modesUnlockedNumber", PlayerPrefs.GetInt("modesUnlockedNumber") + 1);
            }
        }


        // For example, 4 head shots give a reward of 120, so 420 is added to the stored currency.
        int reward = Constants.headShotsCounter * 30;
        int lvlBonus = 300 + reward;
        PlayerPrefs.SetInt(Constants.totalCurrency, PlayerPrefs.GetInt(Constants.totalCurrency) + lvlBonus);



         MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
         MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
       
    }


    /// <summary>
    /// Same sequence as LevelCompleteWait, but with a 2-second wait, the fail dialog and no
    /// rewards.
    /// </summary>
    IEnumerator GameOverFail()
    { 
    UI.SetActive(false);
    Constants.gameover = true;
    yield return new WaitForSeconds(2);
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().Stop();
            LevelFailSound.Play();
        }
    PlayerControls.SetActive(false);
    minimap.SetActive(false);
    HudCamera.SetActive(false);
    Constants.gameover = true;
    LevelFailDialogue.SetActive(true);
    Time.timeScale = 0;
        
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
    }

    /// <summary>
    /// Public variant with a caller-chosen delay. Unlike GameOverFail, it does not deactivate
    /// PlayerControls.
    /// </summary>
    public IEnumerator gameOver(float delay)
    {
    UI.SetActive(false);
    Constants.gameover = true;
    yield return new WaitForSeconds(delay);

        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().Stop();
            LevelFailSound.Play();
        }
    minimap.SetActive(false);
    HudCamera.SetActive(false);
    Constants.gameover = true;
    LevelFailDialogue.SetActive(true);
    Time.timeScale = 0;

        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
    }

    /// <summary>
    /// Enlarges the minimap with a fixed viewport rect and orthographic size, and moves the camera
    /// to z 231 while keeping x and y.
    /// </summary>
    public void MiniMapPressed()
    {
        minimapPressedAgain.SetActive(true);
        minimapCamera.rect = new Rect(0.03f, 0.06f, 3.41f, 4.61f);
        minimapCamera.orthographicSize = 230.8186f;
        minimapCamera.transform.position = new Vector3(minimapCamera.transform.position.x, minimapCamera.transform.position.y, 231);
    }

    public void MiniMapPressedAgain()
    {
        Debug.Log("hi");
        minimapPressedAgain.SetActive(false);
        // Rect and position come from the values saved in Start, but the size is set to a fixed
        // value.
        minimapCamera.rect = minimapRect;
        minimapCamera.transform.position = minimapPosition;
        minimapCamera.orthographicSize = 167.2343f;
    }


    /// <summary>
    /// Enlarged layout for the subway map, with its own fixed rect, size and z.
    /// </summary>
    public void MiniMapPressedSubway()
    {
        minimapPressedAgain.SetActive(true);
        minimapCamera.rect = new Rect(0.02f, 0.09f, 1.16f, 0.88f);
        minimapCamera.orthographicSize = 53.74638f;
        minimapCamera.transform.position = new Vector3(minimapCamera.transform.position.x, minimapCamera.transform.position.y, 211);
        
    }

    public void MiniMapPressedAgainSubway()
    {
        minimapPressedAgain.SetActive(false);
        minimapCamera.rect = minimapRect;
        minimapCamera.transform.position = minimapPosition;
        minimapCamera.orthographicSize = 54.20901f;
    }

    /// <summary>
    /// Publishes the slider value to other scripts through Constants and persists it so the next
    /// Start loads it.
    /// </summary>
    public void Senstivitychange()
    {
           Constants.senstivity = senstivitySlider.value;
           PlayerPrefs.SetFloat("Senstivity", Constants.senstivity);
           Debug.Log(Constants.senstivity);
    }

    public void CancelButtonPressed()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Constants.settingPressed = false;
        senstivityPopup.SetActive(false);
        // Sets timeScale back to 1, undoing the freeze from SettingPressed.
        Time.timeScale = 1;
    }



    /// <summary>
    /// Freezes time, then loads the current sensitivity into the slider before the popup shows.
    /// </summary>
    public void SettingPressed()
    {

        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Time.timeScale = 0;
        Constants.settingPressed = true;
        senstivitySlider.value = Constants.senstivity;
        senstivityPopup.SetActive(true);
    }


    /// <summary>
    /// After 3.5 seconds it clears Constants.PlayerActive and switches to player3rdPerson, which
    /// PoliceManScript sends toward target2. It then hides the player and every HUD part.
    /// </summary>
    IEnumerator playerActiveAgain()
    {
        yield return new WaitForSeconds(3.5f);
        Constants.PlayerActive = false;
        player3rdPerson.SetActive(true);
        target2.SetActive(true);
        player3rdPerson.GetComponent<PoliceManScript>().destination = target2.transform;
        Player.SetActive(false);
        UI.SetActive(false);
        HudCamera.SetActive(false);
        minimap.SetActive(false);
        PlayerControls.SetActive(false);
        zoomedImage.SetActive(false);
        joyStick.SetActive(false);
        
    }

    /// <summary>
    /// Every check in this class treats SoundEnabled 0 as audio on, so this method turns audio on
    /// and restarts the music. The click plays only if audio was already on.
    /// </summary>
    public void SoundOff()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        PlayerPrefs.SetInt("SoundEnabled", 0);
        PlayerPrefs.Save();
        soundOff.SetActive(false);
        soundOn.SetActive(true);
 
       GetComponent<AudioSource>().Play();
       
    }

    /// <summary>
    /// Writes SoundEnabled 1, which the checks treat as audio off, and stops the music. The click
    /// still plays when audio was on, because the check runs before the write.
    /// </summary>
    public void SoundOn()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        soundOff.SetActive(true);
        soundOn.SetActive(false);
        PlayerPrefs.SetInt("SoundEnabled", 1);
        PlayerPrefs.Save();
        GetComponent<AudioSource>().Stop();
    }

}
