/*
 * Drives a path-following enemy that reacts only once Constants.firing is set. From then on it
 * raises the sibling hoMove speed to 3 and swaps in the run clip. While hoMove reports
 * isFiringState, the enemy faces Player, plays the rifle clip and sphere-casts ahead. When the
 * cast hits something, EnemyAttacks runs if the hit is Player or Player is within 13 units.
 * EnemyAttacks aims at Player and, at most once every fireRate seconds, spawns a muzzle effect and
 * applies damage directly, with no bullet.
 */
using UnityEngine;

public class EnemyAiRayCast : MonoBehaviour {
    public bool enemyKillByBlast = false;
    public UnityEngine.AnimationClip run;
    public GameObject fireParticles;
    public GameObject firePosition;
    private Component[] components;
    private float nextFire;
    private float fireRate = 3;
    private RaycastHit hit;
    /// <summary>
    /// Starts at 0, so until Player is first found the within-13 test counts as passing.
    /// </summary>
    private float distance = 0;

	void Start () {
        // Every Rigidbody here and in children is made kinematic, so physics does not move them.
        components = transform.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = true;
        };
    }


    void Update()
    {
        if (GameObject.Find("Player") != null)
        {
            distance = Vector3.Distance(transform.position, GameObject.Find("Player").transform.position);
        }
        // Nothing below runs until Constants.firing is set. After that, the speed and walk clip
        // are written again every frame.
        if (Constants.firing == true)
        {
            transform.GetComponent<hoMove>().speed = 3;
            if (GetComponent<Animation>().IsPlaying("Death") == false && enemyKillByBlast == false)
            {
                transform.GetComponent<hoMove>().walkAnim = run;
            }

            if (transform.GetComponent<hoMove>().isFiringState)
            {
                if (GameObject.Find("Player") != null && enemyKillByBlast == false)
                {
                    transform.LookAt(GameObject.Find("Player").transform.position);
                    if (GetComponent<Animation>().IsPlaying("Death") == false && enemyKillByBlast == false )
                    {
                       GetComponent<Animation>().Play("Shot_Rifle");

                    }

                }
                // Origin is 0.7 up and 2 along the enemy's facing. No layer mask, so any collider can
                // block the cast.
                if (Physics.SphereCast(transform.position + new Vector3(0, 0.7f, 0) + transform.TransformDirection(Vector3.forward) * 2, 1, transform.TransformDirection(Vector3.forward), out hit, 2000))
                {
                    Debug.DrawRay(transform.position + new Vector3(0, 0.7f, 0) + transform.TransformDirection(Vector3.forward) * 2, transform.TransformDirection(Vector3.forward), Color.green, 1000, true);



                    // The Scene1/Scene3 branch and the other branch test the same condition, so
                    // the outcome is the same in every scene.
                    if (Application.loadedLevelName == "Scene1" || Application.loadedLevelName == "Scene3") {
                        if((hit.collider.tag == "Player" && Constants.firing == true && enemyKillByBlast == false) || (distance <= 13 && Constants.firing == true && enemyKillByBlast == false)){
                             EnemyAttacks();
                         }
                    }else if ((hit.collider.tag == "Player" && Constants.firing == true && enemyKillByBlast == false) || (distance <= 13 && Constants.firing == true && enemyKillByBlast == false))
                    {
                             EnemyAttacks();
                    }
                }

            }
        }

    }





    public void EnemyAttacks()
    {
        // Player must be active to be found, because its position is used for aiming.
        if (Constants.gamepause == false && Constants.gameover == false && GameObject.Find("Player") != null)
        {
            // This sound check is not throttled: the clip restarts on any call where it has
            // stopped, even between shots.
            if (PlayerPrefs.GetInt("SoundEnabled") == 0 && GetComponent<AudioSource>().isPlaying == false)
            {
                GetComponent<AudioSource>().Play();
            }
            transform.LookAt(GameObject.Find("Player").transform.position);
            if (Time.time > nextFire)
            {
                nextFire = Time.time + fireRate;
                GameObject fireEffect = Instantiate(fireParticles, firePosition.transform.position, firePosition.transform.rotation);
                Destroy(fireEffect, 2);
                fireEffect.transform.parent = gameObject.transform;
                // Damage lands once per 3-second window, in the same step as the muzzle effect.
                PlayerHealth.Instance.TakeDamage();
            }
        }
    }

    
}
