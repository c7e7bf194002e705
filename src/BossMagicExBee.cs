/// <summary>
/// A flying enemy that moves toward the player, pauses and turns back at level borders, and dies
/// when it touches the player or one of the player's kick or punch colliders. Start picks random
/// values for vertical direction, speed and step count, and faces the bee toward the player. While
/// a Player-tagged object exists, Update runs Fly, which sets hspeed and vspeed, and Move. Fly's
/// timer calls State on each tick, and State lowers step toward zero to switch between forward,
/// stay and turnBack. OnTriggerStay and StopEndAnim remove the bee.
/// </summary>
public class BossMagicExBee : GameSystem {
    //gameobject
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public UnityEngine.GameObject scoreGet;
    public UnityEngine.GameObject disappearS;
    public UnityEngine.GameObject sndAppDis;

    /// <summary>
    /// This field is never assigned, so it keeps the int default 0, and the forward state is state
    /// 0.
    /// </summary>
    private int forward;
    private int turnStep;
    private float speed;
    private int flyMode;
    private float flyTimer;

    private float score500 = 500;
    private float score600 = 600;
    [System.NonSerialized]
    public float vDirection = -1;
    [System.NonSerialized]
    public float up = 1;
    [System.NonSerialized]
    public float down = -1;
	private float flyDirection = 1;

	//State
	int stay = 1;
	int turnBack = 2;


	//Var
	float startTimer = 0.4f;

	float speed1 = 90;
	float speed2 = 110; 
	float speed3 = 150;
	float verSpeed = 25;

	float ceiling = 32;
	float ground = -88;

	float flyDelay1 = 0.4f; 
	float flyDelay2 = 0.2f; 

	/// <summary>
	/// The defaults match the first border pair, so floors that Start does not list keep them.
	/// </summary>
	float bordRight = 4056;
	float bordLeft = 168;

	float bordRight1 = 4056;
	float bordLeft1 = 168;	
	
	float bordRight2 = 3814;	
	float bordLeft2 = -70;	

	private void Start(){ 
		// For example, on floor 4 the bee turns back near x -70 and 3814 instead of 168 and 4056.
		if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5 || Data.floor == 8
			|| Data.floor == 10 || Data.floor == 12){
		 	bordRight = bordRight1;
			bordLeft = bordLeft1;		
		}
		else if(Data.floor == 2 || Data.floor == 4 || Data.floor == 9
			|| Data.floor == 11){
		 	bordRight = bordRight2; 
			bordLeft = bordLeft2;		
		}

		int fly = UnityEngine.Random.Range(0,2);
		if(fly == 0)
		 vDirection = up;
		else if(fly == 1)
		 vDirection = down;

		scorex = 32;
		scorey = 24;
 		//mode
		flyMode = UnityEngine.Random.Range(0,2); //0-fly 1-stop
		//direction
		UnityEngine.GameObject Player = UnityEngine.GameObject.FindWithTag("Player");
		UnityEngine.Vector3 pos = Player.transform.position;
		// The bee heads toward the player: flyDirection sets which border ends the run, and
		// direction sets facing and sign.
		if(pos.x <= transform.position.x){
			flyDirection = left; 
			direction = left; 
		}
		else{
			flyDirection = right; 
			direction = right; 
		}
		FaceDirection();
		//speed
		int select = UnityEngine.Random.Range(0,3);
		if(select == 0)
		 speed = speed2; 
		else if(select == 1)
		 speed = speed1; 
		else if(select == 2)
		 speed = speed3; 

		state = forward;
		// Random.Range with ints excludes the maximum, so the first forward run lasts 4 to 10
		// State ticks.
		step = UnityEngine.Random.Range(4,11);
	}
 
    private void Update(){
	 	if(UnityEngine.GameObject.FindWithTag("Player")){
		 	Fly();
        	Move(); 
	 	}
 
        StopEndAnim();
		OutScreen();
    }

	private void Fly(){		
		if(flyMode == 0){
			// Mode 0 pushes vspeed for the 0.4 s set when mode 1 ends. Then vspeed is reset and
			// mode 1 pauses for 0.2 s, so a tick comes about every 0.6 s.
			if(flyTimer > 0){
				flyTimer -= UnityEngine.Time.deltaTime;
				vspeed += verSpeed * UnityEngine.Time.deltaTime * vDirection;
			}
			else{ 
		 		flyMode = 1;
				vspeed = 0;
        		flyTimer = flyDelay2;
			}
		}

		if(flyMode == 1){
			if(flyTimer > 0){
				flyTimer -= UnityEngine.Time.deltaTime;
			}
			else{ 
				// During turnBack the mode stays 1, so ticks come every 0.4 s and vspeed keeps
				// building without reset.
				if(state != turnBack) 
				flyMode = 0;

        		flyTimer = flyDelay1;

				step -= 1;//cek state tiap 0.4 sec
				State();
				if(state == turnBack){
		 			flyMode = 1;
				}
			}
		}

		if(state == forward){
			// This adds to hspeed on every frame, so the bee speeds up while moving forward
			// instead of keeping a fixed speed.
			hspeed += speed * UnityEngine.Time.deltaTime * direction;
		}
		else if(state == stay){
			if(hspeed != 0)
				hspeed = 0;
		}
		else if(state == turnBack){
			vspeed += verSpeed*1.5f * UnityEngine.Time.deltaTime * vDirection;
			// With step counting 3, 2, 1, the first half uses 0.8, 0.5 and 0.1 of the speed, which
			// slows the bee. After facing flips, the second half uses 0.1, 0.5 and 0.8, which
			// speeds it up the other way.
			if(turnStep == 0 && step == 3 || turnStep == 1 && step == 1) 
				hspeed += speed*0.8f * UnityEngine.Time.deltaTime * direction;
			else if(step == 2)
				hspeed += speed*0.5f * UnityEngine.Time.deltaTime * direction;
			else if(turnStep == 0 && step == 1 || turnStep == 1 && step == 3)
				hspeed += speed*0.1f * UnityEngine.Time.deltaTime * direction;
		}
	}


	private void State(){ 
		int select, select1; 
 
		//full up/full down
    	if (transform.position.y >= ceiling && vDirection== up)
			vDirection = down;
        if (transform.position.y <= ground && vDirection == down)
			vDirection = up;

		//border
		if(flyDirection == left && transform.position.x <= bordLeft
		|| flyDirection == right && transform.position.x >= bordRight){
			// This guard keeps step from being reset to 3 while a turn that began past the border
			// is still running.
			if(state != turnBack){
				state = turnBack;
		      	turnStep = 0;
				step = 3;//3 delay turn
				// A bee at or above y -28 dips down during the turn, and a lower bee rises.
				if(transform.position.y >= -28) vDirection = down;
				else vDirection = up;
 			}
 		}

		//turning
		if(state == turnBack){
			// The bee flips direction at mid-turn but changes flyDirection only at the end, so the
			// border check stays off until forward resumes.
			if(turnStep == 0 && step == 0){
				turnStep = 1;
				step = 3;

				//change facing
				if(direction == left)
					direction = right;
				else if(direction == right)
					direction = left;
		 		FaceDirection();
 			}
			if(turnStep == 1 && step == 0){
				state = forward;
				step = UnityEngine.Random.Range(2,8);

				//change direction
				if(flyDirection == left)
					flyDirection = right;
				else if(flyDirection == right)
					flyDirection = left;
 			}
 		}


		// Stay lasts 1 to 4 ticks and the next forward run lasts 3 to 8. Each change picks a new
		// random vertical direction.
		if(state == forward && step == 0){
			state = stay;
			step = UnityEngine.Random.Range(1,5);
			select = UnityEngine.Random.Range(0,2);
			if(select == 0)
			 vDirection = up;
			else if(select == 1)
			 vDirection = down;
 		}
		if(state == stay && step == 0){
			state = forward;
			step = UnityEngine.Random.Range(3,9);
			select1 = UnityEngine.Random.Range(0,2);
			if(select1 == 0)
			 vDirection = up;
			else if(select1 == 1)
			 vDirection = down;
 		}
	} 


	void OnTriggerStay(UnityEngine.Collider other){
		// hited stops a second hit during the same overlap. Body contact costs the player 15 HP
		// and gives no score.
		if(!hited && other.gameObject.name == "Uncle")
		{
			Data.playerHP -= 15;
			other.gameObject.SendMessage("Hit");
		  	Die();
		}
		else if(!hited && (other.gameObject.name == "UncleColKick" 
		    		|| other.gameObject.name == "UncleColSquatKick"
		        	|| other.gameObject.name == "UncleColJumpKick"))
		{ 
			ScoreDirection();
			Score(scoreGet, score500); 
			Instantiate(sndAppDis).name = "SndAppDis";
		  	Die();
		}
		else if(!hited && (other.gameObject.name == "UncleColPunch" 
		    		|| other.gameObject.name == "UncleColSquatPunch"
		        	|| other.gameObject.name == "UncleColJumpPunch"))
		{ 
			ScoreDirection();
			Score(scoreGet, score600); 
			Instantiate(sndAppDis).name = "SndAppDis";
		  	Die();
		}
	}

	void Die(){ 
      	hited = true;
      	// The effect appears 10 units above the bee at z -5.
      	Instantiate(disappearS, new UnityEngine.Vector3(transform.position.x, transform.position.y+10, -5), transform.rotation).name = "DisappearS";
        Destroy(gameObject);
	}

	void StopEndAnim(){  
		//stop & endDisappear
		if(state == stop || state == endDisappear){   
			hspeed = 0;vspeed = 0;
			if(state == endDisappear){
				//fade out
				if(sp.color.a > 0)
					sp.color = new UnityEngine.Color(1, 1, 1, sp.color.a - 4 * UnityEngine.Time.deltaTime);
				else 
					Destroy(gameObject);
			} 
			// end makes the animation stop only once.
			if(!end){
				end = true;
				spAnim.Stop();
			}
		}
	}

	void ToBackward(){
	}
 }
