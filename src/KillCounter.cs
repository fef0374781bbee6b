using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows kills against the level target, rebuilt each frame from the shared counters.
/// </summary>
public class KillCounter : MonoBehaviour {

	// text element used to display the count
	public Text killText;



	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

        killText.text = Constants.enemyCounter + " / " + Constants.enemyPerLevel;
	
	}
}
