/*
 * Drives a walking zombie with 3 HP: the ZombieWalk1 animation pushes it forward until it ends,
 * then it stands still through ZombieWalk2, and the two alternate. Kicks and punches deal 1 damage
 * with a hit pause, a jump kick deals 3, and reaching 0 HP scores and replaces it with a corpse.
 * ToCatch is triggered from outside by SendMessage and replaces it with a catching zombie beside
 * the player.
 */
using UnityEngine;
using ex2D;

public class Zombie : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject zombieCatch;
	public GameObject zombieDie; // Die
	public GameObject scoreGet;
	public GameObject hit;
	private float score;
	public GameObject sndZombieDie; // Sound
	public GameObject sndHitLimb;
	
	[System.NonSerialized]
	public int walk1 = 0; // state
	[System.NonSerialized]
	public int walk2 = 1;
	[System.NonSerialized]
	public int backward = 2;
	
	private int hp = 3; // HP
	private int walkStep;
	private bool toCatch;
	private float catcherx; // ToCatch()
	private float catcherz;
	private float score300 = 300;
	private float score500 = 500;
	
	private float horSpeed = 40;
	
	void  Start ()
	{
		// Each cycle adds 5 to the walk acceleration; cycle 2 gives 50.
		horSpeed += 5 * Data.cycle;
		pHitx = 10;
		FaceDirection(); // init
		spAnim.Play("ZombieWalk1");
	}
	
	void  Update ()
	{
		// wait Player die
		if (GameObject.FindWithTag("Player")) {
			HitDelay();
			Walk1();
			Walk2();
			GoBack();
			Move();
		}
		
		StopEndAnim();
		OutScreen();
	}
	
	private void  Walk1 ()
	{
		if (state == walk1) {
			// Speed builds only while the first walk animation plays; when it ends, hspeed is
			// zeroed so the second phase stands still.
			if (spAnim.IsPlaying("ZombieWalk1")) {
				hspeed += horSpeed * Time.deltaTime * direction;
			} else {
				state = walk2;
				hspeed = 0;
				spAnim.Play("ZombieWalk2");
			}
		}
	}
	
	private void  Walk2 ()
	{
		if (state == walk2 && !spAnim.IsPlaying("ZombieWalk2")) {
			state = walk1;
			spAnim.Play("ZombieWalk1");
		}
	}
	
	private void  ToBackward ()
	{
	}
	
	private void  GoBack ()
	{
	    // On floor 12 while BossMagic exists, a zombie walking left turns right at x 1112 or less
	    // and restarts its walk.
	    if (Data.floor == 12 && GameObject.Find("BossMagic")
	            && direction == left) {
	        if (transform.position.x <= 1112) {
	            direction = right;
	            FaceDirection();
                state = walk1;
	            spAnim.Play("ZombieWalk1");
	        }
	    }
	}

	void  OnTriggerStay ( Collider other  )
	{
	    // Each hit clears canHit and sets hitTimer to hitDelay, so no further hit lands until
	    // canHit is set again.
	    if (canHit) {
	        if (other.gameObject.name == "UncleColKick") {
	            hity = 40;
	            Damage();
	            // From full HP three kicks or punches are needed; the killing blow scores 300 for
	            // kicks and 500 for punches.
	            if (hp <= 0) {
	                scorex = scorex * direction * -1;
	                Score(scoreGet, score300);
	                Die();
	            }
	        } else if (other.gameObject.name == "UncleColPunch") {
	            hity = 36;
	            Damage();
	            if (hp <= 0) {
	                scorex = scorex * direction * -1;
	                Score(scoreGet, score500);
	                Die();
	            }
	        } else if (other.gameObject.name == "UncleColSquatKick") {
	            hity = 8;
	            Damage();
	            if (hp <= 0) {
	                scorex = scorex * direction * -1;
	                Score(scoreGet, score300);
	                Die();
	            }
	        } else if (other.gameObject.name == "UncleColSquatPunch") {
	            hity = 28;
	            Damage();
	            if (hp <= 0) {
	                scorex = scorex * direction * -1;
	                Score(scoreGet, score500);
	                Die();
	            }
	        } else if (other.gameObject.name == "UncleColJumpKick") {
	            // Special effect
	            hity = 52;
	            // The jump kick takes all 3 HP at once, so it kills a zombie from full health,
	            // scoring 500.
	            hp -= 3;
	            canHit = false;
	            hitTimer = hitDelay;
	            hitx = pHitx * direction;
	            HitEff(hit);
	            Instantiate(sndHitLimb).name = "SndHitLimb";
	            if (hp <= 0) {
	                scorex = scorex * direction * -1;
	                Score(scoreGet, score500);
	                Die();
	            }
	        }
	    }
	}
	
	private void  Damage ()
	{
		// Hit lowers hp and starts the hit delay; the effect then uses hitx, which is pHitx signed
		// by direction.
		Hit();
		hitx = pHitx * direction;
		HitEff(hit);
	}
	
	private void  Hit ()
	{
		hp --; // state
		canHit = false;
		hitTimer = hitDelay;
		// Sound
		Instantiate(sndHitLimb).name = "SndHitLimb";
	}

	private void  Die ()
	{
	    // Die
		GameObject zombieDie_clone = Instantiate(zombieDie, new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
		zombieDie_clone.name = "ZombieDie";
		// Die direction same zombie
		zombieDie_clone.GetComponent<ManDie>().direction = direction;
		// Die Sound
		Instantiate(sndZombieDie).name = "SndZombieDie";
		// end
		Destroy(gameObject);
	}
	
	private void  ToCatch ()
	{
		// Find Player
		GameObject player = GameObject.FindWithTag("Player");
		// Ready to catch
		if (transform.position.x >= player.transform.position.x) {
			// catcherRightMan already includes this zombie, since ZombieColMove increments it
			// before sending ToCatch. With one man and no child on the right, the catch goes to
			// player x + 16 + 4 = x + 20 at z -1; each extra man moves it 16 further out and one
			// step more negative in z.
			direction = left;
			catcherx = player.transform.position.x + player.GetComponent<Uncle>().catcherRightMan * 16 + player.GetComponent<Uncle>().catcherRightChild * 12 + 4;
			catcherz = (player.GetComponent<Uncle>().catcherRightMan + player.GetComponent<Uncle>().catcherRightChild) * -1;
		} else if (transform.position.x < player.transform.position.x) {
			direction = right;
			catcherx = player.transform.position.x - player.GetComponent<Uncle>().catcherLeftMan * 16 - player.GetComponent<Uncle>().catcherLeftChild * 12 - 4;
			catcherz = (player.GetComponent<Uncle>().catcherLeftMan + player.GetComponent<Uncle>().catcherLeftChild) * -1;
		}
		// Create zombie catch
		GameObject zombieCatch_clone = Instantiate(zombieCatch, new Vector3(catcherx, transform.position.y, catcherz), transform.rotation) as GameObject;
		zombieCatch_clone.name = "ZombieCatch";
		// Catch direction same zombie
		zombieCatch_clone.GetComponent<ZombieCatch>().direction = direction;
		// Destroy zombie
		Destroy(gameObject);
	}
	
	private void  StopEndAnim ()
	{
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
