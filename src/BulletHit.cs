using UnityEngine;

public class BulletHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider C){
		Debug.Log(C.tag);
		// Either tag counts as a hit; only a log is written.
		if(C.gameObject.tag == "Enemy" || C.gameObject.tag == "Head" ){
			Debug.Log("Dead");
		}
	}
}
