/*
 * Drives a running zombie dog: it runs in its facing direction and, once within 80 units of the
 * player along x, rolls one chance to leap to y -64 and land at y -80. Which attacks kill it
 * depends on whether it is leaping, and touching the player costs 15 HP. Movement pauses while no
 * Player-tagged object exists.
 */
using UnityEngine;
using ex2D;

public class ZomDog : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject zomDogDie; // Die
	public GameObject scoreGet;
	public GameObject hit;
	private float score;
	public GameObject sndZomDog; // Sound
	public GameObject sndZomDogDie;
	public GameObject sndHitLimb;
	
	private int jump = 1; // state
	private int run = 0;
	/// <summary>
	/// Set when the one jump roll is made, whether or not the dog jumps, so a dog rolls at most
	/// once.
	/// </summary>
	private bool jumped;
	private int backward = 2;
	private int jumpRate = 7;
	private int jumpStep;
	private float jumpTimer;
	private float jumpDelay = 0.1f;
	private float score300 = 300;
	private float score400 = 400;
	
	private float horSpeed = 240;
	
	// Ver speed down
	private float verSpeed = 120;
	private float ceiling = -64;
	private float ground = -80;
	
	void  Start ()
	{
		// Later cycles make the dog faster and jumpier; for cycle 3, horSpeed is 270 and jumpRate
		// is 4, so the roll jumps with a 1 in 4 chance, never better than 1 in 2.
		horSpeed += 10 * Data.cycle;
		jumpRate -= 1 * Data.cycle;
		if (jumpRate < 2) {
			jumpRate = 2;
		}
		pHitx = 12;
		FaceDirection(); // init
		Instantiate(sndZomDog).name = "SndZomDog";
	}
	
	void  Update ()
	{
		// wait Player die
		if (GameObject.FindWithTag("Player")) {
			MyTimer();
			Run();
			Jump();
			Backward();
			GoBack();
			Move();
		}
		
		StopEndAnim();
		OutScreen();
	}
	
	private void  MyTimer ()
	{
		if (jumpTimer > 0) {
			jumpTimer -= Time.deltaTime;
		}
	}
	
	private void  Run ()
	{
		if (state == run) {
			GameObject player = GameObject.FindWithTag("Player");
			// Only x positions count, so the player's height does not affect the 80 unit trigger.
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(player.transform.position.x, 0));
			
			if (!jumped && dist <= 80) {
				jumped = true;
				int rate = Random.Range(0, jumpRate);
				if (rate == 0) {
					state = jump;
					jumpStep = 0;
					spAnim.Stop();
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ZomDogJump1"), false);
				}
			}
			
			if (state == run) {
				hspeed += horSpeed * Time.deltaTime * direction;
			}
		}
	}
	
	private void  Jump ()
	{
		if (state == jump) {
			if (jumpStep == 0) {
				// The dog rises until y -64, 16 units over ground, waits 0.1 seconds, then falls
				// with three quarters of the rise acceleration.
				if (transform.position.y >= ceiling) {
					jumpStep = 1;
					jumpTimer = jumpDelay;
					vspeed = 0;
					MoveY(ceiling);
				} else {
					vspeed += verSpeed * Time.deltaTime;
				}
			}
			if (jumpStep == 1 && jumpTimer <= 0) {
				jumpStep = 2;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ZomDogJump2"), false);
			}
			if (jumpStep == 2) {
				if (transform.position.y <= ground) {
					state = run;
					vspeed = 0;
					MoveY(ground);
					spAnim.Play("ZomDogRun");
				} else {
					vspeed -= (verSpeed * 0.75f) * Time.deltaTime;
				}
			}
			
			if (state == jump) {
				hspeed += horSpeed * Time.deltaTime * direction;
			}
		}
	}
	
	private void  ToBackward ()
	{
		// Turns the dog around with a 1 in 2 chance, only on cycle 0 and only before it has made
		// its jump roll.
		if (Data.cycle == 0 && !jumped) {
			int rate = Random.Range(0, 2);
			if (rate == 0) {
				state = backward;
				hspeed = 0;
				if (direction == right) {
					direction = left;
				} else if (direction == left) {
					direction = right;
				}
				FaceDirection();
			}
		}
	}
	
	private void  Backward ()
	{
		if (state == backward) {
			hspeed += horSpeed * Time.deltaTime * direction;
		}
	}
	
	private void  GoBack ()
	{
	    // On floor 12 while BossMagic exists, a dog that has not rolled and is running left turns
	    // right at x 1112 or less.
	    if (Data.floor == 12 && GameObject.Find("BossMagic")
	            && !jumped && direction == left) {
	        if (transform.position.x <= 1112) {
	            state = backward;
	            hspeed = 0;
	            direction = right;
	            FaceDirection();
	        }
	    }
	}
	
	void  OnTriggerStay ( Collider other  )
	{
		// hited is set both by a kill and by touching uncle, so after the dog has hit uncle no
		// attack can kill it.
		if (!hited) {
			// Kick and punch kill only a leaping dog, squat kick only a running one, and squat
			// punch kills in any state; hity sets the effect height.
			if (state == jump && other.gameObject.name == "UncleColKick") {
				hity = 40;
				score = score300;
				Die();
			} else if (state == jump && other.gameObject.name == "UncleColPunch") {
				hity = 36;
				score = score400;
				Die();
			} else if (state == run && other.gameObject.name == "UncleColSquatKick") {
				hity = 8;
				score = score300;
				Die();
			} else if (other.gameObject.name == "UncleColSquatPunch") {
				hity = 28;
				score = score400;
				Die();
			} else if (other.gameObject.name == "Uncle") {
				hited = true;
				Data.playerHP -= 15;
				// effect
				Instantiate(hit, new Vector3(transform.position.x + 22 * direction, transform.position.y + 20, -5), transform.rotation).name = "Hit";
				// Shock
				other.gameObject.SendMessage("Hit");
				// Sound
				Instantiate(sndHitLimb).name = "SndHitLimb";
			}
		}
	}
	
	public void  MyHitEff ( GameObject pHit  )
	{
		Instantiate(pHit, new Vector3(transform.position.x + hitx, ground + hity, -5), transform.rotation).name = "Hit";
	}

	private void  Die ()
	{
		hited = true;
		// Hit Effect
		hitx = pHitx * direction;
		MyHitEff(hit);
		// Score
		scorex = scorex * direction * -1;
		Score(scoreGet, score);
		// Sound
		Instantiate(sndHitLimb).name = "SndHitLimb";
		GameObject zomDogDie_clone = Instantiate(zomDogDie, new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
		zomDogDie_clone.name = "ZomDogDie";
		// Die direction same zomDog
		zomDogDie_clone.GetComponent<ManDie>().direction = direction;
		// Die Sound
		Instantiate(sndZomDogDie).name = "SndZomDogDie";
		// end
		Destroy(gameObject);
	}
	
	private void  StopEndAnim ()
	{
		// Speeds are zeroed; endDisappear also fades alpha at 4 per second before destroying the
		// dog, and end makes the animation stop only once.
		if (state == stop || state == endDisappear) {
			hspeed = 0;
			vspeed = 0;
			if (state == endDisappear) {
				if (sp.color.a > 0) {
					sp.color = new Color(1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				} else {
					Destroy(gameObject);
				}
			}
			if (!end) {
				end = true;
				spAnim.Stop();
			}
		}
	}
}
