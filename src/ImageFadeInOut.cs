/*
 * Pulses an image's alpha forever: fadeIn and fadeOut each step alpha in tenths, and each starts
 * the other when it finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFadeInOut : MonoBehaviour {

	public Image taphere;
	public float fadeInTime = 2;
	public float fadeOutTime = 2;

	IEnumerator fadeIn()
	{
		// Eleven steps run from 0 to 1. With fadeInTime 2 each wait is 0.2 s, so a fade takes 2.2
		// s, followed by a 0.2 s hold at full alpha. The waits use scaled time, so the pulse halts
		// while Time.timeScale is 0.
		for(int i=0;i<=10;i++) {
			taphere.color = new Color (taphere.color.r, taphere.color.g, taphere.color.b, i/10f);
			yield return  new WaitForSeconds(fadeInTime/10f);
		} 
		yield return  new WaitForSeconds(0.2f);
		StartCoroutine(fadeOut());
	}

	IEnumerator fadeOut()
	{
		for(int i=10;i>=0;i--) {
			taphere.color = new Color (taphere.color.r, taphere.color.g, taphere.color.b, i/10f);
			yield return  new WaitForSeconds(fadeOutTime/10f);
		} 
		StartCoroutine (fadeIn ());
	}
	void Start () 
	{
		StartCoroutine (fadeIn ());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
