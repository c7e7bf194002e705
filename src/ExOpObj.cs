/*
 * Moves the opening object left at 200 units per second with a footstep sound attached, and plays
 * the opening sound once. When its x reaches a point 734 units left of the camera, it sends
 * ExOpeningEnd to the main camera and destroys itself.
 */
using UnityEngine;

public class ExOpObj : GameSystem
{
	// sound
	public GameObject sndOpFootStep;
	public GameObject sndOpening;
	
	// other
	float exitPoint;

	// speed
	float moveSpeed = 200f;
	
	void Start()
	{
		// left
		direction = left;
		
		// exit point
		GameObject go = GameObject.FindWithTag("MainCamera");
		// The exit point is fixed once at Start. With the camera at x 0, the object leaves at x
		// -734.
		exitPoint = go.transform.position.x - 320 - 414;

		// sound
		GameObject footStep = Instantiate(sndOpFootStep) as GameObject;
		footStep.name = "SndOpFootStep";
		// Parenting makes the footstep sound go away with the object when it is destroyed.
		footStep.transform.parent = gameObject.transform;
		Instantiate(sndOpening).name = "SndOpening";
	}
	
	// move
	void Update()
	{
		hspeed += moveSpeed * Time.deltaTime * direction;
		Move();
		
		// exit
		if (transform.position.x <= exitPoint)
		{
			GameObject cameraObj = GameObject.FindWithTag("MainCamera");
			cameraObj.SendMessage("ExOpeningEnd");
			Destroy(gameObject);
		}
	}
}
