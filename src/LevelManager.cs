/*
 * Sets up a mission level from the saved LevelNo. It activates that level's child, the bank target
 * and a random subset of civil targets, and publishes the target count in the static totaltargets.
 * It also starts the typed objective text and asks the ad helper to hide its banner.
 * StartCountMethod runs DisableGo, which after one second hides the fourth StartCount child, sets
 * Constants.gameStart and restores time scale 1. MoveTheLevelNumber chains two iTween slides of
 * the level-name image through completion callbacks.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Static, so these values are shared by all instances and outlive scene loads.
    /// </summary>
    public static int levelnumber = 0;
    public GameObject maincam;
    public GameObject StartCount;
    public GameObject names;
    public GameObject plan;
    int strtcount = 0;
	public static bool play = false;
	public bool adjustCamDistance;
	Image namesimage;
	public SelectVehicle vehicle;
	public GameObject[] civilstargets;
	public GameObject[] theftCarsTarget;
	public GameObject banktarget;
	int civiltargets;
	public static int totaltargets;
	public TextTypingscript typretext;
	string objectivetext;
	public Text text;
	int random;
	int counter;

	IEnumerator DisableGo()
	 {
        Debug.Log("start count in disablego : " + strtcount);
		yield return new WaitForSeconds(1);
		StartCount.transform.GetChild(3).gameObject.SetActive(false);
		Constants.gameStart = true ;
			Time.timeScale = 1;
        }

    public IEnumerator StartCountMethod()
    {
        StartCoroutine(DisableGo());
        yield return new WaitForSeconds(1);
    }

    void Update()
	{
    }

   void settargets(int targets)
	{
		// Random.Range with int arguments excludes the upper bound, so the index is always valid.
		random = Random.Range(0,civilstargets.Length);
	   if(civilstargets[random] != null)
		{
			civilstargets[random].SetActive(true);
			Debug.Log("random : " + random);
			Debug.Log("counter : " + counter);
			// Clearing the slot stops the same target from being picked twice, and a null pick
			// just retries. The array needs at least targets non-null entries, or the recursion
			// never ends.
			civilstargets[random] = null;
			counter++;
			
			// Example: 8 entries and targets 2. It picks 5 and sets counter to 1, picks 5 again
			// (null, so it retries), then picks 2 and stops at counter 2. counter is never reset,
			// so this relies on a single call per Start.
			if(counter < targets)
			{
				settargets(targets);
			}
		}
		else
		{
			settargets(targets);
		}
	}
    void Start()
    {
		totaltargets = 0;
		MoPubAds.hideBanner(true);
		objectivetext = "Follow the Target on the map to complete the mission!\nGood Luck!";
		typretext.GetString(objectivetext,text);
		// LevelNo is written by the level selection screen. Any level outside 1 to 10, including 0
		// when the key is unset, activates nothing and leaves totaltargets at 0.
		levelnumber = PlayerPrefs.GetInt("LevelNo");
		if(PlayerPrefs.GetInt("LevelNo") == 1)
		{

			// The child index is LevelNo minus 1, so child 0 holds level 1.
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 2;
			totaltargets = civiltargets;
			settargets(civiltargets);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 2)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			// Level 2 has only the bank, one target; from level 4 on, the bank adds one to the
			// civil count.
			banktarget.SetActive(true);
			totaltargets = 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 3)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 6;
			settargets(civiltargets);
			totaltargets = civiltargets;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 4)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			banktarget.SetActive(true);
			civiltargets = 2;
			settargets(civiltargets);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 5)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 6;
			settargets(civiltargets);
			banktarget.SetActive(true);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 6)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			banktarget.SetActive(true);
			civiltargets = 4;
			settargets(civiltargets);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 7)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			banktarget.SetActive(true);
			civiltargets = 3;
			settargets(civiltargets);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 8)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 6;
			settargets(civiltargets);
			banktarget.SetActive(true);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 9)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 5;
			settargets(civiltargets);
			banktarget.SetActive(true);
			totaltargets = civiltargets + 1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 10)
		{
			transform.GetChild((PlayerPrefs.GetInt("LevelNo")-1)).gameObject.SetActive(true);
			civiltargets = 3;
			settargets(civiltargets);
			banktarget.SetActive(true);
			totaltargets = civiltargets + 1;
		}
	}
    private void MoveTheLevelNumber()
    {
        Debug.Log("level number move");
		namesimage = GameObject.Find ("Names").GetComponent<Image> ();
		// The sprite is loaded from Resources under Names/l plus the level number, for example
		// Names/l3.
		Sprite levelname = Resources.Load ("Names/l" + PlayerPrefs.GetInt ("LevelNo"), typeof(Sprite)) as Sprite;
		namesimage.sprite = levelname;
		// iTween calls oncomplete by method name on oncompletetarget, so renaming MoveBack or
		// PlayObjectiveDialoge breaks the chain.
		iTween.MoveTo (namesimage.gameObject, iTween.Hash ("x", 7.06f, "time", 2.5f, "islocal", true, "oncomplete", "MoveBack", "oncompletetarget", gameObject));
    }

    void MoveBack()
	{
			iTween.MoveTo (namesimage.gameObject, iTween.Hash ("x", -800.9f, "time", 1f, "islocal", true, "oncomplete", "PlayObjectiveDialoge", "oncompletetarget", gameObject));

    }
    private void PlayObjectiveDialoge()
    {
        Debug.Log("play animation of dialoge");
    }
}
