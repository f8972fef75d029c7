using UnityEngine;

public class RandomPoint : MonoBehaviour {
	public GameObject Source;
	public Transform[] target;
	int j;


	// Use this for initialization
	void Start () {
		// The int Range excludes its upper bound, so j is 0..Length-1. target must hold at least
		// one entry.
		j = Random.Range (0, target.Length);
		
		Source.transform.position =target[j].transform.position;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
