/*
 * Switches the player between walking and driving one of ten cars, chosen by the tag of the
 * pressed UI button. Entering hides the character and its controls, shows the exit button, sets
 * the static buttonPressed flag and fades the view. Leaving shows the character again, then uses
 * CarInTrigger.CarNumber to pick which numbered spawn cube, car controls, car camera and marker to
 * act on. The numbered fields pair by index, so GreenA3, CarControls3, MainCameraCar3 and cube3
 * all belong to car number 3.
 */
using UnityEngine;

public class CarInOutControl : MonoBehaviour {

	/// <summary>
	/// Sprite placed on a car's marker when the player leaves that car.
	/// </summary>
	public Sprite GreenCircle;
	public GameObject GreenA1;
	public GameObject GreenA2;
	public GameObject GreenA3;
	public GameObject GreenA4;
	public GameObject GreenA5;
	public GameObject GreenA6;
	public GameObject GreenA7;
	public GameObject GreenA8;
	public GameObject GreenA9;
	public GameObject GreenA10;
	
	public GameObject Character;
	
	public GameObject CarInBtn;
	public GameObject CarOutBtn;
	//Car 1 controls
	
	public GameObject CarControls1;
	public GameObject MainCameraCar1;
	//Car 2 controls
	public GameObject CarControls2;
	public GameObject MainCameraCar2;
	//Car 3 controls
	public GameObject CarControls3;
	public GameObject MainCameraCar3;
	//Car 4 controls
	public GameObject CarControls4;
	public GameObject MainCameraCar4;
	//Car 5 controls
	public GameObject CarControls5;
	public GameObject MainCameraCar5;
	//Car 6 controls
	public GameObject CarControls6;
	public GameObject MainCameraCar6;
	//Car 7 controls
	public GameObject CarControls7;
	public GameObject MainCameraCar7;
	//Car 8 controls
	public GameObject CarControls8;
	public GameObject MainCameraCar8;
	//Car 9 controls
	public GameObject CarControls9;
	public GameObject MainCameraCar9;
	//Car 10 controls
	public GameObject CarControls10;
	public GameObject MainCameraCar10;
	
	//Character control
	public GameObject CharacterControls;
	//the bellow cubes are where character will spawn on car out
	public GameObject cube1,cube2,cube3,cube4,cube5,cube6,cube7,cube8,cube9,cube10;
	
	
	/// <summary>
	/// Static, true from entering a car until leaving it. It stays true if CarOut is pressed while
	/// CarInTrigger.CarNumber is outside 1 to 10, since no branch then clears it.
	/// </summary>
	public static bool buttonPressed = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// Acts only on the button's tag; a button tagged neither "CarIn" nor "CarOut" changes nothing.
	/// </summary>
	public void CarButtonController(UnityEngine.UI.Button button)
	{
		if(button.tag=="CarIn")
		{
			CarInBtn.SetActive(false);
			Character.SetActive(false);
			CarOutBtn.SetActive(true);
			CharacterControls.SetActive(false);
			buttonPressed = true;
			fadein();
		}
		if(button.tag=="CarOut")
		{
			// Unlike the CarIn branch, here the fade starts before any object changes.
			fadein();
			Character.SetActive(true);
			CharacterControls.SetActive(true);
			CarOutBtn.SetActive(false);
			//Car number 1 character out Controls
			if(CarInTrigger.CarNumber == 1)
			{
				// Each numbered block does the same steps for its car. It moves the character to
				// the matching spawn cube, turns off that car's controls and camera, swaps its
				// marker sprite and clears buttonPressed.
				Character.transform.position = cube1.transform.position;
				CarControls1.SetActive(false);
				MainCameraCar1.SetActive(false);
				GreenA1.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				// Alpha 0 makes the swapped sprite fully transparent, so the marker is not visible
				// after leaving.
				GreenA1.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 2 charcter out controls
			if(CarInTrigger.CarNumber == 2)
			{
				Character.transform.position = cube2.transform.position;
				CarControls2.SetActive(false);
				MainCameraCar2.SetActive(false);
				GreenA2.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA2.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 3 charcter out controls
			if(CarInTrigger.CarNumber == 3)
			{
				Character.transform.position = cube3.transform.position;
				CarControls3.SetActive(false);
				MainCameraCar3.SetActive(false);
				GreenA3.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA3.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 4 charcter out controls
			if(CarInTrigger.CarNumber == 4)
			{
				Character.transform.position = cube4.transform.position;
				CarControls4.SetActive(false);
				MainCameraCar4.SetActive(false);
				GreenA4.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA4.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 5 charcter out controls
			if(CarInTrigger.CarNumber == 5)
			{
				Character.transform.position = cube5.transform.position;
				CarControls5.SetActive(false);
				MainCameraCar5.SetActive(false);
				GreenA5.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA5.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 6 charcter out controls
			if(CarInTrigger.CarNumber == 6)
			{
				Character.transform.position = cube6.transform.position;
				CarControls6.SetActive(false);
				MainCameraCar6.SetActive(false);
				GreenA6.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA6.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 7 charcter out controls
			if(CarInTrigger.CarNumber == 7)
			{
				Character.transform.position = cube7.transform.position;
				CarControls7.SetActive(false);
				MainCameraCar7.SetActive(false);
				GreenA7.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA7.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 8 charcter out controls
			if(CarInTrigger.CarNumber == 8)
			{
				Character.transform.position = cube8.transform.position;
				CarControls8.SetActive(false);
				MainCameraCar8.SetActive(false);
				GreenA8.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA8.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 9 charcter out controls
			if(CarInTrigger.CarNumber == 9)
			{
				Character.transform.position = cube9.transform.position;
				CarControls9.SetActive(false);
				MainCameraCar9.SetActive(false);
				GreenA9.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA9.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
			//Car number 10 charcter out controls
			if(CarInTrigger.CarNumber == 10)
			{
				// Car 10 is the last number handled; any other CarNumber leaves the character at
				// its previous position.
				Character.transform.position = cube10.transform.position;
				CarControls10.SetActive(false);
				MainCameraCar10.SetActive(false);
				GreenA10.GetComponent<SpriteRenderer>().sprite = GreenCircle;
				GreenA10.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				buttonPressed = false;
			}
		}
		
	}
	/// <summary>
	/// iTween adds its fade overlay, then fades it from half opacity to clear over one second.
	/// </summary>
	void fadein()  
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.5f,1);
	}
	/// <summary>
	/// Fades the iTween overlay toward amount 0 over one second.
	/// </summary>
	void fadeout()  
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f,1);
		
		
		
	}
}
