/*
 * Walks the object leftward by feeding a per-frame speed into Move, and starts the footstep and
 * opening sounds. After it passes 70 units right of the camera, it swaps two text objects every
 * helpDelay seconds. Once it is 554 units left of the camera, it sends OpFamilyEnd to the camera
 * and destroys itself.
 */
using UnityEngine;
public class OpFamily : GameSystem
{
	public GameObject opTextHusband;
	public GameObject opTextFather;
	public GameObject sndOpFootStep;
	public GameObject sndOpening;
	bool help;
	float helpPoint;
	float exitPoint;
	int helpText;
	float moveSpeed = 140;
	float helpDelay = 0.75f;
	void Start()
	{
		direction = left;
		GameObject mainCamera = GameObject.FindWithTag("MainCamera");
		helpPoint = mainCamera.transform.position.x + 70;
		// The exit point is 320 + 234 units left of the camera; for example, a camera at x = 0
		// gives -554.
		exitPoint = mainCamera.transform.position.x - 320 - 234;
		GameObject go = Instantiate(sndOpFootStep) as GameObject;
		go.name = "SndOpFootStep";
		// Parenting the footstep sound ties its lifetime to this object, so it goes when the
		// family is destroyed.
		go.transform.parent = gameObject.transform;
		Instantiate(sndOpening).name = "SndOpening";
	}
	void Update()
	{
		hspeed += moveSpeed * Time.deltaTime * direction;
		Move();
		if(!help)
		{
			if(transform.position.x <= helpPoint)
			{
				help = true;
			}
		}
		if(help)
		{
			Timer();
			if(transform.position.x <= exitPoint)
			{
				GameObject.FindWithTag("MainCamera").SendMessage("OpFamilyEnd");
				Destroy(gameObject);
			}
			// The first swap fires once timer is at or below zero, so the husband text shows
			// first. After that the two texts alternate every 0.75 seconds.
			if(helpText == 0 && timer <= 0.0f)
			{
				helpText = 1;
				opTextHusband.SetActive(true);
				opTextFather.SetActive(false);
				timer = helpDelay;
			}
			else if(helpText == 1 && timer <= 0.0f)
			{
				helpText = 0;
				opTextHusband.SetActive(false);
				opTextFather.SetActive(true);
				timer = helpDelay;
			}
		}
	}
}
