using UnityEngine;

/// <summary>
/// Enemy that idles, aims or fires depending on its distance to the object named "Player", while
/// turning toward the object named "Sphere".
/// </summary>
public class GangsterAI : MonoBehaviour {
	public GameObject fireParticles;//enemy fire particles
	public GameObject firePosition;//position of particles
	public float distance;//distance between player and enemy
	private float nextFire;//time for next fire
	private float fireRate=3;//firerate of bullet
	public int enemyHitCounter;//enemy hits by player
	public bool enemyKill;//bool to check enemy kill
	
	void Start () {
	
		GetComponent<Animation>().Play("Idle");//play idle
	}
	
	
	void Update () {
		if(!enemyKill){//if enemy not die
		if (GameObject.Find ("Player")!=null) {
				distance=Vector3.Distance(transform.position,GameObject.Find("Player").transform.position);//find distance between player and enemy
			// Within 45 units it fires; beyond 45 it aims; beyond 60 the Idle call below runs
			// after aim in the same frame and replaces it.
			if(distance<=45){//if distance is less than 45
				GetComponent<Animation>().Play("Firing");//play firing 
				transform.LookAt(GameObject.Find("Sphere").transform.position);//enemy lokkat player
				EnemyAttacks();//enemy attacks player
		}else{//if distance is not less than 45
			transform.LookAt(GameObject.Find("Sphere").transform.position);//enemy lokkat player
			GetComponent<Animation>().Play("aim");//play aim animation
		}

		if(distance>60){//if distance is greater than 60
			GetComponent<Animation>().Play("Idle");//play idle animation
					}	}
		}
	}
	
	
	public void EnemyAttacks(){//enemy attack player or truck
	   if (!Constants.gamepause && !Constants.gameover) {
			// A SoundEnabled value of 0 means sound on; an unset key also reads 0.
			if (PlayerPrefs.GetInt("SoundEnabled") == 0) {//if player sound pref is 0
				if (!GetComponent<AudioSource>().isPlaying) {//if enemy sound is not playing
					GetComponent<AudioSource>().Play();//enemy play gun sound
				}
			}
				transform.LookAt(GameObject.Find ("Sphere").transform.position);//enemy look at player
				// nextFire starts at 0, so the first shot comes at once; after that at most one
				// shot every 3 seconds (shot at 10 s, next after 13 s).
				if (Time.time > nextFire) {//if current time is greater than firerate time
					nextFire = Time.time+fireRate;//set time forward by fire time
					GameObject shots=Instantiate(fireParticles,firePosition.transform.position,firePosition.transform.rotation);//instantiate gun fire
					// Parented so the muzzle particles follow the enemy as it turns.
					shots.transform.parent=gameObject.transform;//set gun fire's parent as gameobject
					PlayerHealth.Instance.TakeDamage();//player take a damage
				}
			}


	}
}
