// Stand-in for hoMove, the waypoint-mover plug-in: it carries its object forward at speed, playing
// walkAnim, and holds its place while isFiringState is set or once Stop halts it; there are no
// waypoints.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 1;
	public AnimationClip walkAnim;
	public bool isFiringState;

	public void Stop()
	{
		speed = 0;
		enabled = false;
	}

	void Update()
	{
		if (isFiringState) return;
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
		if (walkAnim != null) GetComponent<Animation>().Play(walkAnim.name);
	}
}
