/*
 * Types a message into a UI Text one character every 0.05 seconds with a typing sound, then clears
 * and hides its dialog. GetString drives the large dialog, which is the text's grandparent, and
 * GetSmallString drives the small one, which is its parent with an Image. Both share the enable
 * flag, so a new message is ignored while either dialog is showing. Each typing coroutine starts a
 * fresh copy of itself for every character instead of looping. The index, count or smallcount, is
 * reset to 0 only in the disappear coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTypingscript : MonoBehaviour {

	char[] line;
	char[] linesmall;
	int count;
	int smallcount;
	public SoundManager sound;
	private bool enable=false;
	// Use this for initialization
	void Start () 
	{
		count=0;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void GetString(string s,Text text1)
	{
		if (enable == false) {
			line = s.ToCharArray ();
			
			text1.enabled = true;
			text1.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);

			enable = true;
			StartCoroutine (Typing (line, text1));
		} else {
			
		}


	}
	
	IEnumerator Typing(char[] s,Text text1)
	{
		yield return new WaitForSeconds (0.05f);
		sound.TextTypingSound ();
		// Example: for "Hi", the third run finds count equal to 2. It still plays one more typing
		// sound, then schedules the hiding 0.3 seconds later.
		if (count < s.Length) {
			text1.text = text1.text + s [count];
			count = count + 1;
			StartCoroutine (Typing (s, text1));
			
		} else {
			

			StopCoroutine("Typing");
			StartCoroutine(DisappearDialoge(text1));

					
		}
		
	}

	IEnumerator DisappearDialoge(Text text)
	{
		yield return new WaitForSeconds(0.3f);

		count = 0;

		text.text = string.Empty;
		enable = false;
		text.transform.parent.gameObject.transform.parent.gameObject.SetActive (false);

	}



	public void GetSmallString(string s,Text text1)
	{
		
		if (enable == false) {

			linesmall = s.ToCharArray ();
			
			text1.enabled = true;
			text1.transform.parent.gameObject.SetActive(true);
			text1.transform.parent.gameObject.GetComponent<Image>().enabled = true;
			
			
			
			enable = true;
			StartCoroutine (TypingSmall (linesmall, text1));
		} else {
			
		}
		
		
		
	}





	IEnumerator TypingSmall(char[] s,Text text1)
	{

		yield return new WaitForSeconds (0.05f);
		sound.TextTypingSound ();
		if (smallcount < s.Length) {
			
			print ("start");
			text1.text = text1.text + s [smallcount];
			
			smallcount = smallcount + 1;
			StartCoroutine (TypingSmall (s, text1));
			
		} else {
			
			print ("stop");
			StopCoroutine("TypingSmall");
			
			print ("y not disappear 1");
			// The small dialog is hidden at once here. The later coroutine repeats the hiding and
			// only then clears the text and frees enable.
			text1.transform.parent.gameObject.SetActive(false);
			text1.transform.parent.gameObject.GetComponent<Image>().enabled = false;
			text1.enabled = false;

			StartCoroutine (DisappearSmallDialoge (text1));
			
		}
		
	}






	IEnumerator DisappearSmallDialoge(Text text2)

	{

		yield return new WaitForSeconds (0.3f);

		smallcount = 0;
		text2.text = string.Empty;

		print ("y not disappear 2");
		
		text2.transform.parent.gameObject.SetActive(false);
		text2.transform.parent.gameObject.GetComponent<Image>().enabled = false;
		text2.enabled = false;
		enable = false;
	}


















}
