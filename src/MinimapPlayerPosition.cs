using UnityEngine;

/// <summary>
/// Keeps this object, such as a minimap marker, on the object named Player each frame; it stays
/// still while none exists.
/// </summary>
public class MinimapPlayerPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GameObject.Find("Player") != null)
        {
            transform.position = GameObject.Find("Player").transform.position;
        }
	}
}
