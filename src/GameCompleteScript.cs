/*
 * Ends a level and shows its outcome panel. LevelComp, LevelFail and TimeUp each hide the driving
 * controls, copy the running timer text into a final label, write a score to PlayerPrefs "score"
 * and freeze time through setScore. They also show the interstitial loaded in Awake. setRank shows
 * a rank badge for two seconds, stores a rank name, then calls LevelComp. Only LevelComp adds a
 * time bonus and advances the unlocked-level count and "LevelNo", and the done flag keeps a second
 * call from advancing them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour
{
	public GameObject levelcomp;
	public GameObject levelfail;
	public GameObject timeup;
	public GameObject crasheddialoge;
	public GameObject vehicle;
	public GameObject NextBtn;
	/// <summary>
	/// scre holds the last computed score; secnd and min copy the Timer's reading when an ending
	/// method runs.
	/// </summary>
	private int scre = 0;
	private int secnd;
	private int min;
	public Timer time;
	public GameObject timer; 
	public GameObject timerTextFinal;
	public GameObject score;
	public SoundManager sound1;
	public GameObject generalcontrols;
	/// <summary>
	/// Set once LevelComp has saved progress and cleared again in Start, so it guards repeat calls
	/// within one scene load.
	/// </summary>
	bool done;
	public GameObject[] rank;
	public GameObject selectedrank;

	void Awake()
	{
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId,MoPubAds. _locGameOver);
	}

	/// <summary>
	/// level selects badge rank[level-1], so it must lie between 1 and rank.Length. Levels 4–5
	/// share one name, as do 6–8 and 9–10. The two-second wait uses scaled time, so it stalls while
	/// Time.timeScale is 0.
	/// </summary>
	public IEnumerator setRank(int level)
	{
		rank[level-1].SetActive(true);
		if (level == 1) {
			PlayerPrefs.SetString ("rank","Burglar");
		} else if (level == 2) {
			PlayerPrefs.SetString ("rank","Thief");
		 
		} else if (level == 3) {
			PlayerPrefs.SetString ("rank","Murderer");
		 
		} else if (level == 4) {
			PlayerPrefs.SetString ("rank","wanted");
		 
		} else if (level == 5) {
			PlayerPrefs.SetString ("rank","wanted");
		 
		} else if (level == 6) {
			PlayerPrefs.SetString ("rank","Most wanted");
		 
		} else if (level == 7) {
			PlayerPrefs.SetString ("rank","Most wanted");
		 
		} else if (level == 8) {
			PlayerPrefs.SetString ("rank","Most wanted");
		 
		} else if (level == 9) {
			PlayerPrefs.SetString ("rank","Chief");
		 
		} else if (level == 10) {
			PlayerPrefs.SetString ("rank","Chief");
		 
		}
		yield return new WaitForSeconds (2f);
		rank[level-1].SetActive(false);
		LevelComp(); 
	}

	// Use this for initialization
	void Start () 
	{
		vehicle = GameObject.FindGameObjectWithTag("Maincar");
		done = false;
	}

	// Update is called once per frame
	void Update () 
	{
	}
	
	void setScore(int scre)
	{
		// Time.timeScale 0 freezes physics and scaled coroutines until something sets it back to
		// 1, such as warningdialoge or the scene buttons in GameController.
		score.SetActive(true);
		score.GetComponent<Text>().text=scre+"";
		Time.timeScale=0;
	}
	public void Crashed()
	{
		crasheddialoge.SetActive(true);
	}
	public void LevelComp()
	{
		sound1.stopbackgroundmusic();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		generalcontrols.SetActive(false);
		levelcomp.SetActive(true);
		timerTextFinal.SetActive(true);
		timerTextFinal.GetComponent<Text>().text = 	timer.GetComponent<Text>().text;
		timer.SetActive(false);
		secnd =(int)(time.sec);
		min = time.min;
		// The time left earns the bonus: with 1:30 read, 90*3 + 90 + 2000 = 2360 plus the stored
		// score.
		scre=((min*60)+secnd)*3+(180-((min*60)+secnd))+2000+PlayerPrefs.GetInt("score");
		if(!done)
		{
			// With all ten levels unlocked, the count stays at 10.
			if(PlayerPrefs.GetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart)<10)
			{
				PlayerPrefs.SetInt("UnLockedLevels",PlayerPrefs.GetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart)+1);
			}
			setScore(scre);
			PlayerPrefs.SetInt("score",scre);
			// NextBtn is hidden when the stored level is 10 before the increment below; because
			// the bound is <= 10, LevelNo then becomes 11.
			if(PlayerPrefs.GetInt("LevelNo")==10)
			{
				NextBtn.SetActive(false);
			}
			Debug.Log("playerpref value in gamecomplete : "+PlayerPrefs.GetInt("LevelNo"));
			if(PlayerPrefs.GetInt("LevelNo")<=10)
			{
				PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt ("LevelNo")+1);
			}
			done=true;
		}

		sound1.playGameCompClip();
	}
	public void LevelFail()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		generalcontrols.SetActive(false);
		sound1.stopbackgroundmusic();
		secnd =(int)(time.sec);
		min = time.min;
		levelfail.SetActive(true);
		timerTextFinal.SetActive(true);
		timerTextFinal.GetComponent<Text>().text = 	timer.GetComponent<Text>().text;
		timer.SetActive(false);
		// Failing adds nothing: the shown score is the stored total, written back unchanged.
		scre=0+PlayerPrefs.GetInt("score");
		setScore(scre);
		PlayerPrefs.SetInt("score",scre);
		sound1.playGameOverClip();
	}
	public void TimeUp()
	{
		secnd =(int)(time.sec);
		min = time.min;
		generalcontrols.SetActive(false);
		Time.timeScale  = 0;
		timeup.SetActive(true);
		timerTextFinal.SetActive(true);
		timerTextFinal.GetComponent<Text>().text = 	timer.GetComponent<Text>().text;
		timer.SetActive(false);
		scre=0+PlayerPrefs.GetInt("score");
		setScore(scre);
		PlayerPrefs.SetInt("score",scre);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		sound1.stopbackgroundmusic();
		sound1.playGameOverClip();
	}
	/// <summary>
	/// Only resumes time and plays a click; it hides no dialog.
	/// </summary>
	public void warningdialoge()
	{
		sound1.playClickSound();
		Time.timeScale  = 1;
	}
}
