/*
 * Keeps the character's rigidbodies kinematic while it is alive. CivilianKill stops its Animation
 * and hands those bodies to physics with gravity on.
 */
using UnityEngine;

public class CivilianMovement : MonoBehaviour
{
    public bool civilianKill;
    Component[] components;
    void Start()
    {
        // GetComponentsInChildren also returns a Rigidbody on this object itself.
        components = transform.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = true;
        }
    }
    void Update()
    {

    }
    public void CivilianKill()
    {
        Debug.Log("hi i am here in kill func");
        GetComponent<Animation>().Stop();
        // Queries again, so bodies added after Start are included too.
        components = transform.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = false;
            components[i].GetComponent<Rigidbody>().useGravity = false;
            // Gravity ends up on, whatever the line before set.
            components[i].GetComponent<Rigidbody>().useGravity = true;
        }
    }
}
