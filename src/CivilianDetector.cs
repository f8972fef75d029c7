using UnityEngine;
using SWS;
/// <summary>
/// Pauses a path-following civilian while something stands in front of it and resumes the walk once
/// the way is clear.
/// </summary>
public class CivilianDetector : MonoBehaviour {

    RaycastHit hit;
    public GameObject origin; //origin object of the detector
    public GameObject Civilian; //civilian object whose animation is controlled
    float speed; //the speed of the civilian walking
    int waypointnum; //waypoint number, the civilian is currently at


    // Use this for initialization
    void Start()
    {
        speed = origin.transform.parent.gameObject.GetComponent<splineMove>().speed; //get the speed of the civilian
        Civilian.GetComponent<Animation>().Play();
    }

    // Update is called once per frame
    void Update()
    {

        // The ray length is 4 units along the origin's forward axis. Only the first collider hit
        // counts, so an untagged wall in front hides a person standing behind it.
        if (Physics.Raycast(origin.transform.position, origin.transform.forward, out hit, 4))// check four meters in front of the detector
        {
            if (hit.transform.tag == "civil" || hit.transform.tag == "Maincar" || hit.transform.tag == "Player") //if an obstacle is in 4 meters before detector
            {
                Debug.Log("idr q a rha : " + hit.transform.tag);
                waypointnum = origin.transform.parent.gameObject.GetComponent<splineMove>().currentPoint; //store the current waypoint
                // Pause(100) runs again on every frame the obstacle stays in range, so the wait
                // keeps being renewed until the ray is clear.
                origin.transform.parent.gameObject.GetComponent<splineMove>().Pause(100);                //pause auto walk
                Civilian.GetComponent<Animation>().Stop();                                                //stop any animation running currently
                Civilian.GetComponent<Animation>().Play("Idle_Combat_Base");                              //play civilian animation pausing and looking

            }
            else if (Civilian.GetComponent<Animation>().IsPlaying("Idle_Combat_Base")) //if the detector does not detect any object and the civilian is still stationary
            {
                origin.transform.parent.gameObject.GetComponent<splineMove>().Resume(); //resume splinemove
                Civilian.GetComponent<Animation>().Stop();                              //stop any animation running currently
                Civilian.GetComponent<Animation>().Play();                              //play civilian animation walking
            }
        }
        else if (Civilian.GetComponent<Animation>().IsPlaying("Idle_Combat_Base")) //if the detector does not detect any object and the civilian is still stationary
        {
            origin.transform.parent.gameObject.GetComponent<splineMove>().Resume(); //resume splinemove
            Civilian.GetComponent<Animation>().Stop();                              //stop any animation running currently
            Civilian.GetComponent<Animation>().Play();                              //play civilian animation walking
        }
    }
}
