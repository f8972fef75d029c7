using UnityEngine;
using UnityEngine.UI;
public class SmallDialogeactive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {

		// Mirrors the Image's enabled state onto the whole object.
		if (!GetComponent<Image>().enabled) {
			gameObject.SetActive(false);
		}
		else
		{
			 gameObject.SetActive(true);
		}
	}
}
