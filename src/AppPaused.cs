/*
 * Tracks focus and pause to draw a "Game paused" label, and when the app resumes with the static
 * IsShown flag set, loads build scene 1.
 */
using UnityEngine;

public class AppPaused : MonoBehaviour {
    private bool isPaused = false;
    public static bool IsShown;

    // Use this for initialization
    void Start () {

        // Only while the FirstTime preference is not yet 1 is IsShown cleared, and the key is then
        // stored so later launches skip this.
        if (PlayerPrefs.GetInt("FirstTime") != 1)
        {
            IsShown = false;
            PlayerPrefs.SetInt("FirstTime", 1);
        }
    }

       void OnGUI(){
        if(isPaused){
        GUI.Label(new Rect(100, 100, 50, 30), "Game paused");
        }
    }
    void OnApplicationFocus (bool hasFocus){
        isPaused = !hasFocus;
    }

    void OnApplicationPause (bool pauseStatus){
        isPaused = pauseStatus;
        if (!isPaused && IsShown){
            Application.LoadLevel(1);
          
        }
        Debug.Log("Paused" + pauseStatus);
    }
    }
