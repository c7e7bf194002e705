/*
 * Drives one boomerang thrown by the boss. It speeds outward for 1.76 s, then in the turn state
 * its speed drops at 840 per second until it reaches -220, which sends it back. Each frame with a
 * Player present, Forward, Turn and Backward run in that order, so a state change made by one step
 * is acted on by the next step in the same frame. pathMode, set by the thrower, and a random
 * turnMode decide whether it also drifts toward the ground or the ceiling while turning.
 */
using UnityEngine;

public class Boomerang : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject hit;
	
	float hitTimer;
	float hitDelay = 0.5f;
	
	/// <summary>
	/// State codes 0, 1 and 2 are matched against the inherited state field by Forward, Turn and
	/// Backward.
	/// </summary>
	int forward;
	int turn = 1;
	int backward = 2;
	
	[System.NonSerialized]public int pathMode;
	int turnMode;
	int turnStep;
	bool caught;
	
	float forwardTimer = 1.76f;
	float moveSpeed = 220;
	float backSpeed = -220;
	float turnhSpeed = 840;
	float turnvSpeed = 100;
	float ceiling = -20;
	float ground = -64;

	void Start()
	{
		// Outbound speed grows with Data.cycle while backSpeed stays -220, so later cycles turn
		// for longer. For example, cycle 2 gives 240, and going from 240 to -220 at 840 per second
		// takes about 0.55 s.
		moveSpeed += 10 * Data.cycle;
		
		FaceDirection();
	}
	
	void Update()
	{
		if (GameObject.FindWithTag("Player"))
		{
			HitTimer();
			Forward();
			Turn();
			Backward();
			
			Move();
			CorrPosition();
			
			Disappear();
		}

		StopEndAnim();
		MyOutScreen();
	}
	
	void HitTimer()
	{
		if (forwardTimer > 0)
		{forwardTimer -= Time.deltaTime;}
		// hited gates the contact damage in OnTriggerStay and clears once hitDelay (0.5 s) has run
		// out.
		if (hited)
		{
			if (hitTimer > 0)
			{hitTimer -= 1 * Time.deltaTime;}
			else
			{
				hited = false;
				hitTimer = 0;
			}
		}
	}
	
	void Forward()
	{
		if (state == forward)
		{
			if (forwardTimer <= 0)
			{
				state = turn;

				if (pathMode == 0)
				{turnMode = Random.Range(0, 2);}
				else
				{turnMode = Random.Range(0, 2);}
			}
			else
				
			{hspeed += moveSpeed * Time.deltaTime * direction;}
		}
	}
	
	void Turn()
	{
		if (state == turn)
		{
			if (turnMode == 0)
			{
				// Once moveSpeed goes negative, the amount added to hspeed flips sign and pushes
				// the boomerang back toward the thrower.
				moveSpeed -= turnhSpeed * Time.deltaTime;
				if (moveSpeed <= backSpeed)
				{
					state = backward;
					moveSpeed = backSpeed;
				}
				
				else
				{hspeed += moveSpeed * Time.deltaTime * direction;}
			}
			
			else if (pathMode == 0 && turnMode == 1)
			{
				moveSpeed -= turnhSpeed * Time.deltaTime;
				
				if (moveSpeed <= backSpeed)
				{
					state = backward;
					moveSpeed = backSpeed;
				}
				
				else
				{
					hspeed += moveSpeed * Time.deltaTime * direction;
					// Path 0 is launched high, so it sinks toward ground (-64) and then holds
					// there; the pathMode 1 branch below mirrors this toward the ceiling.
					if (transform.position.y <= ground)
					{
						vspeed = 0;
						MoveY(ground);
					}
					else
					{vspeed += turnvSpeed * Time.deltaTime * -1;}
				}
			}
			
			else if (pathMode == 1 && turnMode == 1)
			{
				moveSpeed -= turnhSpeed * Time.deltaTime;
				
				if (moveSpeed <= backSpeed)
				{
					state = backward;
					moveSpeed = backSpeed;
				}
				
				else
				{
					hspeed += moveSpeed * Time.deltaTime * direction;
					if (transform.position.y >= ceiling)
					{
						vspeed = 0;
						MoveY(ceiling);
					}
					else
					{vspeed += turnvSpeed * Time.deltaTime;}
				}
			}
		}
	}
	
	void Backward()
	{
		if (state == backward)
		{
			hspeed += moveSpeed * Time.deltaTime * direction;
		}
	}
	
	void CorrPosition()
	{
		// Keeps y inside [-64, -20] whatever the turn path did.
		if (transform.position.y > ceiling)
		{
			MoveY(ceiling);
		}
		if (transform.position.y < ground)
		{
			MoveY(ground);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (GameObject.Find("BossBoomerang"))
		{
			// Only a returning projectile touching its parent is caught; the parent's sprite is
			// chosen by whether the path ended high or low, and only once.
			if (!caught && state == backward && other.gameObject == transform.parent.gameObject)
			{
				caught = true;
				// ThrowBackUp covers a high throw that stayed level and a low throw that climbed
				// to the ceiling; the other two combinations end low.
				if ((pathMode == 0 && turnMode == 0) || (pathMode == 1 && turnMode == 1))
				{
					transform.parent.gameObject.SendMessage("ThrowBackUp");
				}
				else
				{
					transform.parent.gameObject.SendMessage("ThrowBackDown");
				}
				Destroy(gameObject);
			}
		}
		
		if (GameObject.FindWithTag("Player"))
		{
			// OnTriggerStay fires on every physics step during contact, so the 0.5 s hited window
			// limits damage to one 20 HP hit per window.
			if (!hited && other.gameObject.tag == "Player")
			{
				hited = true;
				hitTimer = hitDelay;
				
				Data.playerHP -= 20;
				Instantiate(hit, new Vector3(transform.position.x, transform.position.y, -5), transform.rotation).name = "Hit";
				other.gameObject.SendMessage("Hit");
			}
		}
	}
	
	void Disappear()
	{
		// Level-edge removal, checked only on the side the boomerang was thrown toward.
		if ((direction == right && transform.position.x >= 4048)
		    || (direction == left && transform.position.x <= -38))
		{
			Destroy(gameObject);
		}
	}
	
	void StopEndAnim()
	{
		if (state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
			
			if (state == endDisappear)
			{
				if (sp.color.a > 0)
				{
					// Alpha drops 4 per second, so a fully opaque sprite fades out in 0.25 s
					// before it is destroyed.
					sp.color = new Color (1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				}
				else
				{
					Destroy(gameObject);
				}
			}
			
			if (!end)
			{
				end = true;
				spAnim.Stop();
			}
		}
	}
	
	void MyOutScreen()
	{
		// Removes the boomerang once it is more than 330 units behind the camera relative to its
		// throw direction. For example, a left-thrown one with the camera at x 1000 goes once past
		// x 1330.
		if (direction == left)
		{
			if (transform.position.x > GameObject.FindWithTag("MainCamera").transform.position.x + 330)
			{Destroy(gameObject);}
		}
		if (direction == right)
		{
			if (transform.position.x < GameObject.FindWithTag("MainCamera").transform.position.x - 330)
			{Destroy(gameObject);}
		}
	}
	
	void ToBackward()
	{
	}
}
