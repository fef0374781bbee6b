/*
 * Drives an enemy that aims and shoots from a fixed facing. Each frame, while an active Player
 * exists, it turns toward the object named Cube1 and measures its distance to the object tagged
 * FireToPlayer. It then sphere-casts forward from its seventh child to decide whether to attack.
 * EnemyAttacks plays the rifle clip every call. At most once every fireRate seconds it also plays
 * the shot sound, starts DelayedShot and spawns a muzzle effect. DelayedShot applies damage
 * through PlayerHealth.Instance and fires the Bullet prefab loaded in Start. Pause, game over and
 * player firing are read from static Constants flags.
 */
using UnityEngine;
using System.Collections;

public class EnemyAi : MonoBehaviour {

    public UnityEngine.AnimationClip anim;
    public GameObject fireParticles;
    public GameObject firePosition;
    /// <summary>
    /// Only bit 10 is set, selecting layer 10. Start inverts the mask, so the sphere cast hits
    /// every layer except 10.
    /// </summary>
    private LayerMask layermask = 1 << 10;
    private RaycastHit hit;
    /// <summary>
    /// This is the Time.time before which no new shot starts. It is 0 at load, so the first
    /// qualifying frame fires at once.
    /// </summary>
    private float nextFire;
    public EnemyState enemyState;
    public UnityEngine.AI.NavMeshAgent agent;
    /// <summary>
    /// Seconds between shots. For example, a shot at Time.time 12 sets nextFire to 15, and later
    /// calls only aim and animate until Time.time passes 15.
    /// </summary>
    private float fireRate = 3;
    /// <summary>
    /// Starts at 100, so before the first measurement the within-100 turn test passes while the
    /// within-30 and within-5 attack tests fail.
    /// </summary>
    private float distance = 100;
    private float distance1 = 40;
    int ran;
    public int enemyHitCounter;
    public bool enemyKill = false;
    public bool enemyKillByBlast = false;
    private Component[] components;
    private Quaternion bulletRotation = new Quaternion(0.7f, 0f, 0f, 0.7f);
    public float distanceCar;
    public Transform muzzleTransform;
    GameObject bullet;
    GameObject instantiatedBullet;
    /// <summary>
    /// Vertical offset added to the sphere cast origin. Start chooses it per scene.
    /// </summary>
    private float rayHight;
    void Start()
    {
       

        // Scenes 4, 6 and 9 start the cast 0.4 below child 6; every other scene starts it 0.3
        // above.
        if (Application.loadedLevelName == "Scene4" || Application.loadedLevelName == "Scene6" || Application.loadedLevelName == "Scene9")
        {
            rayHight = -0.4f;
        }else{
            rayHight = 0.3f;
        }
        layermask = ~layermask;
        // Loaded once from a Resources asset named Bullet, then reused by every DelayedShot.
        bullet = (GameObject)Resources.Load("Bullet");

        GetComponent<Animation>().Play(anim.name);
        // Every Rigidbody in this object and its children is made kinematic, so gravity and forces
        // do not move those bodies.
        components = transform.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = true;
        };
    }

    void Update()
    {

        // GameObject.Find returns null for inactive or absent objects. While Player is missing,
        // the enemy neither turns nor refreshes distance, and distance keeps its last value.
        if (GameObject.Find("Player") != null){
            transform.LookAt(GameObject.Find("Cube1").transform.position);
        }
        if (GameObject.Find("Player") != null){
            Debug.Log("hi i m in");
            distance = Vector3.Distance(transform.position,GameObject.FindWithTag("FireToPlayer").transform.position);
        }

            if (distance <= 100 && GameObject.Find("Player") != null && Constants.firing == false)
            {
                transform.LookAt(GameObject.Find("Cube1").transform.position);
            }


    // Casts a radius-1 sphere up to 2000 units along child 6's forward axis, starting from that
    // child's position shifted by rayHight. GetChild throws if the enemy has fewer than seven
    // children.
    if (Physics.SphereCast(new Vector3(transform.GetChild(6).position.x,transform.GetChild(6).transform.position.y+rayHight,transform.GetChild(6).transform.position.z), 1,transform.GetChild(6).transform.TransformDirection(Vector3.forward), out hit, 2000, layermask))
	{
	    Debug.DrawRay(new Vector3(transform.GetChild(6).transform.position.x,transform.GetChild(6).transform.position.y+rayHight,transform.GetChild(6).transform.position.z),transform.GetChild(6).transform.TransformDirection(Vector3.forward)*100,Color.green);
        Debug.Log(hit.collider.name);
             // Attacks when the hit is tagged Player and Constants.firing is set, or the hit is
             // Player within 30 units, or anything is hit within 5 units. For example, distance 20
             // with a wall ahead fails all three tests, while distance 4 attacks whatever the cast
             // hit.
             if((hit.collider.tag == "Player" &&  Constants.firing) || (distance <= 30 &&  hit.collider.tag == "Player") || distance < 5)
            {

                if(enemyKillByBlast == false){
                    EnemyAttacks();
                
                }
            }


        // A nonzero enemyHitCounter makes the enemy attack on every frame the cast hits anything,
        // whatever the object or distance.
        if(enemyHitCounter != 0){
            if(enemyKillByBlast == false){
                EnemyAttacks();
            }
        }
        
	}
   
       
  
    }



   /// <summary>
   /// Runs only while the game is neither paused nor over. The rifle clip restarts on every call,
   /// but the shot itself is gated by nextFire.
   /// </summary>
   public void EnemyAttacks()
    {

        if(Constants.gamepause == false && Constants.gameover == false){


         if(GameObject.Find("Player") != null){
             transform.LookAt(GameObject.Find("Cube1").transform.position);
         }
         // Skipped once the Death clip is playing, so the rifle clip does not replace it.
         if(GetComponent<Animation>().IsPlaying("Death")== false && enemyKillByBlast == false)
           {
             GetComponent<Animation>().Play("Shot_Rifle");
             

            }


       if (Time.time > nextFire ) 
        {
           // Under SoundEnabled 0 audio plays. A shot sound that is still playing is not
           // restarted.
           if(PlayerPrefs.GetInt("SoundEnabled") == 0 && GetComponent<AudioSource>().isPlaying == false)
           {
               GetComponent<AudioSource>().Play();
           }

            nextFire = Time.time + fireRate;
            // Started by name with zero delay. Starting by name is what lets StopCoroutine with
            // the same string reach it.
            StartCoroutine("DelayedShot", 0f);

           GameObject fireEffect = Instantiate(fireParticles,firePosition.transform.position,firePosition.transform.rotation);
           Destroy(fireEffect, 2);
           // Parented to the enemy so the effect moves with it for the 2 seconds before Destroy
           // removes it.
           fireEffect.transform.parent = gameObject.transform;
          
        }
    }
    }



   /// <summary>
   /// Same animation, sound and throttle as EnemyAttacks, but with no turn toward Cube1, no damage
   /// and no bullet. Both methods share nextFire, so a call to either one delays the other.
   /// </summary>
   public void EnemyAttacksOnCar()
    {

        if(Constants.gamepause == false && Constants.gameover == false){


        
         if(GetComponent<Animation>().IsPlaying("Death")== false && enemyKillByBlast == false)
           {
             GetComponent<Animation>().Play("Shot_Rifle");
             

            }


       if (Time.time > nextFire ) 
        {
           if(PlayerPrefs.GetInt("SoundEnabled") == 0 && GetComponent<AudioSource>().isPlaying == false)
           {
               GetComponent<AudioSource>().Play();
           }

            nextFire = Time.time + fireRate;
           
           

           GameObject fireEffect = Instantiate(fireParticles,firePosition.transform.position,firePosition.transform.rotation);
           Destroy(fireEffect, 2);
           fireEffect.transform.parent = gameObject.transform;
          
        }
    }
    }



    /// <summary>
    /// Damage is applied immediately, before the wait and before the bullet exists, so it does not
    /// depend on the bullet reaching anything.
    /// </summary>
    IEnumerator DelayedShot(float delay)
    {

       if(GameObject.Find("Player") != null){
                 PlayerHealth.Instance.TakeDamage();
             }

        yield return new WaitForSeconds(delay);
        instantiatedBullet = Instantiate(bullet, muzzleTransform.position, muzzleTransform.rotation);
        // TransformDirection maps local forward to world space, so the bullet moves at 100 units
        // per second along the muzzle's facing.
        instantiatedBullet.GetComponent<Rigidbody>().velocity = instantiatedBullet.transform.TransformDirection(Vector3.forward * 100);
        StopCoroutine("DelayedShot");
    }
}
