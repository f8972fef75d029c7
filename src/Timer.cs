/*
 * Counts down from 9:59 each frame and writes the time as MM:SS into the text object's Text. Once
 * 00:00 is reached, it calls TimeUp on every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour {


	public GameObject text;
	public GameCompleteScript gamecompscript;
	public float sec=59;
	public int min=9;

	// Use this for initialization
	void Start () {
		sec = 59;
		min = 9;
	}

	void SetTime(int n){
		print ("second before : " + sec);
		if (sec + n >= 59) {
			min = min + 1;
			sec = n + sec - 59;
		}
		print ("second after : " + sec);
	}


	// Update is called once per frame
	void Update () {

		if (min == 0 && (int)sec == 0) {
			print("up");
			gamecompscript.TimeUp();
		}

		if (sec > 0) {
			sec =sec- Time.deltaTime;
		} 
		// When the whole seconds reach 0 with minutes left, one minute is taken and sec is reset
		// to 59. For example, 1:00 becomes 00:59.
		if((int)sec==0 && min>0){
			min--;
			sec=59;

		}
		if (min > 0) {
			if (sec < 10) {
					// The leading "0" assumes min is a single digit.
					text.GetComponent<Text> ().text = "0" + min + ":0" + ((int)sec).ToString();
			} else {
					text.GetComponent<Text> ().text = "0" + min + ":" + ((int)sec).ToString();
			}
		}else if(min==0){
			if (sec < 10) {
				text.GetComponent<Text> ().text = "00:0" + ((int)sec).ToString ();
			} else {
				text.GetComponent<Text> ().text = "00:" + ((int)sec).ToString ();
			}
		}


	}

	IEnumerator StopShowScore(Image img)
	{
		yield return new WaitForSeconds (4);
		img.enabled = false;
	}
}
