/*
 * Plays the uncle's floor-clear walk. After a one-second wait it asks the main camera to run
 * ToClear1, then stands idle until a ToClearWalk message starts the walk. He walks to the stair x
 * chosen by Data.floor, climbs eight steps, fades out, and then sends ToClear2 to the camera and
 * starts the title sound. The field step carries the whole sequence and timer paces each stage,
 * while the Disappear message opens a separate fade that only destroys the object.
 */
using UnityEngine;

public class ClearUncle : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject sndFootStepA;
	public GameObject sndFootStepB;
	public GameObject sndTitle;
	
	// other
	bool clearWalk = false;
	bool clearStair = false;
	
	// stair
	float stair = 0f;
	/// <summary>
	/// Stair x targets: floors that walk left stop at stair1, floors that walk right stop at
	/// stair2.
	/// </summary>
	float stair1 = -86f;
	float stair2 = 4070f;
	bool stairUp = false;
	/// <summary>
	/// Counts the climbing phases; step 4 begins once it reaches 8.
	/// </summary>
	int stairStep;
	float stairDelay = 0.23f;
	float stairx = 8f;

	// fade out
	bool disappear = false;

	// speed
	float moveSpeed = 120f;
	
	// scene
	void Start()
	{
		// delay
		delay = 1f;
		
		// settings
		if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5 || Data.floor == 8 || Data.floor == 10 || Data.floor == 12)
		{
			// Floors in neither group, such as 6 or 7, keep the inherited default direction and a
			// stair of 0.
			direction = left;
			stair = stair1;
		}
		else if (Data.floor == 2 || Data.floor == 4 || Data.floor == 9 || Data.floor == 11)
		{
			direction = right;
			stair = stair2;
		}
		FaceDirection();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk2"), false);
		timer = delay;
	}
	
	void Update()
	{
		Timer();
		ClearWalk();
		Disappearing();
	}
	
	// corr camera - clear walk
	void ClearWalk()
	{
		// corr camera
		if (step == 0 && timer <= 0)
		{
			step = 1;
			GameObject.FindWithTag("MainCamera").SendMessage("ToClear1");
		}
		// walk
		else if (step == 2)
		{
			hspeed += moveSpeed * Time.deltaTime * direction;
			Move();
			
			// stair
			if ((direction == left && transform.position.x <= stair) ||
				(direction == right && transform.position.x >= stair))
			{
				// stair
				step = 3;
				hspeed = 0;
				// The arrival test can overshoot by part of a frame, so the uncle is snapped
				// exactly onto the stair x before climbing.
				MoveX(stair);
				// The walk freezes here, and the SndFootStepA child made by ToClearWalk is
				// destroyed below, so ToClearWalk must have run before this point.
				spAnim.Stop();
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk1"), false);
				
				// stair
				timer = stairDelay;
				
				// sndFootStep
				Destroy(transform.Find("SndFootStepA").gameObject);
			}
		}
		// stair
		else if (step == 3)
		{
			// stair
			if (!stairUp && timer <= 0)
			{
				// stair
				stairUp = true;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleStair"), false);
				// Each climb takes two stairDelay phases of 0.23 s. This phase moves x by stairx,
				// and the next also lifts y by 16, so eight steps move 128 units across and 128 up
				// in about 3.7 s.
				MoveX(transform.position.x + stairx * direction);
				++stairStep;
				timer = stairDelay;
				
				// sndFootStepB
				Instantiate(sndFootStepB).name = "SndFootStepB";
			}
			// not stair
			else if (stairUp && timer <= 0)
			{
				// not stair
				stairUp = false;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk1"), false);
				transform.position = new Vector3(transform.position.x + stairx * direction,
					transform.position.y + 16, transform.position.z);
				timer = stairDelay;
				
				// to clearReward
				if (stairStep >= 8) step = 4;
			}
			
		}
		// ToClearReward
		else if (step == 4 && timer <= 0)
		{
			// ToClearReward
			if (sp.color.a > 0)
			{
				// Alpha drops 2 per second, so the fade from full takes about half a second after
				// the final stairDelay wait.
				sp.color = new Color(1, 1, 1, sp.color.a - 2 * Time.deltaTime);
			}
			else
			{
				GameObject.FindWithTag("MainCamera").SendMessage("ToClear2");
				Instantiate(sndTitle).name = "SndTitle";
				Destroy(gameObject);
			}
		}
	}
	
	// to clear walk
	void ToClearWalk()
	{
		// Step 2 is the only state in which ClearWalk moves the uncle; the footstep child is
		// parented so that it can be found and destroyed by name on arrival.
		step = 2;
		spAnim.Play("UncleWalk");
		
		// sndFootStep
		GameObject go = Instantiate(sndFootStepA) as GameObject;
		go.name = "SndFootStepA";
		go.transform.parent = gameObject.transform;
		
		// bgm
		Destroy(GameObject.FindWithTag("Bgm"));
	}
	
	// disappear
	void Disappear()
	{
		// Only sets the flag; Disappearing runs the same 2-per-second fade but destroys the object
		// without messaging the camera.
		disappear = true;
	}
	
	// disappearing
	void Disappearing()
	{
		if (disappear)
		{
			if (sp.color.a > 0)
			{
				sp.color = new Color(1, 1, 1, sp.color.a - 2 * Time.deltaTime);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
