/*
 * When this object collides with one tagged civil, its own and its children's rigidbodies become
 * non-kinematic so physics moves them, and the parent's splineMove and MoveAnimator are stopped.
 */
using UnityEngine;
using SWS;

public class Knifescript : MonoBehaviour
{
    Component[] component;


    void Start()
    {
    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("knife enter in : " + coll.gameObject.tag);

        if (coll.gameObject.tag == "civil")
        {
            component = transform.GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody r in component)
            {
                r.isKinematic = false;
                // The parent is stopped inside the loop, so if no rigidbody is found the parent
                // keeps moving.
                transform.parent.GetComponent<splineMove>().speed = 0;
                transform.parent.GetComponent<splineMove>().enabled = false;
                transform.parent.GetComponent<MoveAnimator>().enabled = false;
            }
        }
    }
}
