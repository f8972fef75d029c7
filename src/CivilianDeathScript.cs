//handles civilian death. It activates a target to be collected and ragdolls the civilian.

using SWS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CivilianDeathScript : MonoBehaviour
{
    //this variable is checked while handling the death. if the variable reaches a certain number, the current civillian will not be deactivated
    public int deathcounter;

    //temp object to collect all the instances of the rigidbodies in the child
    private Component[] component;

    //done variable is used to ensure the below mentioned processes occur only when the object is collided with.
    private bool done;

    //this is the instance of the target that becomes active on the death of the civillian
    public GameObject dolarbag;

    //instance of the target text element that the user gets the objective from
    public Text objectivetext;

    //this will hold the objective of the mission from the target
    private string textobj;

    //instance of typetext to give a typing effect to target text
    public TextTypingscript typetext;

    //sound manager instance to play sounds on death
    public SoundManager sound;

    // Use this for initialization
    void Start()
    {


    }

    //this is a delay timer accesible through coroutine to deactivate an object after a certain time passes
    IEnumerator bndagaib(GameObject obj)
    {
        // Waits one second so the ragdoll fall can be seen before the object is hidden.
        yield return new WaitForSeconds(1.0f);
        obj.SetActive(false);

    }


    void Update()
    {

    }

    //this is a delay timer accesible through couroutine to show object after civillian dies
    IEnumerator DelayDialoge()
    {
        // Holds back the objective text for one second after the death. textobj is read only when
        // the wait ends, so it must already be set by then.
        yield return new WaitForSeconds(1.0f);
        typetext.GetString(textobj, objectivetext);
    }


    /// <summary>
    /// Runs the death once per civilian. The done flag blocks repeat hits. When deathcounter is 5
    /// or more, it only counts up and the civilian does not die.
    /// </summary>
    public void checktarget(GameObject obj)
    {
        //if civillian dies in front of bank
        if (obj.transform.root.tag == "bank" && !done)
        {
            //this is a redundant condition to ensure the game is properly functioning. if at some point the number of civillians is changed, it will not break the game at all
            if (deathcounter >= 5)
            {

                // Beyond this point a hit only adds to the counter: no sound, ragdoll or money
                // appears.
                deathcounter++;

            }
            else
            {
                //playing a sound
                sound.CivilianDeathSound();

                //the text for the targetsignboard
                textobj = "Collect the Money!\nMove to the next Target quickly";


                //will show the text after the civilian dies and a delay is passed
                StartCoroutine(DelayDialoge());

                //deleting the current civillian after some time
                StartCoroutine(bndagaib(obj.transform.gameObject));

                //getting the money prefab which can be collected
                dolarbag.SetActive(true);

                //getting all the rigidbodies and making them non kinematic to activate ragdoll
                component = GetComponentsInChildren(typeof(Rigidbody));

                //making them non kinetic
                foreach (Rigidbody c in component)
                {
                    // The path pause and the disabling of movement run once per rigidbody.
                    // Repeating them is harmless, but with no child rigidbodies the civilian keeps
                    // walking.
                    c.isKinematic = false;

                    //stopping the civillian from moving after it has died
                    transform.parent.GetComponent<splineMove>().Pause(1e15f);

                    transform.parent.GetComponent<splineMove>().enabled = false;

                    transform.parent.GetComponent<MoveAnimator>().enabled = false;


                }

                //this is done to avoid repetition
                done = true;

            }
        }
        else
        {

            //similar to above function
            if (!done)
            {
                if (deathcounter >= 5)
                {

                    deathcounter++;

                }
                else
                {


                    sound.CivilianDeathSound();


                    textobj = "Collect the Money!\nMove to the next Target quickly";

                    StartCoroutine(DelayDialoge());


                    component = GetComponentsInChildren(typeof(Rigidbody));
                    foreach (Rigidbody c in component)
                    {
                        c.isKinematic = false;
                        transform.parent.GetComponent<splineMove>().speed = 0;
                        transform.parent.GetComponent<splineMove>().Pause(1e15f);
                        transform.parent.GetComponent<splineMove>().enabled = false;

                        transform.parent.GetComponent<MoveAnimator>().enabled = false;

                    }

                    // Child index 2 of the parent must be the money drop. It is detached before
                    // the parent is hidden, so it stays in the scene after the civilian
                    // disappears.
                    transform.parent.transform.GetChild(2).gameObject.SetActive(true);
                    transform.parent.transform.GetChild(2).gameObject.transform.parent = null;
                    // In this branch the whole parent is hidden. In the bank branch only the
                    // object that was passed in is hidden.
                    StartCoroutine(bndagaib(transform.parent.gameObject));
                    done = true;
                }
            }
        }
    }
}
