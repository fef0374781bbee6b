using UnityEngine;
using UnityEngine.UI;

public class HeadShotCounter : MonoBehaviour {
		public Text killText;//killtext for display
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Shows progress against the target, e.g. "3 / 10", refreshed every frame.
		killText.text=Constants.headShotsCounter+" / "+Constants.headShots;//based on Constants headshot
	
		}
}
