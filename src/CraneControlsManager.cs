// This script serves as a master script that is attached to the controller object.
// The base crane rotation is controlled by this script

using UnityEngine;

using CnControls;


/// <summary>
/// Maps the joystick knob's horizontal offset to crane rotation. Offsets between -0.3 and 0.3 form
/// a dead zone that stops the base.
/// </summary>
public class CraneControlsManager : MonoBehaviour {

    //this element is part of the joystick prefab which is to control the base of the crane
    public CnControls.SimpleJoystick baseJS;

    //this is an instance of the base rotation script
    public CraneBaseRotation baseRotation;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        //this block of code checks the position of the joystick and passes values accordinglt to the base rotaion script

        if (baseJS.transform.localPosition.x > .3f)
        {
            // Past +0.3 the base turns in the positive direction. Past -0.3 it turns in the
            // negative direction.
            baseRotation.rotate = true;
            baseRotation.enable = true;
        }
        else if (baseJS.transform.localPosition.x < -.3f)
        {
            baseRotation.rotate = false;
            baseRotation.enable = true;

        }
        else
        {
            baseRotation.enable = false;
        }
    }
}
