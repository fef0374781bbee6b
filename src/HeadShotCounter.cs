using UnityEngine;
using UnityEngine.UI;

public class HeadShotCounter : MonoBehaviour {
		int i;//counter
		public Text killText;//killtext for display
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Shows progress against the target, e.g. "3 / 10", refreshed every frame.
		i=Constants.headShots;//constant is equal to mission headshot value in this case
		killText.text=Constants.headShotsCounter+" / "+i;//based on Constants headshot
	
		}
}
