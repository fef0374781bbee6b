/*
 * Fires bullets while Fire1 is held: each frame starts a delayed coroutine that spawns the
 * Resources-loaded prefab at the muzzle.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// machine gun class handled everything regraded firing
/// </summary>
public class MachineGun : MonoBehaviour
{

    public Transform muzzleTransform;


    GameObject bullet;
    GameObject instantiatedBullet;
    Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);
    void Awake()
    {
        bullet = (GameObject)Resources.Load("Bullet");
    }

    void Update()
    {
        if (Input.GetButton("Fire1"))
        {

            StartCoroutine("DelayedShot", 0.2f);
        }
    }

    IEnumerator DelayedShot(float delay)
    {
        yield return new WaitForSeconds(delay);

        instantiatedBullet = Instantiate(bullet, muzzleTransform.position, Quaternion.Euler(Vector3.zero));
        instantiatedBullet.transform.Translate(Vector3.forward * 100);
        // Stopping by name halts every DelayedShot on this object, including shots still waiting.
        StopCoroutine("DelayedShot");


    }
}
