/*
 * Lets the player switch which of ten cars they drive by standing in a trigger zone and pressing a
 * button. The zone's own tag, Car1 to Car10, picks the car it hands over to. OnTriggerEnter arms
 * the zone and shows the button when the Player enters, OnTriggerExit disarms it, and Update
 * watches the shared CarInOutControl.buttonPressed flag. When a press arrives while the zone is
 * armed, Update stores the car in the static CarNumber and turns that car's marker into the green
 * arrow. It then activates that car's controls and camera, deactivates the other nine pairs and
 * disarms the zone. All zones share CarNumber and the button flag, while each keeps its own
 * Triggered state.
 */
using UnityEngine;

public class CarInTrigger : MonoBehaviour {

    /// <summary>
    /// Button object shown while the Player is inside this zone and hidden when they leave; a car
    /// switch never hides it.
    /// </summary>
    public GameObject CarInButon;
    /// <summary>
    /// Number of the car most recently switched to, from 1 to 10. Being static, it is shared by
    /// every zone, so the last zone to switch sets its value. It stays 0 until the first switch,
    /// because Start does not assign it.
    /// </summary>
    public static int CarNumber;
    /// <summary>
    /// Sprite placed on the chosen car's marker when a switch happens.
    /// </summary>
    public Sprite GreenArrow;
    /// <summary>
    /// Markers for cars 1 to 10. A zone only changes the marker whose number matches its own tag,
    /// and that marker needs a SpriteRenderer for the switch to get past the marker step.
    /// </summary>
    public GameObject GreenC1;
    public GameObject GreenC2;
    public GameObject GreenC3;
    public GameObject GreenC4;
    public GameObject GreenC5;
    public GameObject GreenC6;
    public GameObject GreenC7;
    public GameObject GreenC8;
    public GameObject GreenC9;
    public GameObject GreenC10;

    /// <summary>
    /// Set when the player enters the zone, cleared when a switch happens or the player leaves.
    /// </summary>
    bool Triggered;
    /// <summary>
    /// Controls and camera objects, paired by number. Every switch calls SetActive on all twenty,
    /// so all of them must be assigned in the Inspector, even on a zone that only ever leads to one
    /// car.
    /// </summary>
    public GameObject CarControls1;
    public GameObject MainCameraCar1;
    public GameObject CarControls2;
    public GameObject MainCameraCar2;
    public GameObject CarControls3;
    public GameObject MainCameraCar3;
    public GameObject CarControls4;
    public GameObject MainCameraCar4;
    public GameObject CarControls5;
    public GameObject MainCameraCar5;
    public GameObject CarControls6;
    public GameObject MainCameraCar6;
    public GameObject CarControls7;
    public GameObject MainCameraCar7;
    public GameObject CarControls8;
    public GameObject MainCameraCar8;
    public GameObject CarControls9;
    public GameObject MainCameraCar9;
    public GameObject CarControls10;
    public GameObject MainCameraCar10;

    void Start()
    {
        // The button flag is static and shared, so clearing it on Start keeps a press left over
        // from before the scene loaded from switching cars on the first frame. Every zone clears
        // it again in its own Start.
        CarInOutControl.buttonPressed = false;
        Triggered = false;
    }

    void Update () {

         // Each of the ten blocks below runs only when this zone is armed, the button flag is set
         // and the zone's tag equals that block's string exactly. An object has one tag, so at
         // most one block can match, and a zone with any other tag never switches. Example: a zone
         // tagged "Car3" that the Player has entered passes only the third block when the button
         // is pressed.
         if(Triggered == true && this.gameObject.tag == "Car1" && CarInOutControl.buttonPressed == true)
        {
           Debug.Log(this.gameObject.tag);
            // The choice is recorded before the marker and the objects are changed, so it is in
            // place even if a later step in this block fails.
            CarNumber = 1;
            Debug.Log("Carnumber" + CarNumber);
        
        // The sprite swap, plus an opaque white tint that leaves the sprite's own colours as they
        // are, marks car 1 as chosen. Nothing here resets the other markers, so arrows turned
        // green by earlier switches stay green.
        GreenC1.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            

            // CarNumber was set to 1 just above, so this branch is taken every time the outer
            // block runs.
            if (CarNumber == 1)
            {
                // Starts a one-second camera fade before the objects are swapped. Only the car 1
                // block fades; the other nine switch at once.
                fadeout();
                Debug.Log("Car Numberrrr " + CarNumber);

                // The chosen pair is turned on first and the nine others off after it, so once the
                // block ends only car 1's controls and camera remain active.
                CarControls1.SetActive(true);
                MainCameraCar1.SetActive(true);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                // Disarming stops this block from running again on the next frame while the button
                // flag may still be set. The zone re-arms only when the Player enters it again.
                Triggered = false;
            }

        }

       
        // Same steps as car 1 but without the fade. With the tag "Car2", CarNumber becomes 2,
        // GreenC2 turns green and pair 2 is the only pair left active.
        if (Triggered == true && this.gameObject.tag == "Car2" && CarInOutControl.buttonPressed == true) 
        {
              Debug.Log(this.gameObject.tag);
            CarNumber = 2;
            Debug.Log("Carnumber" + CarNumber);

         
            GreenC2.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            // Taken whenever the outer block runs, since CarNumber was just set to 2.
            if (CarNumber == 2)
            {
                CarControls2.SetActive(true);
                MainCameraCar2.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }

      


      
       // With the tag "Car3": CarNumber becomes 3, GreenC3 gets the arrow, and pair 3 stays on
       // while pairs 1, 2 and 4 to 10 are turned off.
       if (Triggered == true && this.gameObject.tag == "Car3" && CarInOutControl.buttonPressed == true)
        {

              Debug.Log(this.gameObject.tag);
            CarNumber = 3;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC3.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC3.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 3)
            {
                // The active pair's number must match the tag's number, or the player would be
                // handed a different car from the one the zone marks.
                CarControls3.SetActive(true);
                MainCameraCar3.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }

        }


       
        // With the tag "Car4": GreenC4 is marked and pair 4 is left as the only active pair.
        if (Triggered == true && this.gameObject.tag == "Car4" && CarInOutControl.buttonPressed == true)
        {
           Debug.Log(this.gameObject.tag);
            CarNumber = 4;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC4.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC4.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 4)
            {
                CarControls4.SetActive(true);
                MainCameraCar4.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                // The block for each car ends by disarming the zone, for the same reason as in the
                // car 1 block.
                Triggered = false;
            }
        }

       

    
        
        // With the tag "Car5": CarNumber becomes 5 and only pair 5 remains active.
        if (Triggered == true && this.gameObject.tag == "Car5" && CarInOutControl.buttonPressed == true)
        {
              Debug.Log(this.gameObject.tag);
            CarNumber = 5;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC5.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC5.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 5)
            {
                CarControls5.SetActive(true);
                MainCameraCar5.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }



       
        // With the tag "Car6": same steps as the other blocks without a fade, plus one extra log
        // line before the objects are swapped.
        if (Triggered == true && this.gameObject.tag == "Car6" && CarInOutControl.buttonPressed == true)
        {
             Debug.Log(this.gameObject.tag);
            CarNumber = 6;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC6.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC6.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 6)
            {
                // This second log line appears only here and in the car 1 block.
                Debug.Log("Car Numberrrr " + CarNumber);

                CarControls6.SetActive(true);
                MainCameraCar6.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }



      
        // With the tag "Car7": GreenC7 is marked and pair 7 is activated while the other nine are
        // turned off.
        if (Triggered == true && this.gameObject.tag == "Car7" && CarInOutControl.buttonPressed == true)
        {
             Debug.Log(this.gameObject.tag);
            CarNumber = 7;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC7.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC7.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 7)
            {
                CarControls7.SetActive(true);
                MainCameraCar7.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }



        
        // With the tag "Car8": pair 8 is kept and pairs 1 to 7, 9 and 10 are turned off.
        if (Triggered == true && this.gameObject.tag == "Car8" && CarInOutControl.buttonPressed == true)
        {
             Debug.Log(this.gameObject.tag);
            CarNumber = 8;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC8.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC8.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 8)
            {
                CarControls8.SetActive(true);
                MainCameraCar8.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }




        
        // With the tag "Car9": GreenC9 is marked and only pair 9 stays active.
        if (Triggered == true && this.gameObject.tag == "Car9" && CarInOutControl.buttonPressed == true)
        {
             Debug.Log(this.gameObject.tag);
            CarNumber = 9;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC9.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC9.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 9)
            {
                CarControls9.SetActive(true);
                MainCameraCar9.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls10.SetActive(false);
                MainCameraCar10.SetActive(false);

                Triggered = false;
            }
        }



       
        // String equality is exact, so a zone tagged "Car10" matches only this block and never the
        // "Car1" test at the top. CarNumber becomes 10 and pair 10 is the one left active.
        if (Triggered == true && this.gameObject.tag == "Car10" && CarInOutControl.buttonPressed == true)
        {
             Debug.Log(this.gameObject.tag);
            CarNumber = 10;
            Debug.Log("Carnumber" + CarNumber);

            
            GreenC10.GetComponent<SpriteRenderer>().sprite = GreenArrow;
            GreenC10.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            if (CarNumber == 10)
            {
                CarControls10.SetActive(true);
                MainCameraCar10.SetActive(true);

                CarControls1.SetActive(false);
                MainCameraCar1.SetActive(false);

                CarControls2.SetActive(false);
                MainCameraCar2.SetActive(false);

                CarControls3.SetActive(false);
                MainCameraCar3.SetActive(false);

                CarControls4.SetActive(false);
                MainCameraCar4.SetActive(false);

                CarControls5.SetActive(false);
                MainCameraCar5.SetActive(false);

                CarControls6.SetActive(false);
                MainCameraCar6.SetActive(false);

                CarControls7.SetActive(false);
                MainCameraCar7.SetActive(false);

                CarControls8.SetActive(false);
                MainCameraCar8.SetActive(false);

                CarControls9.SetActive(false);
                MainCameraCar9.SetActive(false);

                Triggered = false;
            }
        }
    }

    void OnTriggerEnter(Collider C)
    {
        // Logged for every collider that enters the zone, not only the Player.
        Debug.Log("Here");

        // Only the Player arms the zone; any other collider entering leaves the button and
        // Triggered as they are.
        if (C.gameObject.tag == "Player")
        {
            Debug.Log("There");
            CarInButon.SetActive(true);
            // Once armed, the zone picks up a press on the next Update, and keeps waiting for one
            // until a switch happens or the Player leaves.
            Triggered = true;
        }
    }

    /// <summary>
    /// Hides the button and disarms the zone when the player leaves, so a press made in another
    /// car's zone switches to that car only.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        // Only the Player leaving disarms the zone; other colliders that exit it change nothing.
        if(C.gameObject.tag == "Player")
        {
            // Hiding the button together with clearing Triggered keeps the visible button in step
            // with whether this zone would act on a press.
            CarInButon.SetActive(false);
            Triggered = false;
        }
    }

    /// <summary>
    /// Sets the fade overlay to an alpha of 0.5 at once and then animates it back over one second.
    /// </summary>
    void fadein()
    {
        // Creates the full-screen fade overlay that the next call animates.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.5f, 1f);
    }

    /// <summary>
    /// Used by the car 1 switch. It animates the overlay to an alpha of 0 over one second, so the
    /// overlay ends fully transparent.
    /// </summary>
    void fadeout()
    {
        // The overlay must be added before it can be faded.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 1f);
    }
}
