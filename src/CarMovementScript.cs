using UnityEngine;
using UnityEngine.AI;

public class CarMovementScript : MonoBehaviour {
	public Transform[] target;
	public NavMeshAgent agent;
	private int random;
	private float distance;
	private bool agentStop;
	/// <summary>
	/// Starts above the 7-unit stop radius so the car drives while no Player exists.
	/// </summary>
	float distance2=10;
	// Use this for initialization
	void Start () {
		agent =GetComponent<NavMeshAgent>();
		// target must not be empty; the int Random.Range excludes its upper bound.
		random=Random.Range(0,target.Length);
		agent.SetDestination(target[random].position);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("Player")!=null){
			distance2=Vector3.Distance(agent.transform.position,GameObject.Find("Player").transform.position);
		}
		distance=Vector3.Distance(agent.transform.position,target[random].position);
		// Within 3 units, pick a new random waypoint; it can be the same one again.
		if(distance<3){
			random=Random.Range(0,target.Length);
			agent.SetDestination(target[random].position);
		}
		// Stops within 7 units of the Player; otherwise re-sends the destination each frame.
		if(distance2<7){
			agent.Stop();
		}else{
			agent.Resume();
			agent.SetDestination(target[random].position);
		}
	}
}
