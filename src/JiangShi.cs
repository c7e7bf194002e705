/*
 * Drives a hopping enemy through an integer state machine. Update runs every per-state method in a
 * fixed order each frame, and each one acts only when the shared state field matches its own
 * value, so a switch made early in a frame is handled by a later method in that same frame. The
 * enemy waits, hops toward the player in fixed arcs between ground and ceiling heights, bites when
 * in reach, hops backward after a landed bite, and is pushed back when struck by one of the
 * player's attack colliders. Its bite is a child collider that JiangShiColBite reports back
 * through the bited flag.
 */
using UnityEngine;

public class JiangShi : GameSystem {

	public exSprite sp;
	public exSpriteAnimation spAnim;

	public GameObject colBite;
	public GameObject hit;
	public GameObject sndJiangShiGrounding;
	public GameObject sndZombieDie;
	public GameObject sndMasterBlock;

	/// <summary>
	/// State values compared against the inherited state field. standBy is 0, the default, so a new
	/// instance starts in it. JiangShiColMove reads jump from here.
	/// </summary>
	[System.NonSerialized] public int standBy;
	[System.NonSerialized] public int stand = 1;
	[System.NonSerialized] public int jump = 2;
	[System.NonSerialized] public int bite = 3;
	[System.NonSerialized] public int backward = 4;
	[System.NonSerialized] public int hitBack = 5;
	
	float standByTimer;
	float standByDelay = 0.0f;
	float standDelay = 1.0f;
	float standTimer;
	
	/// <summary>
	/// Phase of the current hop, 0 to 5. It is public so JiangShiColMove can tell when the enemy is
	/// airborne, which is steps 1 to 3.
	/// </summary>
	[System.NonSerialized] public int jumpStep;
	float jumpDelay1 = 0.2f;
	float jumpDelay2 = 0.175f;
	float jumpDelay3 = 0.1f;
	float jumpTimer;

	/// <summary>
	/// Set by JiangShiColBite when the bite collider touches the player. Bite reads and clears it
	/// to choose between a backward hop and standing.
	/// </summary>
	[System.NonSerialized] public bool bited = false;
	/// <summary>
	/// Horizontal offset of the bite collider from the centre, multiplied by direction.
	/// </summary>
	float colBitex = 14.0f;

	int biteStep;
	int backwardStep;
	float backwardDelay1 = 0.2f;
	float backwardDelay2 = 0.175f;
	float backwardDelay3 = 0.1f;
	float backwardTimer;
	
	bool canHit = true;
	float hitDelay = 0.175f;
	float hitTimer;

	float horSpeed = 160.0f;
	float verSpeed = 200.0f;
	/// <summary>
	/// A forward hop rises from ground -80 to ceiling -44, which is 36 units. A backward hop tops
	/// out lower, at bwCeiling -60, which is 20 units.
	/// </summary>
	float ceiling = -44.0f;
	float ground = -80.0f;

	float bwCeiling = -60.0f;

	/// <summary>
	/// hbSpeed is set per attack type and shrinks by hbSpeedDown, which itself grows by hbSpeedDD
	/// each second, so the slide slows ever faster. hbFallSpeed likewise grows by hbFallSpeedUp
	/// while the enemy is off the ground.
	/// </summary>
	float hbSpeed;
	float hbSpeedDown;
	float hbSpeedDownValue = 100.0f;
	float hbSpeedDD = 500.0f;
	float hbFallSpeed;
	float hbFallSpeedUp = 500.0f;

	void Start(){
		// Later cycles make it quicker: at Data.cycle 2 the stand pause is 0.9 s and the
		// horizontal acceleration is 170.
		standDelay -= 0.05f * Data.cycle;
		horSpeed += 5.0f * Data.cycle;

		pHitx = 2.0f;

		standByTimer = standByDelay;

		// Both landing pauses become half of the crouch delay, 0.1 s, whatever their field
		// initialisers say.
		jumpDelay3 = jumpDelay1 * 0.5f;
		backwardDelay3 = backwardDelay1 * 0.5f;
		
		FaceDirection();
	}

	void Update(){
		// Behaviour halts while no Player-tagged object exists, but StopEndAnim still runs so a
		// fade-out can finish.
		if(GameObject.FindWithTag("Player")){

			MyTimer();
			StandBy();
			Stand();
			Jump();
			Bite();
			Backward();
			HitBack();
			
			// Called after every state method has adjusted hspeed and vspeed for this frame.
			Move();

			// Runs after the state methods, so the bite collider is removed in the same frame the
			// bite ends or is interrupted.
			DestroyAttCol();
		}

		StopEndAnim();
	}

	void MyTimer(){
		if(standByTimer > 0.0f){
			standByTimer -= Time.deltaTime;
		}

		if(standTimer > 0.0f){
			standTimer -= Time.deltaTime;
		}

		if(jumpTimer > 0.0f){
			jumpTimer -= Time.deltaTime;
		}
		
		if(backwardTimer > 0.0f){
			backwardTimer -= Time.deltaTime;
		}
		
		// canHit returns once hitTimer has counted down hitDelay, giving a 0.175 s window in which
		// further attack contacts are ignored.
		if(!canHit){
			if(hitTimer > 0.0f){
				hitTimer -= 1.0f * Time.deltaTime;
			}else{
				canHit = true;
				hitTimer = 0.0f;
			}
		}
	}

	void StandBy(){
		if(state == standBy){
			if(standByTimer <= 0.0f){
				state = jump;
				
				jumpStep = 0;
				jumpTimer = jumpDelay1;

				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump2"));
			}
		}
	}
	
	void Stand(){
		if(state == stand){
			GameObject player = GameObject.FindWithTag("Player");
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0.0f), new Vector2(player.transform.position.x, 0.0f));

			// Distance is horizontal only. A bite in reach wins over a jump when the stand timer
			// is also spent.
			if(dist <= 26.0f){
				state = bite;
				
				biteStep = 0;
				
				spAnim.Play("JiangShiBite1");
			}
			else if(standTimer <= 0.0f){
				state = jump;
				
				jumpStep = 0;
				jumpTimer = jumpDelay1;

				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump2"));
			}
		}
	}
	
	void Jump(){
		if(state == jump){
			// The step blocks are separate ifs, not else-ifs, so a step that advances falls into
			// the next block in the same frame. Step 0 is the crouch, held for jumpDelay1 (0.2 s).
			if(jumpStep == 0){
				if(jumpTimer <= 0.0f){
					jumpStep = 1;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));
				}
			}
			
			if(jumpStep == 1){
				// Adds verSpeed per second to vspeed until y reaches the ceiling. It then snaps to
				// the ceiling and holds for jumpDelay2 while still drifting forward.
				if(transform.position.y >= ceiling){
					jumpStep = 2;
					jumpTimer = jumpDelay2;
					vspeed = 0.0f;
					
					MoveY(ceiling);
				}else{
					vspeed += verSpeed * Time.deltaTime;
					hspeed += horSpeed * Time.deltaTime * direction;
				}
			}
			
			if(jumpStep == 2){
				if(jumpTimer <= 0.0f){
					jumpStep = 3;
				}else{
					hspeed += horSpeed * Time.deltaTime * direction;
				}
			}
			
			if(jumpStep == 3){
				// Falls with the mirrored acceleration until it reaches ground, then snaps there.
				// The landing sound plays only when the enemy is within 320 units of the camera's
				// x.
				if(transform.position.y <= ground){
					jumpStep = 4;
					jumpTimer = jumpDelay3;
					vspeed = 0.0f;
					
					MoveY(ground);
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump4"));
					
					GameObject cam = GameObject.FindWithTag("MainCamera");
					if(transform.position.x > cam.transform.position.x - 320.0f &&
					   transform.position.x < cam.transform.position.x + 320.0f){
						
						Instantiate(sndJiangShiGrounding).name = "SndJiangShiGrounding";
					}
				}else{
					vspeed -= verSpeed * Time.deltaTime;
					hspeed += horSpeed * Time.deltaTime * direction;
				}
			}
			
			// Steps 4 and 5 each show a landing frame for jumpDelay3, then the enemy stands for
			// standDelay.
			if(jumpStep == 4){
				if(jumpTimer <= 0.0f){
					jumpStep = 5;
					jumpTimer = jumpDelay3;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump5"));
				}
			}
			
			if(jumpStep == 5){
				if(jumpTimer <= 0.0f){
					state = stand;
					standTimer = standDelay;

					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));
				}
			}
		}
	}

	void Bite(){
		if(state == bite){
			// Step 0 waits for the wind-up animation to end. It then spawns the bite collider
			// colBitex ahead in the facing direction and parents it here, so DestroyAttCol can
			// find it by name.
			if(biteStep == 0 && !spAnim.IsPlaying("JiangShiBite1")){
				biteStep = 1;

				GameObject colBiteObj = Instantiate(colBite, 
				                                  new Vector3(transform.position.x + colBitex * direction, 
				            														transform.position.y, 
				            														transform.position.z), 
				                                  transform.rotation) as GameObject;

				colBiteObj.name = "JiangShiColBite";

				colBiteObj.transform.parent = gameObject.transform;

				spAnim.Play("JiangShiBite2");

				Instantiate(sndZombieDie).name = "SndZombieDie";
			
			}else if(biteStep == 1 && !spAnim.IsPlaying("JiangShiBite2")){
				// After the bite animation ends, a bite that reached the player sends the enemy
				// hopping backward; otherwise it stands again. bited is cleared so the next bite
				// starts fresh.
				if(bited){
					bited = false;

					state = backward;
					
					backwardStep = 0;
					backwardTimer = backwardDelay1;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump2"));

				}else if(!bited){
					state = stand;
					standTimer = standDelay;
		
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));	 
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same six-step hop as Jump, with horizontal motion reversed by the -1 factor and a
	/// lower top at bwCeiling.
	/// </summary>
	void Backward(){
		if(state == backward){
			if(backwardStep == 0){
				if(backwardTimer <= 0.0f){
					backwardStep = 1;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));
				}
			}
			
			if(backwardStep == 1){
				if(transform.position.y >= bwCeiling){
					backwardStep = 2;
					backwardTimer = backwardDelay2;
					vspeed = 0.0f;
					
					MoveY(bwCeiling);
				}else{
					vspeed += verSpeed * Time.deltaTime;
					hspeed += horSpeed * Time.deltaTime * direction * -1.0f;
				}
			}
			
			if(backwardStep == 2){
				if(backwardTimer <= 0.0f){
					backwardStep = 3;
				}else{
					hspeed += horSpeed * Time.deltaTime * direction * -1.0f;
				}
			}
			
			if(backwardStep == 3){
				if(transform.position.y <= ground){
					backwardStep = 4;
					backwardTimer = backwardDelay3;
					vspeed = 0.0f;
					
					MoveY(ground);
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump4"));
					
					GameObject cam = GameObject.FindWithTag("MainCamera");
					if(transform.position.x > cam.transform.position.x - 320.0f &&
					   transform.position.x < cam.transform.position.x + 320.0f){
						
						Instantiate(sndJiangShiGrounding).name = "SndJiangShiGrounding";
					}
				}else{
					vspeed -= verSpeed * Time.deltaTime;
					hspeed += horSpeed * Time.deltaTime * direction * -1.0f;
				}
			}
			
			if(backwardStep == 4){
				if(backwardTimer <= 0.0f){
					backwardStep = 5;
					backwardTimer = backwardDelay3;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump5"));
				}
			}
			
			if(backwardStep == 5){
				if(backwardTimer <= 0.0f){
					state = stand;
					standTimer = standDelay;
					
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));
				}
			}
		}
	}

	void HitBack(){
		if(state == hitBack){
			// Example with a kick (hbSpeed 160) and a 0.02 s frame: hbSpeedDown becomes 100 + 10 =
			// 110 and hbSpeed becomes 160 - 2.2 = 157.8. The push is applied opposite to
			// direction.
			if(hbSpeed > 0.0f){
				hbSpeedDown += hbSpeedDD * Time.deltaTime;
				hbSpeed -= hbSpeedDown * Time.deltaTime;
				
				hspeed += hbSpeed * Time.deltaTime * direction * -1.0f;
			}else{
				hbSpeed = 0.0f;
			}
			
			if(transform.position.y <= ground){
				MoveY(ground);
			}else{
				hbFallSpeed += hbFallSpeedUp * Time.deltaTime;
				vspeed += hbFallSpeed * Time.deltaTime * -1.0f;
			}
			
			// Returns to stand only when the slide has reached zero and y equals ground exactly.
			if(hbSpeed == 0.0f){
				if(transform.position.y == ground){
					state = stand;
					
					standTimer = standDelay;
				}
			
			}
		}
	}

	void OnTriggerStay(Collider other){
		// Contacts are ignored during the post-hit window and in the stop and end states. Each
		// attack collider name picks a knockback speed and a hit-effect height, hity, above
		// ground.
		if(canHit && state != stop && state != endDisappear){
			if(other.gameObject.name == "UncleColKick"){
				hbSpeed = 160.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 40.0f;
				MyHitEff(hit);
				
			}else if(other.gameObject.name == "UncleColPunch"){
				hbSpeed = 160.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 36.0f;
				MyHitEff(hit);
				
			}else if(other.gameObject.name == "UncleColSquatKick"){
				hbSpeed = 90.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 8.0f;
				MyHitEff(hit);
				
			}else if(other.gameObject.name == "UncleColSquatPunch"){
				hbSpeed = 120.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 28.0f;
				MyHitEff(hit);
				
			}else if(other.gameObject.name == "UncleColJumpKick"){
				hbSpeed = 200.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 68.0f;
				MyHitEff(hit);
				
			}else if(other.gameObject.name == "UncleColJumpPunch"){
				hbSpeed = 200.0f;
				Hit();
				hitx = pHitx * direction;
				hity = 82.0f;
				MyHitEff(hit);
			}
		}
	}

	/// <summary>
	/// Starts the hit window, enters hitBack and resets the deceleration and fall speed. A new hit
	/// in mid-slide therefore restarts the curve from hbSpeedDownValue. hbSpeed itself is set by
	/// the caller.
	/// </summary>
	void Hit(){
		canHit = false;
		hitTimer = hitDelay;

		Instantiate(sndMasterBlock).name = "SndMasterBlock";

		state = hitBack;
		
		hbSpeedDown = hbSpeedDownValue;
		hbFallSpeed = 0.0f;
		
		spAnim.Stop();
		
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"));
	}

	void MyHitEff(GameObject pHit){
		// The effect is placed hitx from the centre and hity above ground rather than above the
		// current y, at z -5.
		GameObject hitObj = Instantiate(pHit, 
		                             new Vector3(transform.position.x + hitx, 
		                                         ground + hity, 
		                                         -5.0f), 
		                             transform.rotation) as GameObject;

		hitObj.name = "Hit";
	}
	
	void DestroyAttCol(){
		// Any frame outside bite step 1 removes the child bite collider, including a frame where a
		// hit has interrupted the bite.
		if(state != bite || biteStep != 1){
			if(transform.Find("JiangShiColBite")){
				Destroy(transform.Find("JiangShiColBite").gameObject);
			}
		}
	}

	void StopEndAnim(){
		if(state == stop || state == endDisappear){
			hspeed = 0;
			vspeed = 0;
			
			if(state == endDisappear){
				// Alpha falls by 4 per second, so a fully opaque sprite fades in about 0.25 s
				// before the object is destroyed.
				if(sp.color.a > 0.0f){
					sp.color = new Color(1,1,1, sp.color.a - 4.0f * Time.deltaTime);
				}else{
					Destroy(gameObject);
				}
			}
			
			// The end flag makes the animation stop run only once.
			if(!end){
				end = true;
				spAnim.Stop();
			}
		}
	}

	void ToBackward(){

	}

}
