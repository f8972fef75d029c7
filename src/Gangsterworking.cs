/*
 * Drives the on-foot objectives from the player's collisions and triggers. Doors, bank doors and
 * civilians change the objective text through TextTypingscript. Pickups tagged wallet, mobile and
 * dolar add random cash to PlayerPrefs "score" and count toward the static targets. When targets
 * reaches LevelManager.totaltargets, the stored level number decides whether one of three theft
 * cars or the final destination appears. A car target hands control to
 * GameController.SetControllers and swaps the on-foot controls for car controls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;
using UnityStandardAssets.Utility;
using System;

public class Gangsterworking : MonoBehaviour
{

	/// <summary>
	/// Static, so every instance shares one count; Start resets it to 0 when this component starts.
	/// </summary>
	public static int targets=0;
	bool leftdoor;
	bool rightdoor;
	public Text cash;
	public GameObject openvehicledoor;
	public GameCompleteScript gamecond;
	public GameController controllers;
	public GameObject dollar;
	public GameObject player;
	public GameObject carcontrols;
	public GameObject Charactercontrols;
	public GameObject maincam;
	public GameObject handrifle;
	public GameObject backrifle;
	public GameObject aim;
	public Text objectivetext;
	string textobj;
	public TextTypingscript typetext;
	public GameObject SmallObjectiveDialoge;
	public Text smallobjtext;
	public GameObject finaldestine;
	public GameObject[] theftCarsTarget;
	/// <summary>
	/// Lets Update log the completion only once.
	/// </summary>
	bool done = false;

	// Use this for initialization
	void Start()
	{
	    targets=0;
		Debug.Log ("targets : "+targets);
	}
	IEnumerator levelcomplete()
	{
		yield return new WaitForSeconds(1f);
		gamecond.LevelComp();
	}

	void OnCollisionEnter (Collision coll)
	{
		if(coll.gameObject.tag == "leftdoor")
		{
			// Each door opens once per component, since its flag stays true.
			if(!leftdoor)
			{
				leftdoor = true;
				coll.gameObject.GetComponent<Animation>().Play();
				textobj = "Kill the banker to collect money!";
				SmallObjectiveDialoge.GetComponent<Animation>().Play ();
				// TypeDelay reads textobj when it fires 0.2 s later, so any newer textobj set in
				// that window is the one shown.
				StartCoroutine(TypeDelay());
			}
		}

		if(coll.gameObject.tag == "rightdoor")
		{
			if(!rightdoor)
			{
				rightdoor = true;
				coll.gameObject.GetComponent<Animation>().Play();
			}
		}
		if(coll.gameObject.tag == "Maincar")
		{
			// The door prompt shows on touching the car and is hidden 2 s after contact ends, by
			// vehicledooropen.
			openvehicledoor.SetActive(true);
			openvehicledoor.GetComponent<Animation>().Play();
		}
		if(coll.gameObject.tag == "civiltarget")
		{
			textobj = "Kill the civilian to collect your reward";

			typetext.GetString(textobj,objectivetext);

			coll.gameObject.SetActive(false);
			// The civilian's mover sits two levels up. Its speed is set to 0 and it is paused for
			// 1.5E+15 seconds, its first child is shown and turned toward this object, and the
			// collider's parent is hidden.
			coll.gameObject.transform.parent.transform.parent.transform.GetComponent<splineMove>().speed = 0;
			coll.gameObject.transform.parent.transform.parent.transform.GetComponent<splineMove>().Pause(1.5E+15f);
			coll.gameObject.transform.parent.transform.parent.transform.GetChild(0).gameObject.SetActive(true);
			coll.gameObject.transform.parent.transform.parent.transform.GetChild(0).gameObject.transform.LookAt(this.transform);
			coll.gameObject.transform.parent.gameObject.SetActive(false);
		}
		if(coll.gameObject.tag == "bankdoors")
		{
			textobj = "Enter the Bank and kill the Bank employee to Collect Money";
			typetext.GetString(textobj,objectivetext);
			coll.gameObject.SetActive(false);
		}

	}
	IEnumerator vehicledooropen()
	{
		yield return new WaitForSeconds(2f);
		openvehicledoor.SetActive(false);
	}
	void OnCollisionExit(Collision coll)
	{
		if(coll.gameObject.tag == "Maincar")
		{
			StartCoroutine(vehicledooropen());
		}
	}

	/// <summary>
	/// After 15 seconds this undoes the civilian stop made in OnCollisionEnter. Nothing starts it.
	/// </summary>
	IEnumerator RunFast(GameObject obj)
	{
		yield return new WaitForSeconds(15f);
		obj.transform.parent.transform.parent.transform.GetComponent<splineMove>().speed = 5;

		obj.transform.parent.transform.parent.transform.GetChild(0).gameObject.SetActive(false);
		obj.transform.parent.transform.parent.transform.GetChild(0).gameObject.transform.LookAt(obj.transform.parent.transform.parent.transform.GetChild(0).gameObject.transform.forward);

		obj.transform.parent.gameObject.SetActive(true);

	}

	IEnumerator TypeDelay()
	{
		yield return new WaitForSeconds(0.2f);
		typetext.GetSmallString(textobj,smallobjtext);
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "wallet")
		{	
		
			targets++;
			// Only an exact match fires, so pickups beyond the total reveal nothing more.
			if(targets == LevelManager.totaltargets)
			{
				if((PlayerPrefs.GetInt("LevelNo")==2) || (PlayerPrefs.GetInt("LevelNo")==3)||(PlayerPrefs.GetInt("LevelNo")==4) ||(PlayerPrefs.GetInt("LevelNo")==6)||(PlayerPrefs.GetInt("LevelNo")==9))
				{
					// Integer Range excludes its upper bound, so the index is 0, 1 or 2, and
					// theftCarsTarget needs at least three entries.
					int carindex =  UnityEngine.Random.Range(0, 3);
					theftCarsTarget[carindex].SetActive(true);
				}else
				{
					finaldestine.SetActive(true);
				}
			}
			coll.gameObject.SetActive(false);
			PlayerPrefs.SetInt("totalwallet",PlayerPrefs.GetInt("totalwallet",0)+1);
			// Range(1,5) gives 1–4, so a wallet pays 100–400; the label shows the new total,
			// computed just before it is stored.
			int walletrand = UnityEngine.Random.Range(1,5);

			cash.text = (PlayerPrefs.GetInt("score",0)+walletrand*100).ToString();
			PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score",0)+walletrand*100);
			dollar.GetComponent<Animation> ().Play ();
		}
		if(coll.gameObject.tag == "mobile")
		{	
		
			targets++;
			if(targets == LevelManager.totaltargets)
			{
					finaldestine.SetActive(true);
			}
			coll.gameObject.SetActive(false);
			PlayerPrefs.SetInt("totalmobile",PlayerPrefs.GetInt("totalmobile",0)+1);
			// Range(0,4) gives 0–3, so a phone pays 0–300. Phones reveal only the final
			// destination, never a theft car.
			int mobilerand = UnityEngine.Random.Range(0,4);

			cash.text = (PlayerPrefs.GetInt("score",0)+mobilerand*100).ToString();
			PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score",0)+mobilerand*100);
			dollar.GetComponent<Animation> ().Play ();
		}
		if(coll.gameObject.tag == "cartarget")
		{	
			
			targets++;
			// A car target reveals the final destination at once, without checking the target
			// count.
			finaldestine.SetActive(true);

			controllers.SetControllers(coll.gameObject.transform.parent.gameObject);
			coll.gameObject.SetActive(false);
			Debug.Log("targets in cartarget :"+targets);
			maincam.GetComponent<SmoothFollow> ().enabled = true;
			carcontrols.SetActive(true);
			Charactercontrols.SetActive(false);
			// Control moves to the stolen car: the player is reset and hidden, the rifle goes to
			// the back, and camera follow is re-enabled.
			player.GetComponent<HeroCtrl>().baseState = HeroCtrl.BaseState.Base;
			handrifle.SetActive(false);
			backrifle.SetActive(true);
			player.SetActive(false);
			aim.SetActive(false);
		}
		if(coll.gameObject.tag == "dolar")
		{	
		
			targets++;
			// As with a wallet, only the last pickup reveals a theft car or the final destination.
			if((targets == LevelManager.totaltargets) && ((PlayerPrefs.GetInt("LevelNo")==2) || (PlayerPrefs.GetInt("LevelNo")==3)||(PlayerPrefs.GetInt("LevelNo")==4) ||(PlayerPrefs.GetInt("LevelNo")==6)||(PlayerPrefs.GetInt("LevelNo")==9)))
			{
				int carindex =  UnityEngine.Random.Range(0, 3);
				theftCarsTarget[carindex].SetActive(true);
			}else if(targets == LevelManager.totaltargets)
			{
				finaldestine.SetActive(true);
			}
			coll.gameObject.SetActive(false);
			PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash",0)+1);
			// Range(15,50) gives 15–49, so cash pays 1500–4900.
			int cashrand = UnityEngine.Random.Range(15,50);
			cash.text =(PlayerPrefs.GetInt("score",0)+cashrand*100).ToString();
			PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score",0)+cashrand*100);
			dollar.GetComponent<Animation> ().Play ();
	    }
	}
	IEnumerator DialogeAppear()
	{
		yield return new WaitForSeconds(0.3f);
	}

	// Update is called once per frame
	void Update()
	{
		// Only logs once the count hits the total; the reveals themselves happen in
		// OnTriggerEnter.
		if((targets == LevelManager.totaltargets) && !done)
		{
			Debug.Log ("level complete : "+targets);
			done = true;
		}
	}
}
