/*
 * Knife-throwing enemy run by an integer state machine, advanced in a fixed order each Update
 * while a Player-tagged object exists. It walks toward the player until within distMax and throws
 * a high or low knife when its cooldown allows. After a throw it stands again or, one time in
 * four, retreats until it is distMax away. Touching the player's body also triggers a retreat.
 * Each attack collider costs one of two hit points, a hit while standing triggers an immediate
 * counter-throw, and the killing hit awards a score by attack type before a corpse replaces the
 * enemy.
 */
using UnityEngine;

public class KnifeMan : GameSystem {

	public exSprite sp;
	public exSpriteAnimation spAnim;

	public GameObject knifeManDie;
	public GameObject knife;
	public GameObject scoreGet;
	public GameObject hit;
	public GameObject sndHitLimb;

	float score500 = 500f;
	float score800 = 800f;
	float score1000 = 1000f;

	/// <summary>
	/// Two hits kill it, since each Damage call removes one point.
	/// </summary>
	int hp = 2;

	/// <summary>
	/// stand is 0, so a new instance starts by walking in.
	/// </summary>
	int stand;
	int turnBack = 1;
	int throwKnife = 2;
	int backward = 3;
	
	/// <summary>
	/// While runAway is true the enemy walks away from the player instead of toward them. distMin
	/// and distMax are the distances that start and end a retreat.
	/// </summary>
	bool runAway;
	float distMin = 160f;
	float distMax = 170f;
	float horSpeed = 160.0f;
	
	int throwMode;
	int throwStep;
	float throwDelay1 = 0.3f;
	float throwDelay2 = 0.2f;
	float throwTimer;
	
	float knifex = 8.0f;
	float knifey;
	
	bool canThrow = true;
	/// <summary>
	/// Start shortens this by 0.1 s per cycle, but ThrowEnd replaces it with a random value from 3
	/// to 4 s.
	/// </summary>
	float canThrowCD = 3.0f;
	float canThrowTimer;
	
	void Start(){
		horSpeed += 10 * Data.cycle;
		canThrowCD -= 0.1f * Data.cycle;

		pHitx = 4.0f;

		FaceDirection();
	}
	
	void Update(){
		if(GameObject.FindWithTag("Player")){
			HitDelay();
			
			// ThrowTimer counts down before ThrowKnife reads the timer. ThrowKnife runs before
			// Stand, so a throw that ends in stand is handled in the same frame.
			ThrowTimer();
			ThrowKnife();
			Stand();
			TurnBack();
			Backward();
			GoBack();
			Move();
		}

		StopEndAnim();

		OutScreen();
	}
	
	void ThrowTimer(){
		if(throwTimer > 0.0f){
			throwTimer -= Time.deltaTime;
		}
		
		if(!canThrow){
			if(canThrowTimer > 0.0f){
				canThrowTimer -= 1.0f * Time.deltaTime;
			}else{
				canThrow = true;
				canThrowTimer = 0.0f;
			}
		}
	}
	
	void ToThrow(){
		state = throwKnife;
		
		throwStep = 0;
		throwTimer = throwDelay1;
		
		hspeed = 0;
		FaceDirection();
		
		spAnim.Stop();
		
		// Int Random.Range excludes its max, so pickMode is 0 (high throw) or 1 (low throw) with
		// even odds.
		int pickMode = Random.Range(0, 2);
		if(pickMode == 0){
			throwMode = 0;
			
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManThrowUp1"));
	
		}else if(pickMode == 1){
			throwMode = 1;
			
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManThrowDown1"));
		}
	}
	
	void ThrowKnife(){
		if(state == throwKnife){
			// Holds the wind-up for throwDelay1 (0.3 s). It then spawns the knife knifex ahead and
			// knifey up (60 high, 16 low) at z -5 and hands it this facing.
			if(throwStep == 0){
				if(throwTimer <= 0.0f){
					throwStep = 1;
					throwTimer = throwDelay2;
					
					if(throwMode == 0){
						knifey = 60.0f;
						
						GameObject knifeObj = Instantiate(knife, 
						                           new Vector3(transform.position.x + knifex * direction, 
						                                       transform.position.y + knifey, 
						                                       -5.0f), 
						                           transform.rotation) as GameObject;
						
						knifeObj.name = "Knife";
						
						knifeObj.GetComponent<Knife>().direction = direction;
						
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManThrowUp2"));

					}else if(throwMode == 1){
						knifey = 16.0f;
						
						GameObject knifeObj = Instantiate(knife, 
						                           new Vector3(transform.position.x + knifex * direction, 
						                                       transform.position.y + knifey, 
						                                       -5.0f), 
						                           transform.rotation) as GameObject;
						
						knifeObj.name = "Knife";
						
						knifeObj.GetComponent<Knife>().direction = direction;
						
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManThrowDown2"));
					}
				}
			}
			
			// After throwDelay2 (0.2 s), a pick of 0 from 0..3, one chance in four, starts a
			// retreat in turnBack; the other picks return to stand.
			if(throwStep == 1){
				if(throwTimer <= 0.0f){
					throwStep = 0;
					throwTimer = 0.0f;
					
					int pick = Random.Range(0, 4);
					
					if(pick == 0){
						state = turnBack;
            runAway = true;

						ThrowEnd();
					}else{
						state = stand;
						
						runAway = false;

						ThrowEnd();
					}

				}
			}
		}
	}

	void ThrowEnd(){
		canThrow = false;
		canThrowCD = Random.Range(3.0f, 4.0f);
		canThrowTimer = canThrowCD;
		
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManWalk1"));
	}
	
	void Stand(){
		if(state == stand){
		
			GameObject player = GameObject.FindWithTag("Player");
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0.0f), new Vector2(player.transform.position.x, 0.0f));
			
			// Approaches while farther than distMax (170). Once within that distance it holds
			// still and throws whenever the cooldown is over.
			if(!runAway){
        if(dist > distMax){
          hspeed += horSpeed * Time.deltaTime * direction;
					
					if(!spAnim.IsPlaying("KnifeManWalk")){
            spAnim.Play("KnifeManWalk");     
					}
				
        }else{
          int playerState = player.GetComponent<Uncle>().state;
          int playerWalk = player.GetComponent<Uncle>().walk;
          float uncleDire = player.GetComponent<Uncle>().direction;
          bool jumpForward = player.GetComponent<Uncle>().jumpForward;

          // Freezes on an idle frame if the player's direction is opposite to this one, or if it
          // is the same but the player is neither walking nor jumping forward.
          if(uncleDire == direction * -1.0f ||
              (uncleDire == direction && playerState != playerWalk && !jumpForward)){

            spAnim.Stop();

            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManWalk1"));
          }

          if(canThrow){
						ToThrow();
					}
        }
			}else{
        // Walks against direction until at least distMax away. The sprite is mirrored by setting
        // localScale.x to -direction only when the walk animation starts, and FaceDirection
        // restores it at the end.
        if(dist < distMax){
          hspeed += horSpeed * Time.deltaTime * direction * -1.0f;
					
					if(!spAnim.IsPlaying("KnifeManWalk")){
            spAnim.Play("KnifeManWalk");

            transform.localScale = new Vector3(direction * -1, transform.localScale.y, transform.localScale.z);
					}
				
        }else{
						runAway = false;

						FaceDirection();
        }
			}
		}
	}
  
  void TurnBack(){
    if(state == turnBack){
      GameObject player = GameObject.FindWithTag("Player");
      float dist = Vector2.Distance(new Vector2(transform.position.x, 0.0f), new Vector2(player.transform.position.x, 0.0f));

      if(!runAway){
        if(dist > distMax){
          hspeed += horSpeed * Time.deltaTime * direction;
					
					if(!spAnim.IsPlaying("KnifeManWalk")){
            spAnim.Play("KnifeManWalk");     
					}
				
        }else{
          int playerState = player.GetComponent<Uncle>().state;
          int playerWalk = player.GetComponent<Uncle>().walk;
          float uncleDire = player.GetComponent<Uncle>().direction;
          bool jumpForward = player.GetComponent<Uncle>().jumpForward;

          if(uncleDire == direction * -1.0f ||
              (uncleDire == direction && playerState != playerWalk && !jumpForward)){

            spAnim.Stop();

            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManWalk1"));
          }

          if(canThrow){
						ToThrow();
					}
        }

				// Unlike Stand, turnBack starts a new retreat whenever the player comes inside
				// distMin (160), so a retreat starts below 160 and ends at 170.
				if(dist < distMin){
          runAway = true;
        }
      
			}else{
        if(dist < distMax){
          hspeed += horSpeed * Time.deltaTime * direction * -1.0f;
					
					if(!spAnim.IsPlaying("KnifeManWalk")){
            spAnim.Play("KnifeManWalk");

            transform.localScale = new Vector3(direction * -1, transform.localScale.y, transform.localScale.z);          
					}
				
        }else{
				
					runAway = false;
          FaceDirection();
        }
      }
		}
	}

  void ToBackward(){
    // Only on cycle 0, and then with even odds, it reverses direction and walks that way in the
    // backward state.
    if(Data.cycle == 0){
      int random = Random.Range(0, 2);
      if(random == 0){
        state = backward;

        hspeed = 0;
        
        if(direction == right){
          direction = left;
        }else if(direction == left){
          direction = right;
        }
        FaceDirection();
				
				spAnim.Play("KnifeManWalk");
      }
    }
  }
	
	void Backward(){
		if(state == backward){
			hspeed += horSpeed * Time.deltaTime * direction;
		}
	}

  void GoBack(){
    // On floor 5, while an object named BossMaster exists, an enemy walking left that reaches x
    // 1112 turns right and walks in backward. Once direction is right, this does not fire again.
    if(Data.floor == 5){
      if(GameObject.Find("BossMaster")){
        if(direction == left){
          if(transform.position.x <= 1112.0f){
            state = backward;

            hspeed = 0;

            direction = right;
            FaceDirection();
            
            spAnim.Play("KnifeManWalk");
          }
        }
      }
    }
  }
	
	void OnTriggerStay(Collider other){
    // Touching the player's body starts a retreat, blocks throwing and adds 1 to 2 s to the
    // cooldown timer.
    if(!runAway && other.gameObject.name == "Uncle"){
      runAway = true;

      canThrow = false;
      canThrowTimer += Random.Range(1.0f, 2.0f);
    }

		// Each attack name sets the effect height and, on the killing hit, the score: 500 for a
		// kick or squat kick, 800 for a punch or squat punch, 1000 for a jump kick.
		if(canHit){
			if(other.gameObject.name == "UncleColKick"){
				hity = 40.0f;
				Damage();
        if(hp <= 0){
          scorex = scorex * direction * -1;
          Score(scoreGet, score500);
          Die();
        }
			}else if(other.gameObject.name == "UncleColPunch"){
				hity = 36.0f;
				Damage();
        if(hp <= 0){
          scorex = scorex * direction * -1;
          Score(scoreGet, score800);
          Die();
        }
			}else if(other.gameObject.name == "UncleColSquatKick"){
				hity = 8.0f;
				Damage();
        if(hp <= 0){
          scorex = scorex * direction * -1;
          Score(scoreGet, score500);
          Die();
        }
			}else if(other.gameObject.name == "UncleColSquatPunch"){
				hity = 28.0f;
				Damage();
        if(hp <= 0){
          scorex = scorex * direction * -1;
          Score(scoreGet, score800);
          Die();
        }
			}else if(other.gameObject.name == "UncleColJumpKick"){
				hity = 52.0f;
				Damage();
        if(hp <= 0){
          scorex = scorex * direction * -1;
          Score(scoreGet, score1000);
          Die();
        }
			}
		}
	}
	
	void Damage(){
		Hit();
		hitx = pHitx * direction;
		HitEff(hit);
    Counter();
	}

	void Hit(){
		hp--;
		
		canHit = false;
		hitTimer = hitDelay;

		Instantiate(sndHitLimb).name = "SndHitLimb";
	}

	/// <summary>
	/// A hit while standing clears the cooldown and throws at once. In other states it only shows
	/// the hurt frame.
	/// </summary>
	void Counter(){
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("KnifeManWalk2"));

    if(state == stand){
      canThrow = true;
      canThrowTimer = 0.0f;

      ToThrow();
    }
	}

  void Die(){
		// The corpse spawns 8 units up at z -10 and takes this direction before this object is
		// destroyed.
		GameObject knifeManDieObj = Instantiate(knifeManDie, 
		                                     new Vector3(transform.position.x, 
		                                                 transform.position.y + 8.0f, -10.0f), 
		                                     transform.rotation) as GameObject;
		
		knifeManDieObj.name = "KnifeManDie";		
		
		knifeManDieObj.GetComponent<ManDie>().direction = direction;

		Destroy(gameObject);
	}

	void StopEndAnim(){
		if(state == stop || state == endDisappear){
			hspeed = 0;
			vspeed = 0;
			
			if(state == endDisappear){
				if(sp.color.a > 0.0f){
					sp.color = new Color(1,1,1, sp.color.a - 4.0f * Time.deltaTime);
				}else{
					Destroy(gameObject);
				}
			}

      if(!end){
        end = true;
				spAnim.Stop();
      }
		}
	}
	
	void OutScreen(){
		GameObject cam = GameObject.FindWithTag("MainCamera");
		
		// Removed once it is more than 480 units from the camera's x in either direction.
		if(transform.position.x < cam.transform.position.x - 480.0f || 
			 transform.position.x > cam.transform.position.x + 480.0f){

			Destroy(gameObject);
		}
	}
}
