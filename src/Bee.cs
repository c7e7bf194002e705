/*
 * Drives a flying enemy that heads toward the player at spawn, waits 0.4 s, then alternates
 * forward legs and hovers while bobbing up and down, and turns around after passing a horizontal
 * border. While a Player-tagged object exists, Update runs Appear, Fly and Move each frame. Fly
 * runs two alternating timers, and at the end of each hover it decrements step and calls State,
 * which picks the next state and step count. Touching the object named Uncle costs the player 15
 * HP, while kick or punch colliders award score; in each case Die spawns an effect and removes the
 * bee.
 */
using UnityEngine;

public class Bee : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject scoreGet;
	public GameObject disappearS;
	public GameObject sndAppDis;
	private float score500 = 500;// Score for player attack
	private float score600 = 600;
	
	/// <summary>
	/// Vertical sign used by Fly, where 1 climbs and -1 sinks; the spawner boxes overwrite it right
	/// after instantiating the bee.
	/// </summary>
	[System.NonSerialized] public float vDirection = -1;
	/// <summary>
	/// Never assigned, so the appear state is the value 0.
	/// </summary>
	private int appear;
	[System.NonSerialized] public float up = 1;
	[System.NonSerialized] public float down = -1;
	/// <summary>
	/// 0 during the first half of a turn back, and 1 once direction has flipped.
	/// </summary>
	private int turnStep;
	private float speed;
	private float speed1 = 90;
	private float speed2 = 110;
	private float speed3 = 150;
	private float verSpeed = 25;
	private float ceiling = 32;
	private float ground = -88;
	/// <summary>
	/// Mode 0 adds vertical speed for flyTimer seconds, and mode 1 hovers with vspeed zeroed.
	/// </summary>
	private int flyMode;// 0,1
	private float flyDirection = 1;
	private float flyTimer;
	private float flyDelay1 = 0.4f;
	private float flyDelay2 = 0.2f;
	private float startTimer = 0.4f;
	
	private int forward = 1;
	private int stay = 2;
	private int turnBack = 3;
	
	/// <summary>
	/// Horizontal limits checked in State; crossing the one on the flyDirection side starts a turn
	/// back.
	/// </summary>
	private float bordRight = 1834;
	private float bordLeft = -70;

	void Start ()
	{
		scorex = 32;
		scorey = 24;
		flyMode = Random.Range(0, 2);
		// Check main character's position (base starting direction)
		GameObject GameObj = GameObject.FindWithTag("Player");
		// Fly toward the player; an equal x counts as the player being on the left.
		if(GameObj.transform.position.x <= transform.position.x)
			flyDirection = left;
		else
			flyDirection = right;
		direction = flyDirection;
		// Face base based on starting direction
		FaceDirection();
		// Speed
		int rndSpeed = Random.Range(0, 3);
		// 0 gives 110, 1 gives 90 and 2 gives 150; forward flight raises hspeed by this amount
		// each second.
		if(rndSpeed==0)
			speed = speed2;
		else if(rndSpeed==1)
			speed = speed1;
		else if(rndSpeed==2)
			speed = speed3;
	}
	
	void Update ()
	{
		if(GameObject.FindWithTag("Player"))
		{
			Appear();
			// Fly is skipped until Appear ends the start delay, while StopEndAnim and OutScreen
			// below run even with no player.
			if(state != appear)
				Fly();
			Move();
		}
		StopEndAnim();
		OutScreen();
	}
	
	private void Appear()
	{
		if(state == appear)
		{
			if(startTimer > 0)
				startTimer -= Time.deltaTime;
			else
			{
				// The first forward leg lasts 4 to 10 hover cycles, because the upper bound of the
				// int Random.Range is excluded.
				state = forward;
				step = Random.Range(4, 11);
			}
		}
	}
	
	private void Fly()
	{
		// Up & down fly
		if(flyMode == 0) // Up & Down
		{
			// flyTimer starts at 0, so the first call switches straight to a 0.2 s hover.
			if(flyTimer > 0)
			{
				flyTimer -= Time.deltaTime;
				vspeed += verSpeed * Time.deltaTime * vDirection;
			}
			else
			{
				flyMode = 1;
				vspeed = 0;
				flyTimer = flyDelay2;
			}
		}
		if(flyMode == 1) // Stay
		{
			if(flyTimer > 0)
				flyTimer -= Time.deltaTime;
			else
			{
				// During a turn back flyMode stays 1, so each 0.4 s tick uses up one step.
				if(state != turnBack)
					flyMode = 0;
				flyTimer = flyDelay1;
				step -= 1;
				State();
				// State may have just started a turn back, so the hover mode is forced again.
				if(state == turnBack) // For during stay flymode activity
					flyMode = 1;
			}
		}
		// Fly by state
		if(state == forward) // state=1
			hspeed += speed * Time.deltaTime * direction;
		else if(state == stay && hspeed != 0)
			hspeed = 0;
		else if(state == turnBack) // state = 3
		{
			// Turn-back example: in turnStep 0, steps 3, 2 and 1 add 0.8, 0.5 and 0.1 of speed.
			// After the flip, turnStep 1 adds 0.1, 0.5 and 0.8 in the new direction, which first
			// cancels the hspeed built up before.
			vspeed += verSpeed * 1.5f * Time.deltaTime * vDirection;
			if((turnStep == 0 && step == 3) || (turnStep == 1 && step == 1))
				hspeed += speed * 0.8f * Time.deltaTime * direction;
			else if(step == 2)
				hspeed += speed * 0.5f * Time.deltaTime * direction;
			else if((turnStep == 0 && step == 1) || (turnStep == 1 && step == 3))
				hspeed += speed * 0.1f * Time.deltaTime * direction;
		}
	}
	
	private void State()
	{
		// Reverse the vertical sign at the ceiling of 32 and the ground of -88.
		if(transform.position.y >= ceiling && vDirection == up)
			vDirection = down;
		if(transform.position.y <= ground && vDirection == down)
			vDirection = up;
		// Out of area
		if((flyDirection == left && transform.position.x <= bordLeft) 
		|| (flyDirection == right && transform.position.x >= bordRight))
		{
			// The guard stops a running turn back from restarting; the bee heads down if it is at
			// or above y -28, and up otherwise.
			if(state != turnBack)
			{
				state = turnBack;
				turnStep = 0;
				step = 3;
				if(transform.position.y >= -28)
					vDirection = down;
				else
					vDirection = up;
			}
		}
		// Turn back process
		if(state == turnBack)
		{
			// Half way through, reverse and face the new direction, then run three more steps.
			if(turnStep == 0 && step == 0)
			{
				turnStep = 1;
				step = 3;
				if(direction == left)
					direction = right;
				else if(direction == right)
					direction = left;
				FaceDirection();
			}
			// flyDirection flips only here, so the border check now watches the opposite side.
			if(turnStep == 1 && step == 0)
			{
				state = forward;
				step = Random.Range(2, 8);
				if(flyDirection == left)
					flyDirection = right;
				else if(flyDirection == right)
					flyDirection = left;
			}
		}
		// Forward legs end in hovers of 1 to 4 steps, and hovers end in forward legs of 3 to 8
		// steps, each with a new random vertical sign.
		if(state == forward && step == 0)
		{
			state = stay;
			step = Random.Range(1, 5);
			int rndDir = Random.Range(0, 2);
			if(rndDir==0)
				vDirection = up;
			else if(rndDir==1)
				vDirection = down;
		}
		if(state == stay && step == 0)
		{
			state = forward;
			step = Random.Range(3, 9);
			int rndDir = Random.Range(0, 2);
			if(rndDir==0)
				vDirection = up;
			else if(rndDir==1)
				vDirection = down;	
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		// hited stops the same contact being handled again on later frames; touching Uncle gives
		// no score.
		if(!hited && other.gameObject.name == "Uncle")
		{	// Uncle hit
			hited = true;
			Data.playerHP -= 15;
			other.gameObject.SendMessage("Hit");
			Die();
		}
		// Player hit
		if(!hited && (other.gameObject.name == "UncleColKick" || other.gameObject.name == "UncleColSquatKick" || other.gameObject.name == "UncleColJumpKick"))
		{
			hited = true;
			ScoreDirection();
			Score(scoreGet, score500);
			GameObject.Instantiate(sndAppDis).name = "SndAppDis";
			Die();
		}
		else if(!hited && (other.gameObject.name == "UncleColPunch" || other.gameObject.name == "UncleColSquatPunch" || other.gameObject.name == "UncleColJumpPunch"))
		{
			hited = true;
			ScoreDirection();
			Score(scoreGet, score600);
			GameObject.Instantiate(sndAppDis).name = "SndAppDis";
			Die();
		}
	}
	
	private void Die()
	{
		GameObject.Instantiate(disappearS, new Vector3(transform.position.x, transform.position.y+10, -5), transform.rotation).name = "DisappearS";
		Destroy(gameObject);
	}
	
	private void StopEndAnim()
	{
		if(state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
			if(state == endDisappear)
			{
				// Alpha drops by 4 per second, so a fully opaque sprite fades in about 0.25 s.
				if(sp.color.a > 0)
					sp.color = new Color(1,1,1, sp.color.a-4*Time.deltaTime);
				else
					Destroy(gameObject);
			}
			// end makes the animation stop only once.
			if(!end)
			{	// Anim no longer
				end = true;
				spAnim.Stop();
			}
		}
	}
	
	private void ToBackward()
	{}
}
