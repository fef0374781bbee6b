/*
 * An empty behaviour: its Start and Update contain no statements.
 */
using UnityEngine;

public class EnemyAiLineRenderer : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}
}
