/*
 * Drives a jumping boss enemy as a per-frame state machine. Update ticks the timers, then calls
 * every state handler in a fixed order; each handler acts only when the inherited state matches
 * its own code, and state changes go through small helper methods that reset the step counter,
 * timer or animation needed. The horizontal distance to the object named Uncle decides between
 * biting, spitting a projectile and hopping forward. Hits from the player's attack colliders knock
 * the boss back, and only a jump kick while it is tired costs HP. Movement is built up by adding
 * to the inherited hspeed and vspeed and is then clamped to per-floor borders; death spawns a
 * corpse object and awards score.
 */
using UnityEngine;

public class BossJiangShi : GameSystem
{
		public exSprite sp;
		public exSpriteAnimation spAnim;
		public GameObject colBite;
		public GameObject bossJiangShiMB;
		public GameObject bossJiangShiBee;
		public GameObject bossJiangShiDie;
		public GameObject scoreGet;
		public GameObject hit;
		private bool die;
	
		public GameObject sndJiangShiGrounding;
		public GameObject sndZombieDie;
		public GameObject sndMasterBlock;
		public GameObject sndHitLimb;
		public GameObject sndJiangShiDie;
	
		/// <summary>
		/// jumpIn is never assigned, so it holds 0 and the entry hop runs while state equals 0;
		/// CorrPosition leaves the boss unclamped during that state.
		/// </summary>
		[System.NonSerialized]
		public int
				jumpIn;

		private float
				standTimer;
		private float
				tiredTimer;
		[System.NonSerialized]
		public int
				jumpStep;
		private float
				jumpTimer;
		[System.NonSerialized]
		public bool
				bited;
		private int
				biteStep;
		private int
				spitStep;
		private float
				spitMBY;
		private int
				spitBeeNum;
		private float
				spitBeeTimer;
		private int
				damageStep;
		private float
				hitTimer;
		private float
				hbSpeed;
		private float
				hbSpeedDown;
		private float
				hbFallSpeed;

		/// <summary>
		/// State codes compared against the inherited state, all distinct from jumpIn (0). standBy
		/// is set only on floor 15 and no handler here acts on it, so the boss waits there until
		/// ToActive moves it to stand.
		/// </summary>
		[System.NonSerialized]
		public int
				stand = 1;
		[System.NonSerialized]
		public int
				tired = 2;
		[System.NonSerialized]
		public int
				bite = 3;
		[System.NonSerialized]
		public int
				spitMB = 4;
		[System.NonSerialized]
		public int
				forward = 5;
		[System.NonSerialized]
		public int
				backward = 6;
		[System.NonSerialized]
		public int
				hitBack = 7;
		[System.NonSerialized]
		public int
				spitBee = 8;
		[System.NonSerialized]
		public int
				damage = 9;
		[System.NonSerialized]
		public int
				standBy = 10;

		private float
				score20000 = 20000;
		private float
				standDelay = 1.0f;
		private float
				tiredDelay = 1.5f;
		private float
				jumpDelay1 = 0.2f;
		private float
				jumpDelay2 = 0.175f;
		private float
				jumpDelay3 = 0.1f;
		/// <summary>
		/// biteDistance and spitDistance are horizontal distances to Uncle, checked in Stand, Tired
		/// and Forward.
		/// </summary>
		private float
				biteDistance = 26;
		private float
				colBitex = 14;
		private float
				spitDistance = 160;
		private float
				spitX = 12;
		private float
				spitBeeY = 44;       
		private float
				spitBeeDelay = 1.0f;
		private bool
				canHit = true;
		private float
				hitDelay = 0.175f;
		private float
				horSpeed = 160;
		private float
				verSpeed = 200;
		/// <summary>
		/// World y limits of a hop: rising stops at -44 and falling at -80, so a forward hop climbs
		/// 36 units, while bwCeiling makes a backward hop only 20 units high.
		/// </summary>
		private float
				ceiling = -44;
		private float
				ground = -80;
		private float
				bwCeiling = -60;
		/// <summary>
		/// Knockback deceleration itself grows: hbSpeedDown starts at 100 and rises by 500 per
		/// second, and hbFallSpeed gains 500 per second while falling in hitBack.
		/// </summary>
		private float
				hbSpeedDownValue = 100;
		private float
				hbSpeedDD = 500;
		private float
				hbFallSpeedUp = 500;
		/// <summary>
		/// Active horizontal bounds, copied in Start from one of three pairs chosen by Data.floor;
		/// floors not listed there keep the first pair.
		/// </summary>
		private float
				bordRight = 1112;
		private float
				bordLeft = 54;
		private float
				bordRight1 = 1112;
		private float
				bordLeft1 = 54;
		private float
				bordRight2 = 3930;
		private float
				bordLeft2 = 2872;
		private float
				bordRight3 = 3672;
		private float
				bordLeft3 = 54;

		void Start ()
		{							
				// Each Data.cycle shortens the tired window by 0.05 s and adds 5 to horizontal
				// acceleration; with cycle 2, tiredDelay becomes 1.4 and horSpeed becomes 170.
				tiredDelay -= 0.05f * Data.cycle;		
				horSpeed += 5 * Data.cycle;
				pHitx = 2;
				// This leaves jumpDelay3 at 0.1, half of jumpDelay1.
				jumpDelay3 = jumpDelay1 * 0.5f;
				// Floor number picks the facing and the bounds pair: the right-facing floors use
				// 54..1112, and the left-facing floors use 2872..3930.
				if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5 || Data.floor == 8 || Data.floor == 10 || Data.floor == 12){		
						direction = right;
						bordRight = bordRight1;
						bordLeft = bordLeft1;
				}
				else if(Data.floor == 2 || Data.floor == 4 || Data.floor == 9 || Data.floor == 11){
						direction = left;		
						bordRight = bordRight2;
						bordLeft = bordLeft2;
				}
				FaceDirection ();
				// Floor 15 overrides the bounds with 54..3672 and parks the boss in standBy on a
				// still sprite, after FaceDirection has already run.
				if (Data.floor == 15) {
						bordRight = bordRight3;
						bordLeft = bordLeft3;
						state = standBy;
						sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
				}
		}
		
		
		void Update ()
		{
				// All behaviour pauses while no object tagged Player exists, though the
				// end-of-stage fade below still runs.
				if (GameObject.FindWithTag ("Player")) {
						// Timers tick first, so this frame's checks see the reduced values. Each
						// handler tests state itself, so a state entered by an earlier handler can
						// be processed by a later one in the same frame.
						MyTimer ();
						JumpIn ();
						Stand ();
						Tired ();
						Bite ();
						SpitMB ();
						Forward ();
						Backward ();
						HitBack ();
						SpitBee ();
						Damage ();
						Die ();
						CorrPosition ();
						Move ();
						DestroyAttCol ();

				}
				StopEndAnim ();
		}
		
		/// <summary>
		/// Countdown timers stop once they reach zero or just below it. The hit cooldown re-enables
		/// canHit on the frame after hitTimer runs out.
		/// </summary>
		private void MyTimer ()
		{
				if (standTimer > 0)
						standTimer -= Time.deltaTime;
				if (tiredTimer > 0)
						tiredTimer -= Time.deltaTime;
				if (jumpTimer > 0)
						jumpTimer -= Time.deltaTime;
				if (spitBeeTimer > 0)
						spitBeeTimer -= Time.deltaTime;
				if (!canHit) {
						if (hitTimer > 0) {
								hitTimer -= 1 * Time.deltaTime;
						} else {
								canHit = true;
								hitTimer = 0;
						}
				}
		}
		
		/// <summary>
		/// Entry hop: step 0 waits on jumpTimer, step 1 rises to ceiling, step 2 hangs for
		/// jumpDelay2, step 3 falls to ground, and steps 4 and 5 hold landing sprites for
		/// jumpDelay3 each. vspeed and hspeed are added to every frame, so speed builds up over the
		/// hop.
		/// </summary>
		private void JumpIn ()
		{
				if (state == jumpIn) {
						if (jumpStep == 0 && jumpTimer <= 0) {
								jumpStep = 1;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
						}
						if (jumpStep == 1) {
								// Any overshoot past ceiling is removed by zeroing vspeed and
								// snapping to it.
								if (transform.position.y >= ceiling) {
										jumpStep = 2;
										jumpTimer = jumpDelay2;
										vspeed = 0;
										MoveY (ceiling);
								} else {
										vspeed += verSpeed * Time.deltaTime;
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}
						if (jumpStep == 2) {
								if (jumpTimer <= 0) {
										jumpStep = 3;
								} else {
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}			
						if (jumpStep == 3) {
								if (transform.position.y <= ground) {
										jumpStep = 4;
										jumpTimer = jumpDelay3;
										vspeed = 0;
										MoveY (ground);
										sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump4"));
								} else {
										vspeed -= verSpeed * Time.deltaTime;
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}
						if (jumpStep == 4 && jumpTimer <= 0) {
								jumpStep = 5;
								jumpTimer = jumpDelay3;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump5"));
						}
						if (jumpStep == 5 && jumpTimer <= 0) {
								// The entry ends only once the boss is inside the arena from the
								// side it came in on; otherwise it hops again from step 1, because
								// CorrPosition does not clamp during this state.
								if ((direction == right && transform.position.x >= bordLeft) || (direction == left && transform.position.x <= bordRight))
										ToStand ();
								else {
										jumpStep = 1;
										sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
								}
						}
				}
		}
		
		/// <summary>
		/// Resetting standTimer makes the boss pause for standDelay before spitting or advancing; a
		/// bite can still start at once.
		/// </summary>
		private void ToStand ()
		{								
				state = stand;
				standTimer = standDelay;
				spAnim.Stop ();
				sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
		}
	
		private void Stand ()
		{								
				if (state == stand) {
						GameObject uncle = GameObject.Find ("Uncle");
						float disX;
						// Both points have y 0, so this is the absolute x difference. For example,
						// boss at 400 and Uncle at 300 gives 100: past biteDistance 26 but within
						// spitDistance 160, so a spit follows once standTimer runs out.
						disX = Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (uncle.transform.position.x, 0));
						if (disX <= biteDistance) {
								ToBite ();
						} else if (standTimer <= 0) {
								if (disX <= spitDistance) {
										ToSpitMB ();
								} else {
										ToForward ();
								}
						}
				}
		}
		
		private void ToTired ()
		{								
				state = tired;
				tiredTimer = tiredDelay;
				spAnim.Play ("JiangShiTired");
		}
		
		/// <summary>
		/// Tired lasts tiredDelay and never leads straight to a bite; it is the only state in which
		/// a jump kick deals damage.
		/// </summary>
		private void Tired ()
		{								
				if (state == tired) {
						GameObject uncle = GameObject.Find ("Uncle");
						float disX;
						disX = Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (uncle.transform.position.x, 0));
						if (tiredTimer <= 0) {
								if (disX <= spitDistance) {
										ToSpitMB ();
								} else {
										ToForward ();
								}
						}
				}
		}
		
		private void ToBite ()
		{
				state = bite;
				biteStep = 0;
				spAnim.Play ("JiangShiBite1");
		}
	
		/// <summary>
		/// The bite collider exists only while biteStep is 1, because DestroyAttCol removes it in
		/// any other step or state.
		/// </summary>
		private void Bite ()
		{
				if (state == bite) {											
						if (biteStep == 0 && !spAnim.IsPlaying ("JiangShiBite1")) {
								biteStep = 1;
								GameObject obj;
								obj = Instantiate (colBite, new Vector3 (transform.position.x + colBitex * direction, transform.position.y, transform.position.z), transform.rotation)as GameObject;
								obj.name = "JiangShiColBite";
								obj.transform.parent = gameObject.transform;
								spAnim.Play ("JiangShiBite2");
								Instantiate (sndZombieDie).name = "SndZombieDie";
						} else if (biteStep == 1 && !spAnim.IsPlaying ("JiangShiBite2")) {
								// bited is set by the bite collider on contact. After a landed
								// bite the boss hops back, but only once it is inside the bounds;
								// until then it stays in this step and rechecks every frame.
								if (bited) {
										GameObject uncle = GameObject.Find ("Uncle");
										float disX;
										disX = Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (uncle.transform.position.x, 0));
										if ((direction == right && transform.position.x >= bordLeft) || (direction == left && transform.position.x <= bordRight)) {
												bited = false;
												ToBackwardJS ();
										}
								} else if (!bited) {
										ToStand ();
								}
						}
				}
		}
		
		private void ToSpitMB ()
		{
				state = spitMB;
				spitStep = 0;
				spAnim.Play ("JiangShiBite1");
		}
	
		private void SpitMB ()
		{ 				
				if (state == spitMB) {						
						if (spitStep == 0 && !spAnim.IsPlaying ("JiangShiBite1")) {
								spitStep = 1;
								int ran;
								// Random.Range with ints excludes the upper bound, so ran is 0 or
								// 1 with equal chance; it picks a launch height of 56 or 40 above
								// the boss and is passed on as the projectile's pathMode.
								ran = Random.Range (0, 2);
								if (ran == 0) {
										spitMBY = 56;
										GameObject obj;
										obj = Instantiate (bossJiangShiMB, new Vector3 (transform.position.x + spitX * direction, transform.position.y + spitMBY, 5), transform.rotation)as GameObject;
										obj.name = "BossJiangShiMB";
										obj.GetComponent<BossJiangShiMB> ().direction = direction;
										obj.GetComponent<BossJiangShiMB> ().pathMode = ran;
								} else if (ran == 1) {
										spitMBY = 40;
										GameObject obj;
										obj = Instantiate (bossJiangShiMB, new Vector3 (transform.position.x + spitX * direction, transform.position.y + spitMBY, 5), transform.rotation)as GameObject;
										obj.name = "BossJiangShiMB";
										obj.GetComponent<BossJiangShiMB> ().direction = direction;
										obj.GetComponent<BossJiangShiMB> ().pathMode = ran;
								}
								spAnim.Play ("JiangShiBite2");
								Instantiate (sndZombieDie).name = "SndZombieDie";
						} else if (spitStep == 1 && !spAnim.IsPlaying ("JiangShiBite2")) {
								int ran;
								ran = Random.Range (0, 2);
								if (ran == 0) {
										GameObject uncle = GameObject.Find ("Uncle");
										float disX;
										disX = Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (uncle.transform.position.x, 0));
										if ((direction == right && transform.position.x >= bordLeft) || (direction == left && transform.position.x <= bordRight)) {
												ToBackwardJS ();
										} else
												ToTired ();
								} else if (ran == 1) {
										ToTired ();
								}
						}
				}
		}
	
		/// <summary>
		/// Starting at step 0 with jumpDelay1 gives a short crouch on the JiangShiJump2 sprite
		/// before takeoff.
		/// </summary>
		private void ToForward ()
		{
				state = forward;
				jumpStep = 0;
				jumpTimer = jumpDelay1;
				spAnim.Stop ();
				sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump2"));
		}
	
		private void Forward ()
		{								
				if (state == forward) {
						if (jumpStep == 0 && jumpTimer <= 0) {
								jumpStep = 1;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
						}
						if (jumpStep == 1) {
								if (transform.position.y >= ceiling) {
										jumpStep = 2;
										jumpTimer = jumpDelay2;
										vspeed = 0;
										MoveY (ceiling);
								} else {
										vspeed += verSpeed * Time.deltaTime;
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}
						if (jumpStep == 2) {
								if (jumpTimer <= 0) {
										jumpStep = 3;
								} else {
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}			
						if (jumpStep == 3) {
								if (transform.position.y <= ground) {
										jumpStep = 4;
										jumpTimer = jumpDelay3;
										vspeed = 0;
										MoveY (ground);
										sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump4"));
										GameObject cam;
										cam = GameObject.FindWithTag ("MainCamera");
										// The landing sound plays only when the boss is within 320
										// units of the camera's x, on either side.
										if (transform.position.x > cam.transform.position.x - 320 &&
												transform.position.x < cam.transform.position.x + 320) {
												Instantiate (sndJiangShiGrounding).name = "SndJiangShiGrounding";
										}
								} else {
										vspeed -= verSpeed * Time.deltaTime;
										hspeed += horSpeed * Time.deltaTime * direction;
								}
						}
						if (jumpStep == 4 && jumpTimer <= 0) {
								jumpStep = 5;
								jumpTimer = jumpDelay3;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump5"));
						}
						// At the end of each hop the distance is read again: close range bites,
						// mid range spits, and far range chains another forward hop. No bounds
						// check happens here; CorrPosition keeps the boss inside.
						if (jumpStep == 5 && jumpTimer <= 0) {
								GameObject uncle = GameObject.Find ("Uncle");
								float disX;
								disX = Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (uncle.transform.position.x, 0));
								if (disX <= biteDistance) {
										ToBite ();
								} else if (disX <= spitDistance) {
										ToSpitMB ();
								} else {
										ToForward ();
								}
						}
				}
		}

		private void ToBackwardJS ()
		{
				state = backward;
				jumpStep = 0;
				jumpTimer = jumpDelay1;
				spAnim.Stop ();
				sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump2"));
		}
		
		/// <summary>
		/// A backward hop pushes opposite to facing and peaks at bwCeiling, lower than a forward
		/// hop. Push is added only while x is above bordLeft, and every backward hop ends in tired.
		/// </summary>
		private void Backward ()
		{										
				if (state == backward) {
						if (jumpStep == 0 && jumpTimer <= 0) {
								jumpStep = 1;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
						}
						if (jumpStep == 1) {										
								if (transform.position.y >= bwCeiling) {
										jumpStep = 2;
										jumpTimer = jumpDelay2;
										vspeed = 0;
										MoveY (bwCeiling);
								} else {
										vspeed += verSpeed * Time.deltaTime;
										if (transform.position.x > bordLeft) {
												hspeed += horSpeed * Time.deltaTime * direction * -1;
										}
								}
						}
						if (jumpStep == 2) {
								if (jumpTimer <= 0) {
										jumpStep = 3;
								} else {
										if (transform.position.x > bordLeft) {
												hspeed += horSpeed * Time.deltaTime * direction * -1;
										}
								}
						}			
						if (jumpStep == 3) {
								if (transform.position.y <= ground) {
										jumpStep = 4;
										jumpTimer = jumpDelay3;
										vspeed = 0;
										MoveY (ground);
										sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump4"));
										GameObject cam;
										cam = GameObject.FindWithTag ("MainCamera");
										if (transform.position.x > cam.transform.position.x - 320 &&
												transform.position.x < cam.transform.position.x + 320) {
												Instantiate (sndJiangShiGrounding).name = "SndJiangShiGrounding";
										}
								} else {
										vspeed -= verSpeed * Time.deltaTime;
										if (transform.position.x > bordLeft) {
												hspeed += horSpeed * Time.deltaTime * direction * -1;
										}
								}
						}
						if (jumpStep == 4 && jumpTimer <= 0) {
								jumpStep = 5;
								jumpTimer = jumpDelay3;
								sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump5"));
						}
						if (jumpStep == 5 && jumpTimer <= 0) {
							
									ToTired ();
								
						}
				}
		}

		/// <summary>
		/// Knockback slide: hbSpeed, set in OnTriggerStay, is cut by a deceleration that itself
		/// grows. For example, from 160 with hbSpeedDown starting at 100 and growing 500 per
		/// second, it reaches zero after about 0.62 s. Meanwhile the boss falls at an accelerating
		/// speed until it reaches ground.
		/// </summary>
		private void HitBack ()
		{
				if (state == hitBack) {
						if (hbSpeed > 0) {
								hbSpeedDown += hbSpeedDD * Time.deltaTime;
								hbSpeed -= hbSpeedDown * Time.deltaTime;
								if (transform.position.x > bordLeft) {
										hspeed += hbSpeed * Time.deltaTime * direction * -1;
								}
						} else {
								// Setting hbSpeed to exactly 0 is what lets the check below fire,
								// one frame after the speed went non-positive.
								hbSpeed = 0;
						}
						if (transform.position.y <= ground) {
								MoveY (ground);
						} else {
								hbFallSpeed += hbFallSpeedUp * Time.deltaTime;
								vspeed += hbFallSpeed * Time.deltaTime * (-1);
						}
						if (hbSpeed == 0) {

								// The exact comparison waits until the boss sits on ground, so
								// every non-damaging hit is answered with a bee volley.
								if (transform.position.y == ground) {
										ToSpitBee ();
								}

						}
				}
		}
		
		private void ToSpitBee ()
		{		
				state = spitBee;
				spitStep = 0;
				spitBeeNum = 0;
				spAnim.Play ("JiangShiBite1");
		}
	
		/// <summary>
		/// Three bees per volley: one when the windup animation ends, then one each time
		/// spitBeeTimer expires until spitBeeNum reaches 3, and on the next expiry the closing
		/// animation plays. With spitBeeDelay 1.0, that is about 3 s from the first bee to the
		/// close.
		/// </summary>
		private void SpitBee ()
		{		
				if (state == spitBee) {		
						if (spitStep == 0 && !spAnim.IsPlaying ("JiangShiBite1")) {
								spitStep = 1;
								SpitBeeObj ();
								spAnim.Play ("JiangShiSpit");
						} else if (spitStep == 1 && spitBeeTimer <= 0) {
								if (spitBeeNum < 3) {
										SpitBeeObj ();
								} else {
										spitStep = 2;
										spAnim.Play ("JiangShiBite2");
								}
						} else if (spitStep == 2 && !spAnim.IsPlaying ("JiangShiBite2")) {
								ToStand ();
						}
				}
		}

		private void SpitBeeObj ()
		{				
				spitBeeTimer = spitBeeDelay;
				spitBeeNum++;
				GameObject obj;
				obj = Instantiate (bossJiangShiBee, new Vector3 (transform.position.x + spitX * direction, transform.position.y + spitBeeY, 5), transform.rotation)as GameObject;
				obj.name = "BossJiangShiBee";
				Instantiate (sndZombieDie).name = "SndZombieDie";
		}
		
		/// <summary>
		/// The only place this boss loses HP, 40 per damaging hit; it sets up the same cooldown and
		/// knockback values as Hit.
		/// </summary>
		private void ToDamage ()
		{		
				Data.enemyHP -= 40;
				canHit = false;
				hitTimer = hitDelay;
				Instantiate (sndHitLimb).name = "SndHitLimb";	
				Instantiate (sndZombieDie).name = "SndZombieDie";
				state = damage;
				damageStep = 0;
				hbSpeedDown = hbSpeedDownValue;
				hbFallSpeed = 0;
				spAnim.Stop ();
				sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiDamage1"));
		}
	
		/// <summary>
		/// Same decaying slide as HitBack but with no vertical motion. Once the slide stops, the
		/// damage animation plays and the boss answers with a bee volley.
		/// </summary>
		private void Damage ()
		{
				if (state == damage) {
						if (damageStep == 0) {
								if (hbSpeed > 0) {
										hbSpeedDown += hbSpeedDD * Time.deltaTime;
										hbSpeed -= hbSpeedDown * Time.deltaTime;
										if (transform.position.x > bordLeft) {
												hspeed += hbSpeed * Time.deltaTime * direction * -1;
										}
								} else {
										damageStep = 1;
										hbSpeed = 0;
										spAnim.Play ("JiangShiDamage");
								}
						} else if (damageStep == 1 && !spAnim.IsPlaying ("JiangShiDamage")) {
								ToSpitBee ();						
						}
				}
		}
		
		/// <summary>
		/// Clamping is skipped during the entry hop so the boss can come in from outside; zeroing
		/// hspeed stops any further push into the wall.
		/// </summary>
		private void CorrPosition ()
		{								
				if (state != jumpIn) {
				
						if (transform.position.x < bordLeft) {
								hspeed = 0;
								MoveX (bordLeft);
						}
						if (transform.position.x > bordRight) {
								hspeed = 0;
								MoveX (bordRight);
						}
				}
		}
		
		/// <summary>
		/// canHit gates all hits, so an attack collider lingering in the trigger counts only once
		/// per hitDelay window of 0.175 s. hbSpeed must be set before Hit or ToDamage, which do not
		/// reset it.
		/// </summary>
		void OnTriggerStay (Collider other)
		{
				if (canHit) {
						if (other.gameObject.name == "UncleColKick") {
								hbSpeed = 160;
								Hit ();
								hitx = pHitx * direction;
								hity = 40;
								MyHitEff (hit);
						} else if (other.gameObject.name == "UncleColPunch") {
								hbSpeed = 160;
								Hit ();
								hitx = pHitx * direction;
								hity = 36;
								MyHitEff (hit);
						} else if (other.gameObject.name == "UncleColSquatKick") {
								hbSpeed = 90;
								Hit ();
								hitx = pHitx * direction;
								hity = 8;
								MyHitEff (hit);
						} else if (other.gameObject.name == "UncleColSquatPunch") {
								hbSpeed = 120;
								Hit ();
								hitx = pHitx * direction;
								hity = 28;
								MyHitEff (hit);
						} else if (other.gameObject.name == "UncleColJumpKick") {
								// A jump kick damages only while tired; in any other state it is
								// handled like the other attacks.
								if (state != tired) {
										hbSpeed = 200;
										Hit ();
										hitx = pHitx * direction;
										hity = 68;
										MyHitEff (hit);
								} else if (state == tired) {
										hbSpeed = 200;
										ToDamage ();
										hitx = pHitx * direction;
										hity = 68;
										MyHitEff (hit);
								}
						} else if (other.gameObject.name == "UncleColJumpPunch") {
								hbSpeed = 200;
								Hit ();
								hitx = pHitx * direction;
								hity = 82;
								MyHitEff (hit);
						}					        
				}
		}
		
		/// <summary>
		/// Non-damaging hit: starts the cooldown and puts the boss in hitBack with fresh
		/// deceleration and fall values.
		/// </summary>
		void Hit ()
		{	
				canHit = false;
				hitTimer = hitDelay;
				Instantiate (sndMasterBlock).name = "SndMasterBlock";
				state = hitBack;
				hbSpeedDown = hbSpeedDownValue;
				hbFallSpeed = 0;
				spAnim.Stop ();
				sp.SetSprite (sp.atlas, sp.atlas.GetIndexByName ("JiangShiJump1"));
		}
		
		/// <summary>
		/// Effect height is ground plus the attack's hity, not the boss's current y; x is offset by
		/// hitx, which is pHitx (2) times direction.
		/// </summary>
		void MyHitEff (GameObject pHit)
		{																
				GameObject obj;
				obj = Instantiate (pHit, 
						new Vector3 (transform.position.x + hitx, ground + hity, -5), 
						transform.rotation)as GameObject;
				obj.name = "Hit";						
		}		
		
		private void Die ()
		{		
				// && binds tighter than ||, so the boss dies at HP 0 or below on any floor other
				// than 15, and on floor 15 only once no object named BossMaster remains.
				if (Data.enemyHP <= 0 && Data.floor != 15 || Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find ("BossMaster")) {
						die = true;
						// The score popup's x offset is flipped against the facing direction
						// before Score uses it.
						scorex = scorex * direction * (-1);
						Score (scoreGet, score20000);	
						// On floor 15 the boss also counts down the camera's Floor.exBossNum,
						// marks TopTimeM clear and removes the Bgm-tagged object.
						if (Data.floor == 15) {
								GameObject.FindWithTag ("MainCamera").GetComponent<Floor> ().exBossNum--;
								GameObject.Find ("TopTimeM").GetComponent<TopTimeM> ().clear = true;
								Destroy (GameObject.FindWithTag ("Bgm"));
						}
						GameObject obj;
						obj = Instantiate (bossJiangShiDie, new Vector3 (transform.position.x, transform.position.y + 8, -5), transform.rotation)as GameObject;
						obj.name = "BossJiangShiDie";
						obj.GetComponent<ManDie> ().direction = direction;
						Instantiate (sndJiangShiDie).name = "SndJiangShiDie";
						Destroy (gameObject);
				}
		} 
		
		/// <summary>
		/// Removes the bite collider whenever the boss is not in bite step 1, including when a hit
		/// interrupts a bite.
		/// </summary>
		private void DestroyAttCol ()
		{		
				if (state != bite || biteStep != 1) {	
						if (transform.Find ("JiangShiColBite")) {
								Destroy (transform.Find ("JiangShiColBite").gameObject);
						}
				}
		} 
		
		/// <summary>
		/// Runs even without a Player. For stop and endDisappear it freezes motion; endDisappear
		/// fades alpha by 4 per second, about 0.25 s from opaque, before destroying the boss, and
		/// end makes the animation stop happen only once.
		/// </summary>
		private void StopEndAnim ()
		{		
				if (state == stop || state == endDisappear) {
						hspeed = 0;
						vspeed = 0;
						if (state == endDisappear) {
								if (sp.color.a > 0) {
										sp.color = new Color (1, 1, 1, sp.color.a - 4f * Time.deltaTime);
								} else {
										Destroy (gameObject);
								}
						}
						if (!end) {
								end = true;
								spAnim.Stop ();
						}
				}
		}
		
		/// <summary>
		/// Wakes the boss from standBy into stand.
		/// </summary>
		private void ToActive ()
		{						
				ToStand ();
		}
		
		private void ToBackward ()
		{				
				
		}
}
