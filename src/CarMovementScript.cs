/*
 * Moves a NavMeshAgent between randomly chosen target transforms, picking a new one once it is
 * within 3 units of the current one. It halts the agent while an object named Player is closer
 * than 7 units.
 */
using UnityEngine;
using UnityEngine.AI;

public class CarMovementScript : MonoBehaviour {
	public Transform[] target;
	public NavMeshAgent agent;
	private int targetIndex;
	private float distance;
	private bool agentStop;
	/// <summary>
	/// Starts at 10 so the agent moves when no Player exists, and keeps its last value if Player
	/// disappears.
	/// </summary>
	float playerDistance=10;
	// Use this for initialization
	void Start () {
		agent =GetComponent<NavMeshAgent>();
		// The integer Random.Range excludes its maximum, so the index stays within 0..Length-1; it
		// may repeat the current target.
		targetIndex=Random.Range(0,target.Length);
		agent.SetDestination(target[targetIndex].position);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("Player")!=null){
			playerDistance=Vector3.Distance(agent.transform.position,GameObject.Find("Player").transform.position);
		}
		distance=Vector3.Distance(agent.transform.position,target[targetIndex].position);
		if(distance<3){
			targetIndex=Random.Range(0,target.Length);
			agent.SetDestination(target[targetIndex].position);
		}
		if(playerDistance<7){
			agent.Stop();
		}else{
			agent.Resume();
			agent.SetDestination(target[targetIndex].position);
		}
	}
}
