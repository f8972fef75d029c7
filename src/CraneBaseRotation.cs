// this script allows the base of the crane to rotate and also sets a limit to the crane's movement both left and right



using UnityEngine;


/// <summary>
/// Turns the crane base left or right at 20 degrees per second while enabled, and stops once the
/// local Y angle passes max or min.
/// </summary>
public class CraneBaseRotation : MonoBehaviour

{
    public bool rotate; //checks which way the crane will move

    //this is used to enable or  disable th rotation of the base

    public bool enable;

    //this is the limit for the base rotation

    public float max;

    //this is the limit for base round to the other side

    public float min;


    //instance of the value of the y position of the crane

    private float value;

    //this hold the instance of the base object the rotation script should be attached to

    public GameObject objectToBeRotated;


    // Use this for initialization

    void Start()

    {
        // This value is overwritten in rotatePositive and rotateNagetive before it is ever used,
        // so this read has no effect.
        value = objectToBeRotated.transform.localPosition.y;

    }


    // Update is called once per frame

    void Update()

    {


        if (enable)
        {
            value = objectToBeRotated.transform.localPosition.y;


            //this chooses which function to use to rotate the base accordingly

            if (rotate)

            {
                rotatePositive();

            }
            else

            {
                rotateNagetive();

            }

        }

    }


    //in this rotation a value is calculated based on the speed of the frame and the current rotation is checked. if the rotiaton is in the limits then the base will move ahead

    void rotatePositive()

    {

        // For example, at 60 fps this gives 20 * 0.0167 = about 0.33 degrees per frame.
        value = 20f * Time.deltaTime;

        // eulerAngles.y is always in 0 to 360. A min below 0 or a max above 360 therefore never
        // stops the turn, and a limit that crosses 0 or 360 wraps around. The check runs before
        // the step, so the angle can go past the limit by up to one frame's step.
        if (objectToBeRotated.transform.localRotation.eulerAngles.y < max)

        {

            objectToBeRotated.transform.Rotate(0, value, 0);

        }

    }


    //this function does a very simmilar thing to rotate positve function

    void rotateNagetive()

    {
        value = -1f * (20f * Time.deltaTime);
        if (objectToBeRotated.transform.localRotation.eulerAngles.y > min)

        {

            objectToBeRotated.transform.Rotate(0, value, 0);
        }

    }

}
