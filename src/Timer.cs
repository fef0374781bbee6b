/*
 * Counts Constants.Timing down each frame and shows it as MM:SS. Once it drops below the
 * threshold, it turns off steering and calls GameFail, guarded by isAdDisplayed so this happens
 * only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {


	private float TimerForMinutes;
	private float TimerForSeconds;
	private bool isAdDisplayed;
	public Text timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Constants.Timing > 0.4){
			Constants.Timing -= Time.deltaTime;
			TimerForMinutes = Mathf.Floor (Constants.Timing / 60);
			// For 125.7 seconds, minutes floor to 2 and seconds to 5, shown as 02:05.
			TimerForSeconds = Mathf.Floor (Constants.Timing % 60);
			timer.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
		}else if(Constants.Timing <0.5 && !isAdDisplayed){
			isAdDisplayed = true;
			Constants.Steering_Flag = false;
			GameObject.Find("GameController").GetComponent<GameController>().GameFail();
		}

	}
}
