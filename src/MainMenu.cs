/*
 * Runs the main menu. Start shows ads, starts analytics, fills missing PlayerPrefs defaults, loads
 * sensitivity into Constants and sets the sound icons and music from the stored setting. The
 * exitPressed flag locks the menu: Escape opens the quit popup and Settings opens the sensitivity
 * popup, both setting it, and MoreApps, RateUs, Next and Settings do nothing while it is set. No
 * and CancelButtonPressed clear it. Every handler reads SoundEnabled 0 as sound on and 1 as off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public static bool hzapp = false;
    public Slider senstivitySlider;
    public GameObject senstivityPopup;
    public Camera HUDCamera;
    public GameObject exit;
    int Sound_Value;
    public GameObject soundOn;
    public GameObject soundOff;

    public GameObject backButtonPopup;
    bool gameend;
    public Canvas buttoncanvas;
	bool exitPressed;
    public Text text;
    public AudioClip buttonSound;
    void Awake() {
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
    }
    // Use this for initialization
    void Start()
    {
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubBase.AdPosition.TopLeft);
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        AGameUtils.initAnalytics();
        AGameUtils.LogAnalyticEvent("Message");

        senstivityPopup.SetActive(false);

        gameend = false;
        backButtonPopup.SetActive(false);
        // Restores normal time and clears the pause flag each time the menu loads.
        Time.timeScale = 1;
        Constants.gamepause = false;
        // Writes defaults only when keys are missing, so stored progress is kept.
        if (!PlayerPrefs.HasKey(Constants.Player_Last_Unlock))
        {
            PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 1);

        }
        if (!PlayerPrefs.HasKey(Constants.SoundValue))
        {
            PlayerPrefs.SetInt(Constants.SoundValue, 1);
        }
        // Sensitivity is 1 on first run; after that the saved slider value is copied into
        // Constants for gameplay.
        if (!PlayerPrefs.HasKey("Senstivity"))
        {
            PlayerPrefs.SetFloat("Senstivity", 1);
            Constants.senstivity = 1;
        }
        else
        {
            Constants.senstivity = PlayerPrefs.GetFloat("Senstivity");
        }

        // 1 means muted: off icon shown and music stopped; 0 or a missing key means on.
        if (PlayerPrefs.GetInt("SoundEnabled") == 1)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            GetComponent<AudioSource>().Play();
        }

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitPressed = true;
            backButtonPopup.SetActive(true);
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        }
        if (Input.GetMouseButtonDown(0))
        {

        }
    }

    public void Yes()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // Quit is ignored in the Unity editor, so timeScale 0 then freezes the menu.
        Application.Quit();
        Time.timeScale = 0;
    }
    public void No()
    {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // Restores time and closes the popup, unlocking the other buttons.
        Time.timeScale = 1;
        backButtonPopup.SetActive(false);
        exitPressed = false;
    }
	public void MoreApps()
	{
		if (!exitPressed) {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
            Application.OpenURL ("market://search?q=pub:Example+Studio");
		}
	}


	public void RateUs()
	{
		if (!exitPressed) {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
            Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.shooting.range&hl=en");

		}
	}

	public void Next()
	{
		if (!exitPressed) {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
            Debug.Log ("hi");
			Application.LoadLevel ("GunSelection");
		}
	}

    /// <summary>
    /// Sets SoundEnabled to 0, shows the on icon and starts music; the click check runs first, so
    /// pressing it while muted plays no click.
    /// </summary>
    public void SoundOff() {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        PlayerPrefs.SetInt("SoundEnabled", 0);
        PlayerPrefs.Save();
        soundOff.SetActive(false);
        soundOn.SetActive(true);
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Sets SoundEnabled to 1 and stops music; the click plays first because the old value was 0.
    /// </summary>
    public void SoundOn() {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        soundOff.SetActive(true);
        soundOn.SetActive(false);
        PlayerPrefs.SetInt("SoundEnabled", 1);
        PlayerPrefs.Save();
        GetComponent<AudioSource>().Stop();
    }
    public void Senstivitychange()
    {
        // update globel variables on value changed from slider
        Constants.senstivity = senstivitySlider.value;
        // update player prefs so sliders can have default values
        PlayerPrefs.SetFloat("Senstivity", Constants.senstivity);
        Debug.Log(Constants.senstivity);
    }
    public void CancelButtonPressed() {
        if (PlayerPrefs.GetInt("SoundEnabled") == 0)
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        exitPressed = false;
        senstivityPopup.SetActive(false);
    }

    public void SettingPressed()
    {
        if (!exitPressed)
        {
            if (PlayerPrefs.GetInt("SoundEnabled") == 0)
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
            exitPressed = true;
            // Loads the current sensitivity into the slider before showing the popup; exitPressed
            // stays set until Cancel.
            senstivitySlider.value = Constants.senstivity;
            senstivityPopup.SetActive(true);
        }
    }
}
