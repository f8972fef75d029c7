using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PerfectParking : MonoBehaviour {

	public bool park1=false;
	public bool park2=false;
	public bool park3=false;
	public bool park4=false;
	int count=3;
	public CameraController camcontrol;
	public GameObject text;
	public GameCompleteScript gamecond;
	public SoundManager sound;
	bool done=false;
	public ArrowTarget arrow;
	bool parkingstart=false;
	bool parkingdone=false;
	public GameObject controls;
	public GameObject parkingimage;

	// Use this for initialization
	void Start () {

	
	}


	IEnumerator checkParkingDelay()
	{

		yield return new WaitForSeconds (1);

	}


	
	// Update is called once per frame
	void Update () {

		// All four spot triggers must be touching at once; done keeps the fill from being
		// restarted every frame.
		if (park1 && park2 && park3 && park4 && !done) {
			done=true;
			parkingstart=true;
		}

		// Image clamps fillAmount to 0..1, so at +0.01 a frame the bar fills in about 100 frames
		// and stops at exactly 1.
		if (parkingstart && parkingimage.GetComponent<Image>().fillAmount<=1) {
			parkingimage.GetComponent<Image>().fillAmount+=0.01f;
		}


		// parkingdone lets completion fire only once per level. The flags and bar are then cleared
		// before the arrow moves on.
		if (!parkingdone && parkingimage.GetComponent<Image>().fillAmount==1) {
			parkingdone=true;
			parkingstart=false;
			park1=false;
			park2=false;
			park3=false;
			park4=false;
			parkingimage.GetComponent<Image>().fillAmount=0;
			arrow.SetParking();
		}



	
	}

	void OnTriggerStay(Collider coll)
	{
		Debug.Log ("other collider tag : " + coll.gameObject.tag +"");
		
		if (coll.gameObject.tag == "park1") {
			park1=true;
		}
		
		if (coll.gameObject.tag == "park2") {
			park2=true;
		}
		
		if (coll.gameObject.tag == "park3") {
			park3=true;
		}
		
		if (coll.gameObject.tag == "park4") {
			park4=true;
		}
		
		
	}



	/// <summary>
	/// Leaving any one spot cancels progress: the flag, bar, text and parking delay are reset; a
	/// crash's fail screen still comes. Parking must then be rebuilt on all four spots.
	/// </summary>
	void OnTriggerExit(Collider coll) 
	{	
		
		if (coll.gameObject.tag == "park1") {
			park1=false;
			done=false;
			parkingstart=false;
			count=3;
			parkingimage.GetComponent<Image>().fillAmount=0;
			text.SetActive(false);
			StopCoroutine("checkParkingDelay");

		}
		
		if (coll.gameObject.tag == "park2") {
			park2=false;
			done=false;
			parkingstart=false;
			count=3;
			parkingimage.GetComponent<Image>().fillAmount=0;
			text.SetActive(false);
			StopCoroutine("checkParkingDelay");

		}
		
		if (coll.gameObject.tag == "park3") {
			park3=false;
			done=false;
			parkingstart=false;
			count=3;
			parkingimage.GetComponent<Image>().fillAmount=0;
			text.SetActive(false);
			StopCoroutine("checkParkingDelay");

		}
		
		if (coll.gameObject.tag == "park4") {
			park4=false;
			done=false;
			parkingstart=false;
			count=3;
			parkingimage.GetComponent<Image>().fillAmount=0;
			text.SetActive(false);
			StopCoroutine("checkParkingDelay");

		}
		
	}



	/// <summary>
	/// Controls go off at once. The fail screen waits six seconds, so the camera and crash sound
	/// play first.
	/// </summary>
	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "TrafficCar") {

			camcontrol.RotateFreely();
			sound.playCollision();
			controls.SetActive(false);
			StartCoroutine(gameover());
		}
	}
	
	IEnumerator gameover()
	{
		yield return new WaitForSeconds(6);
		
		gamecond.LevelFail();
		
	}


	void OnTriggerEnter(Collider coll) 
	{		
		if (coll.gameObject.tag == "TrafficCar") {
			
		}
		
	}
}
