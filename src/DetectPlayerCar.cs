using UnityEngine;
using SWS;
/// <summary>
/// Stops a traffic car while the player's car ("Maincar") is within distanceFromCar ahead, checked
/// by three rays, and restores its starting speed otherwise.
/// </summary>
public class DetectPlayerCar : MonoBehaviour {

    RaycastHit hit;
    float speed;
    public float distanceFromCar=10;
    public GameObject leftcorner;
    public GameObject rightcorner;
    // Use this for initialization
    void Start () {

        speed = GetComponent<NavMeshAgent>().speed;
        // Start forces the distance to 10, so any value set in the Inspector is ignored.
        distanceFromCar = 10;
    }
	
	// Update is called once per frame
	void Update () {
        // The rays are tried in order and only the first one that hits anything is checked. If the
        // centre ray hits something else, the car resumes even if a corner ray would have found
        // the player's car.
        if (Physics.Raycast(transform.position, transform.forward, out hit, distanceFromCar)) // if the maincar is within distanceFromCar in front of the detector then stop
        {
            if (hit.transform.tag == "Maincar")
            {
                Debug.Log("");
                GetComponent<navMove>().ChangeSpeed(0);

            }
            else
            {
                GetComponent<navMove>().ChangeSpeed(speed);
            }
        }

        else if (Physics.Raycast(leftcorner.transform.position, leftcorner.transform.forward, out hit, distanceFromCar)) //if the maincar is within distanceFromCar in front of the left corner then stop
        {
            if (hit.transform.tag == "Maincar")
            {
                Debug.Log("");
                GetComponent<navMove>().ChangeSpeed(0);

            }
            else
            {
                GetComponent<navMove>().ChangeSpeed(speed);
            }
        }

        else if (Physics.Raycast(rightcorner.transform.position, rightcorner.transform.forward, out hit, distanceFromCar))//if the maincar is within distanceFromCar in front of the right corner then stop
        {
            if (hit.transform.tag == "Maincar")
            {
                Debug.Log("");
                GetComponent<navMove>().ChangeSpeed(0);

            }
            else
            {
                GetComponent<navMove>().ChangeSpeed(speed);

            }

        }

        else
        {
            // No ray hit anything, so the car goes back to the speed read from the NavMeshAgent in
            // Start.
            GetComponent<navMove>().ChangeSpeed(speed);
        }






    }
}
