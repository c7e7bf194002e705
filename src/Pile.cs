/*
 * Turns this object into a target that reacts to the player's attack colliders. Each hit spawns a
 * spark and a sound, some hits switch its sprite between two poses, and two hidden attack
 * sequences break it. OnTriggerStay drives everything and is gated by canHit, which HitDelay
 * clears and CanHit in Update restores after hitDelay seconds using the shared timer. Both
 * sequences are tracked in the same call, before the ordinary hit reaction, so one hit can advance
 * a sequence and also switch the pose. Finishing a sequence sets the player's spMode, spawns break
 * effects and pieces, raises the saved "Clear" level that Title reads, and destroys the object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Pile : GameSystem
{
	public exSpriteAnimation spAnim;
	public GameObject hit;
	public GameObject pileDisEff;
	public GameObject pilePiece;
	public GameObject sndPileHit;
	public GameObject sndPileCrash;

	/// <summary>
	/// Progress through the two hidden attack sequences, counted in steps; 0 means no progress.
	/// </summary>
	private int secretKey1;
	private int secretKey2;

	/// <summary>
	/// False for hitDelay seconds after each reacted hit. OnTriggerStay fires on every physics step
	/// while colliders overlap, so without this one attack would register many times.
	/// </summary>
	private bool canHit = true;
	private float hitDelay = 0.175f;

	/// <summary>
	/// Pose flag: 1 after PileAnim2 and 0 after PileAnim1. Either sequence can begin only while it
	/// is 1.
	/// </summary>
	private int state = 1;

	void Start()
	{
		// Horizontal offset of the spark spawned by HitEff. The vertical offset hity is set for
		// each attack.
		hitx = 8;
	}

	void Update()
	{
		CanHit();
	}

	void CanHit()
	{
		if(!canHit)
		{
			if(timer > 0)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				canHit = true;
			}
		}
	}

	void OnTriggerStay (Collider other)
	{
		if(canHit)
		{
			// Sequence 1: Punch (started only in pose 1), Punch, Kick, Kick, Punch, SquatPunch,
			// Kick. A wrong collider tagged PlayerAttack resets progress to 0, and colliders with
			// other tags leave it as it is.
			if(secretKey1 == 0)
			{
				if(state == 1)
				{
					if(other.gameObject.name == "UncleColPunch")
					{
						secretKey1 = 1;
					}
				}
			}
			else if(secretKey1 == 1)
			{
				if(other.gameObject.name == "UncleColPunch")
				{
					secretKey1 = 2;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColPunch")
				{
					secretKey1 = 0;
				}
			}
			else if(secretKey1 == 2)
			{
				if(other.gameObject.name == "UncleColKick")
				{
					secretKey1 = 3;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColKick")
				{
					secretKey1 = 0;
				}
			}
			else if(secretKey1 == 3)
			{
				if(other.gameObject.name == "UncleColKick")
				{
					secretKey1 = 4;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColKick")
				{
					secretKey1 = 0;
				}
			}
			else if(secretKey1 == 4)
			{
				if(other.gameObject.name == "UncleColPunch")
				{
					secretKey1 = 5;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColPunch")
				{
					secretKey1 = 0;
				}
			}
			else if(secretKey1 == 5)
			{
				if(other.gameObject.name == "UncleColSquatPunch")
				{
					secretKey1 = 6;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColSquatPunch")
				{
					secretKey1 = 0;
				}
			}
			else if(secretKey1 == 6)
			{
				if(other.gameObject.name == "UncleColKick")
				{
					secretKey1 = 7;

					// Finishing sequence 1 gives the player special mode 1.
					GameObject.FindWithTag("Player").GetComponent<Uncle>().spMode = 1;

					Instantiate(pileDisEff, new Vector3(transform.position.x, transform.position.y, 10f), transform.rotation).name = "BeeBoxDown";
					Instantiate(sndPileCrash).name = "SndPileCrash";
					int i = 0;
					int addY = 0;
					// Five pieces stacked 12 units apart, at y offsets 8, 20, 32, 44 and 56 and at
					// depth 15.
					for(i = 0; i < 5; i++)
					{
						Instantiate(pilePiece, new Vector3(transform.position.x, transform.position.y + 8 + addY, 15f), transform.rotation).name = "BeeBoxDown";
						addY += 12;
					}

					// Clear only moves from 0, or from no key, to 1, so a saved 2 is never
					// lowered.
					if(PlayerPrefs.HasKey("Clear"))
					{
						int clear = PlayerPrefs.GetInt("Clear");
						if(clear == 0)
						{
							PlayerPrefs.SetInt("Clear", 1);
							PlayerPrefs.Save();
						}
					}
					else
					{
						PlayerPrefs.SetInt("Clear", 1);
						PlayerPrefs.Save();
					}

					Destroy(gameObject);
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColKick")
				{
					secretKey1 = 0;
				}
			}

			// Sequence 2: Kick (pose 1 only), Kick, Punch, SquatPunch, JumpKick. Finishing it
			// gives special mode 2 and raises Clear to 2 unless it is already 2 or higher.
			if(secretKey2 == 0)
			{
				if(state == 1)
				{
					if(other.gameObject.name == "UncleColKick")
					{
						secretKey2 = 1;
					}
				}
			}
			else if(secretKey2 == 1)
			{
				if(other.gameObject.name == "UncleColKick")
				{
					secretKey2 = 2;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColKick")
				{
					secretKey2 = 0;
				}
			}
			else if(secretKey2 == 2)
			{
				if(other.gameObject.name == "UncleColPunch")
				{
					secretKey2 = 3;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColPunch")
				{
					secretKey2 = 0;
				}
			}
			else if(secretKey2 == 3)
			{
				if(other.gameObject.name == "UncleColSquatPunch")
				{
					secretKey2 = 4;
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColSquatPunch")
				{
					secretKey2 = 0;
				}
			}
			else if(secretKey2 == 4)
			{
				if(other.gameObject.name == "UncleColJumpKick")
				{
					secretKey2 = 5;

					GameObject.FindWithTag("Player").GetComponent<Uncle>().spMode = 2;

					Instantiate(pileDisEff, new Vector3(transform.position.x, transform.position.y, 10f), transform.rotation).name = "BeeBoxDown";
					Instantiate(sndPileCrash).name = "SndPileCrash";
					int i = 0;
					int addY = 0;
					for(i = 0; i < 5; i++)
					{
						Instantiate(pilePiece, new Vector3(transform.position.x, transform.position.y + 8 + addY, 15f), transform.rotation).name = "BeeBoxDown";
						addY += 12;
					}

					if(PlayerPrefs.HasKey("Clear"))
					{
						int clear = PlayerPrefs.GetInt("Clear");
						if(clear < 2)
						{
							PlayerPrefs.SetInt("Clear", 2);
							PlayerPrefs.Save();
						}
					}
					else
					{
						PlayerPrefs.SetInt("Clear", 2);
						PlayerPrefs.Save();
					}

					Destroy(gameObject);
				}
				else if(other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColJumpKick")
				{
					secretKey2 = 0;
				}
			}

			// Ordinary reaction, which runs even when a sequence step has just advanced. Only
			// these five colliders start the hit delay. Kicks and punches toggle the pose, jump
			// kicks force pose 0 and squat punches force pose 1.
			if(other.gameObject.name == "UncleColJumpKick")
			{
				HitDelay();
				RtoL();
				// Spark height depends on the attack: 52 for a jump kick, 40 for a kick, 36 for a
				// punch, 28 for a squat punch and 8 for a squat kick.
				hity = 52;
				HitEff();
			}
			else if(other.gameObject.name == "UncleColKick")
			{
				HitDelay();
				hity = 40;
				HitEff();
				if(state == 1)
				{
					state = 0;
					spAnim.Play("PileAnim1");
				}
				else if(state == 0)
				{
					state = 1;
					spAnim.Play("PileAnim2");
				}
			}
			else if(other.gameObject.name == "UncleColPunch")
			{
				HitDelay();
				hity = 36;
				HitEff();
				if(state == 1)
				{
					state = 0;
					spAnim.Play("PileAnim1");
				}
				else if(state == 0)
				{
					state = 1;
					spAnim.Play("PileAnim2");
				}
			}
			else if(other.gameObject.name == "UncleColSquatKick")
			{
				HitDelay();
				hity = 8;
				HitEff();
			}
			else if(other.gameObject.name == "UncleColSquatPunch")
			{
				HitDelay();
				LtoR();
				hity = 28;
				HitEff();
			}
		}
	}

	void HitDelay()
	{
		canHit = false;
		// Uses the timer shared with CanHit, which counts it down each frame and then re-enables
		// hits.
		timer = hitDelay;
	}

	void RtoL()
	{
		if(state == 1)
		{
			state = 0;
			spAnim.Play("PileAnim1");
		}
	}

	void LtoR()
	{
		if(state == 0)
		{
			state = 1;
			spAnim.Play("PileAnim2");
		}
	}

	void HitEff()
	{
		// The spark appears at the object's position, offset by hitx and by the hity chosen for
		// the attack, at the object's own depth.
		Instantiate(hit, new Vector3(transform.position.x + hitx, transform.position.y + hity, transform.position.z), transform.rotation).name = "Hit";
		Instantiate(sndPileHit).name = "SndPileHit";
	}
}
