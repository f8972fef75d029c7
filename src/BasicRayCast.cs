using System;
using UnityEngine;

// a basic raycasting script that uses events, no need to poll for raycasting
public class BasicRayCast : MonoBehaviour {

	Ray ray;
	RaycastHit rayHitInfo;
	public float distance = 2.0f; // length of the debug ray
	public bool drawRay = true;
	public Collider rayHitCollider;
	public Vector3 rayDirection = Vector3.zero;
	
	public event Action<RaycastHit> Ray_Started_HittingCollider;
	public event Action<RaycastHit> Ray_Ended_RayHittingCollider;
	private bool wasHitting;

	// Use this for initialization
	void Start () 
	{
		rayDirection = transform.forward;
		ray = new Ray(transform.position,rayDirection);
	}
	
	// Update is called once per frame
	void Update () 
	{
		ray.origin = transform.position;
		rayDirection = transform.forward;
		ray.direction = rayDirection;
		Color lineColor = Color.green;	//Colour the debug ray
		// Casts with unlimited range; distance only sets the drawn debug line length.
		if (Physics.Raycast (ray, out rayHitInfo, Mathf.Infinity))
		{
			lineColor = Color.red;
			// update rayHit info
			rayHitCollider = rayHitInfo.collider;

			// call Event
			if(Ray_Started_HittingCollider!=null)
			{
				// Raised every frame while something is hit, not only on first contact.
				Ray_Started_HittingCollider(rayHitInfo);
			}

			//used to check there is a collision
			wasHitting = true;
		}
		else
		{
			// null, so we still poll for a hit
			rayHitCollider = null;

			// wasHitting makes the end event fire once per hit-to-miss change. It passes the
			// last stored hit info, since this frame had no hit.
			if(wasHitting && Ray_Ended_RayHittingCollider != null)
			{
				wasHitting = false;
				Ray_Ended_RayHittingCollider(rayHitInfo);
			}
		}
		if(drawRay)
		{
			// Each debug line lasts 0.1 seconds.
			Debug.DrawRay(ray.origin, ray.direction * distance,lineColor,0.1f);
		}
	}
}
