/*
 * Brings the uncle in before a floor starts. It faces a direction chosen by floor, then walks or
 * runs toward the camera's x position. On arrival it stops and tells TextFloor to show Ready. When
 * Active is received, it spawns the uncle prefab facing the same way and destroys itself.
 */
using UnityEngine;
public class StartUncle : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject uncle;
	public GameObject sndFootStepA;
	/// <summary>
	/// walk is 0 and run is 1. Start compares the inherited state with them to pick the speed and
	/// the animation.
	/// </summary>
	[System.NonSerialized]
	public int walk;
	[System.NonSerialized]
	public int run = 1;
	bool arrive;
	float arrivePoint;
	float moveSpeed = 120;
	void Start()
	{
		// Floors not listed here keep whatever direction the object already had.
		if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5 ||
			Data.floor == 8 || Data.floor == 10 || Data.floor == 12 ||
			Data.floor == 15)
		{
			direction = left;
		}
		else if(Data.floor == 2 || Data.floor == 4 || Data.floor == 9 ||
			Data.floor == 11)
		{
			direction = right;
		}
		// Using direction as the x scale flips the sprite to face the way it walks.
		transform.localScale = new Vector3(direction, transform.localScale.y,
											transform.localScale.z);
		if(state == run)
		{
			moveSpeed = 240;
			spAnim.Play("UncleRun");
		}
		else if(state == walk)
		{
			moveSpeed = 120;
			spAnim.Play("UncleWalk");
		}
		GameObject mainCamera = GameObject.FindWithTag("MainCamera");
		// The arrival point is half a unit left of the camera, the same offset TextFloor uses for
		// its captions.
		arrivePoint = mainCamera.transform.position.x - 0.5f;
		GameObject go = Instantiate(sndFootStepA) as GameObject;
		go.name = "SndFootStepA";
		go.transform.parent = gameObject.transform;
	}
	void Update()
	{
		if(!arrive)
		{
			hspeed += moveSpeed * Time.deltaTime * direction;
			Move();
			// Each side uses its own comparison, so overshooting within one frame still counts as
			// arriving, and Arrive snaps to the exact point.
			if(direction == left)
			{
				if(transform.position.x <= arrivePoint)
				{
					Arrive();
				}
			}
			if(direction == right)
			{
				if(transform.position.x >= arrivePoint)
				{
					Arrive();
				}
			}
		}
	}
	void Arrive()
	{
		arrive = true;
		hspeed = 0;
		MoveX(arrivePoint);
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk2"), false);
		GameObject.FindWithTag("TextFloor").SendMessage("ToReady");
		// The footstep sound is found by the name it was given in Start.
		Destroy(transform.Find("SndFootStepA").gameObject);
	}
	void Active()
	{
		// The new uncle is placed at a fixed depth of 10, with x and y taken from this object.
		GameObject go = Instantiate(uncle, new Vector3(transform.position.x,
			transform.position.y, 10), transform.rotation) as GameObject;
		go.name = "Uncle";
		go.GetComponent<Uncle>().direction = direction;
		Destroy(gameObject);
	}
}
