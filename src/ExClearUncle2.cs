/*
 * Fades the second uncle in, then runs the ending pose. He triggers TakeAction on the second wife
 * and son, switches to the good sprite and after 0.167 s plays the pose animation. At the same
 * moment he spawns the title text, six bombs, two dragons and two snakes around himself and starts
 * the ending sound. The scene then waits for any key or eight seconds before creating the
 * fade-out, after which step 3 leaves ClearPose idle.
 */
using UnityEngine;

public class ExClearUncle2 : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject textURTBest;
	public GameObject exClearBomb;
	public GameObject exClearDragon;
	public GameObject exClearSnake;
	public GameObject fadeOut;
	
	// other
	bool appeared = false;
	public GameObject sndEnding;
	
	// delay
	float goodDelay = 0.167f;
	float endDelay = 8;
	
	void Start()
	{
		// Starts transparent; Appear raises alpha by deltaTime, so the fade-in takes about one
		// second before the 0.5 s delay.
		sp.color = new Color(1, 1, 1, 0);
		delay = 0.5f;
	}
	
	void Update()
	{
		Timer();
		Appear();
		ClearPose();
	}
	
	// appear
	void Appear()
	{
		if (!appeared)
		{
			if (sp.color.a < 1)
			{
				sp.color = new Color(1, 1, 1, sp.color.a + Time.deltaTime);
			}
			else
			{
				appeared = true;
				sp.color = new Color(1, 1, 1, 1);
				timer = delay;
			}
		}
	}

	// clear pose
	void ClearPose()
	{
		if (appeared)
		{
			if (step == 0 && timer <= 0)
			{
				step = 1;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleGood1"), false);
				timer = goodDelay;
				// ExClearWife2 and ExClearSon2 must exist under those exact names; ExClearUncle1
				// creates both in the same frame as this uncle.
				GameObject.Find("ExClearWife2").SendMessage("TakeAction");
				GameObject.Find("ExClearSon2").SendMessage("TakeAction");
			}
			else if (step == 1 && timer <= 0)
			{
				step = 2;
				spAnim.Play("UncleGoodEx", 10);
				Instantiate(textURTBest, new Vector3(transform.position.x - 96, 14, transform.position.z), transform.rotation).name = "TextURTBest";
				// The bombs fall in pairs mirrored at ±174, ±218 and ±262, all from y 80 at z 10.
				Instantiate(exClearBomb, new Vector3(transform.position.x - 262, 80, 10), transform.rotation).name = "ExClearBomb";
				Instantiate(exClearBomb, new Vector3(transform.position.x - 218, 80, 10), transform.rotation).name = "ExClearBomb";
				Instantiate(exClearBomb, new Vector3(transform.position.x - 174, 80, 10), transform.rotation).name = "ExClearBomb";
				Instantiate(exClearBomb, new Vector3(transform.position.x + 174, 80, 10), transform.rotation).name = "ExClearBomb";
				Instantiate(exClearBomb, new Vector3(transform.position.x + 218, 80, 10), transform.rotation).name = "ExClearBomb";
				Instantiate(exClearBomb, new Vector3(transform.position.x + 262, 80, 10), transform.rotation).name = "ExClearBomb";
				// The dragons sit at ±218 on the uncle's height and face inward toward him.
				GameObject leftDragon = Instantiate(exClearDragon, new Vector3(transform.position.x - 218, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				leftDragon.name = "ExClearDragon";
				leftDragon.GetComponent<ExClearDragon>().direction = right;
				GameObject rightDragon = Instantiate(exClearDragon, new Vector3(transform.position.x + 218, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				rightDragon.name = "ExClearDragon";
				rightDragon.GetComponent<ExClearDragon>().direction = left;
				// The snakes start 336 units out on each side and walk inward to ±272, just
				// outside the outer bombs.
				GameObject leftSnake = Instantiate(exClearSnake, new Vector3(transform.position.x - 320 - 16, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				leftSnake.name = "ExClearSnake";
				leftSnake.GetComponent<ExClearSnake>().direction = right;
				leftSnake.GetComponent<ExClearSnake>().arrivePoint = transform.position.x - 272;
				GameObject rightSnake = Instantiate(exClearSnake, new Vector3(transform.position.x + 320 + 16, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				rightSnake.name = "ExClearSnake";
				rightSnake.GetComponent<ExClearSnake>().direction = left;
				rightSnake.GetComponent<ExClearSnake>().arrivePoint = transform.position.x + 272;
				// endDelay is the longest time step 2 waits before fading out on its own.
				timer = endDelay;
				Instantiate(sndEnding).name = "SndEnding";
			}
			else if (step == 2)
			{
				// key
				if (Input.anyKey)
				{
					// Step 3 ends the wait, and the timer branch is skipped, so only one fade-out is
					// created.
					step = 3;
					Instantiate(fadeOut).name = "FadeOut";
				}
				
				// timer
				else if (timer <= 0)
				{
					// Step 3 keeps ClearPose from making a second fade-out.
					step = 3;
					Instantiate(fadeOut).name = "FadeOut";
				}
			}
		}
	}
}
