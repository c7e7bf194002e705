/*
 * Runs a boss as a state machine stepped from Update. It waits in standBy until the player crosses
 * a point set per floor. After that it alternates between coldDown, where it backs off or closes
 * to throwing range, and throwMagicBall, a timed four-step throw. Certain blows send it into
 * transport, an animated vanish that reappears it further back. When the shared enemy HP reaches
 * zero it notifies objects on floors 12 and 15 and destroys itself.
 */
using UnityEngine;

public class BossMagic : GameSystem {

	// Declaration
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject magicBall1;
	public GameObject bossMagicClone;
	public GameObject bossMagicHead;
	public GameObject bossMagicDie;
	public GameObject scoreGet;
	public GameObject hit;
	bool die;
	public GameObject sndAppDis;
	public GameObject sndHitLimb;
	public GameObject sndManDie;

	/// <summary>
	/// These are state codes; standBy is never assigned, so it stays 0.
	/// </summary>
	[System.NonSerialized]
	public int coldDown = 1;
	[System.NonSerialized]
	public int throwMagicBall = 2;
	[System.NonSerialized]
	public int transport = 3;
	[System.NonSerialized]
	public int standBy;

	private float score5000 = 5000;
	/// <summary>
	/// Used both as the range the boss closes to before throwing and as the offset at which a clone
	/// appears beyond the player.
	/// </summary>
	private float throwDistance = 160;
	private int throwStep;
	private int throwMode;
	private float throwDelay1 = 0.2f;
	private float throwDelay2 = 0.3f;
	private float throwTimer;
	private float throwDelay3 = 0.1f;
	private int cdMode = 1;
	/// <summary>
	/// cdMode is drawn from 0 to backRate - 1, so a back-off cool-down comes 1 time in backRate.
	/// Start lowers backRate to 3 for cycles 4 to 6 and to 2 from cycle 7.
	/// </summary>
	private int backRate = 4;
	private float moveSpeed = 80;

	private float magicBallx = 12;
	private float magicBally;
	private float cdTimer;

	private bool canHit = true;
	private float hitDelay = 0.175f;
	private float hitTimer;

	private float hitComboDelay = 0.3f;
	private float hitComboTimer;
	private bool hitCombo;
	private float hitBack = -16;

	private int transportStep;
	private float transportTimer;
	private float transportDelay = 1f;

	private float distanceBordBack;

	private float activePoint = 792;
	private float activePoint1 = 792;  // 地图一第一个洞口到left   hole1-hole2
	private float activePoint2 = 3192;  // 地图二第一个洞口到left
	private float activePoint3 = -1000;
	private float bordRight = 1112;   // 第61、71、81层的右边界
	private float bordLeft = 54;
	private float bordRight1 = 1112;   // 第二层的右边界
	private float bordLeft1 = 54;
	private float bordRight2 = 3930;   // 第二层的边界
	private float bordLeft2 = 2872;
	private float bordRight3 = 1112;   // 第二层的边界
	private float bordLeft3 = 374;
	private float bordRight5 = 2392;   // 第二层的边界
	private float bordLeft5 = 1112;

	// Use this for initialization
	void Start () {
		if(Data.cycle >= 4 && Data.cycle <= 6){
			backRate = 3;
		}
		else if(Data.cycle >= 7){
			backRate = 2;
		}

		pHitx = 12;

		// Each floor group sets the facing, the player x that wakes the boss, and the x range the
		// boss is clamped to. Floors not listed keep the field defaults and the direction already
		// set.
		if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5 || Data.floor == 8 || Data.floor == 10){
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight1;
			bordLeft = bordLeft1;
		}
		else if(Data.floor == 2 || Data.floor == 4 || Data.floor == 9 || Data.floor == 11){
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight2;
			bordLeft = bordLeft2;
		}
		else if(Data.floor == 12){
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight3;
			bordLeft = bordLeft3;
		}
		else if(Data.floor == 15){
			direction = right;
			// Facing right, StandBy wakes only once the player is at or left of x = -1000, while
			// ToActive can start the fight directly.
			activePoint = activePoint3;
			bordRight = bordRight5;
			bordLeft = bordLeft5;
		}
		
		FaceDirection();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.FindWithTag("Player")){
			MagicDelay();
			
			StandBy();
			ColdDown();
			ThrowMagicBall();
			Transport();
			
			Move();
			CorrPosition();
			
			Die();
		}
		
		StopEndAnim();
	}

	void MagicDelay(){
		if(cdTimer > 0){
			cdTimer -= Time.deltaTime;
		}

		if(throwTimer > 0){
			throwTimer -= Time.deltaTime;
		}

		if(transportTimer > 0){
			transportTimer -= Time.deltaTime;
		}

		// Hit sets hitTimer to 0.175 s, and until it runs out every contact in OnTriggerStay is
		// ignored.
		if(!canHit){
			if(hitTimer > 0){
				hitTimer -= 1 * Time.deltaTime;
			}
			else {
				canHit = true;
				hitTimer = 0;
			}
		}

		if(hitCombo){
			if(hitComboTimer > 0){
				hitComboTimer -= Time.deltaTime;
			}
			else {
				hitCombo = false;
				hitComboTimer = 0;
			}
		}
	}
	
	void StandBy(){
		if(state == standBy){
			GameObject uncle = GameObject.FindWithTag("Player");
			
			// Facing right, the boss wakes when the player x is at or below activePoint; facing
			// left, when it is at or above it.
			if((direction == right && uncle.transform.position.x <= activePoint) || 
			   (direction == left && uncle.transform.position.x >= activePoint)){
				state = coldDown;

				// If this broadcast reaches the boss, the empty ToBackward below receives it. With
				// default options, SendMessage logs an error on an object that has no such method.
				GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
				foreach (GameObject enemy in enemies){
					enemy.SendMessage("ToBackward");
				}
			}
		}
	}

	void ToBackward(){
	}

	void ColdDown(){
		if(state == coldDown){
			// Back-off phase: with cdMode 0 the boss walks away from its facing while the timer
			// runs, and it stops at the rear border.
			if(cdMode == 0 && cdTimer > 0){
				if((direction == right && this.transform.position.x > bordLeft) || 
				   (direction == left && this.transform.position.x < bordRight)){
					hspeed += moveSpeed * Time.deltaTime * direction * -1;
					
					if(!spAnim.IsPlaying("BossMagicWalk")){
						spAnim.Play("BossMagicWalk");
					}
				}
				else {
					if(hspeed != 0){
						hspeed = 0;
					}
					if(spAnim.IsPlaying("BossMagicWalk")){
						spAnim.Stop();
					}
				}
			}
			
			// Approach phase, measured on x only. Inside the front border the boss walks toward
			// the player until within 160, then waits out cdTimer. At the border it throws only if
			// the player is already within 160.
			if(cdMode != 0 || (cdMode == 0 && cdTimer <= 0)){
				GameObject uncle = GameObject.Find("Uncle");
				float distance = Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(uncle.transform.position.x, 0));
				
				if(direction == right && this.transform.position.x < bordRight || 
				   direction == left && this.transform.position.x > bordLeft){
					if(distance > throwDistance){
						hspeed += moveSpeed * Time.deltaTime * direction;
						if(!spAnim.IsPlaying("BossMagicWalk")){
							spAnim.Play("BossMagicWalk");
						}
					}
					else {
						if(hspeed != 0){
							hspeed = 0;
						}
						if(spAnim.IsPlaying("BossMagicWalk")){
							spAnim.Stop();
						}
						
						if(cdTimer <= 0){
							state = throwMagicBall;
						}
					}
				}
				else {  // 停
					hspeed = 0;
					spAnim.Stop();
					
					if(distance <= throwDistance && cdTimer <= 0){
						state = throwMagicBall;
					}
				}
			}
		}
	}
	
	void ThrowMagicBall(){
		// All four steps run each frame, but throwStep and throwTimer gate each one. A throw
		// therefore takes 0.2 s of wind-up, 0.3 s in the throw pose and 0.1 s of recovery.
		if(state == throwMagicBall){
			Throw1();
			Throw2();
			Throw3();
			Throw4();
		}
	}
	
	void Throw1(){
		if(throwStep == 0){
			throwStep = 1;
			throwTimer = throwDelay1;
			spAnim.Stop();
			
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"));
		}
	}
	
	void Throw2(){   // throwMode:0123,45,6
		if(throwStep == 1 && throwTimer <= 0){
			throwStep = 2;
			throwTimer = throwDelay2;
			
			// The clone, mode 6, is possible only when no object named BossMagicClone exists and
			// the floor is not 12. With 7 modes the odds are 4/7 high ball, 2/7 low ball and 1/7
			// clone.
			if(!GameObject.Find("BossMagicClone") && Data.floor != 12){
				throwMode = Random.Range(0, 7);
			}
			else {
				throwMode = Random.Range(0, 6);
			}
			
			if(throwMode >= 0 && throwMode <= 3){
				magicBally = 56;
				
				GameObject bossMagicBallClone = Instantiate(magicBall1, new Vector3(
					this.transform.position.x + magicBallx * direction, 
					this.transform.position.y + magicBally, -1), 
					this.transform.rotation) as GameObject;
				bossMagicBallClone.name = "MagicBall";
				bossMagicBallClone.GetComponent<MagicBall1>().direction = direction;
				bossMagicBallClone.GetComponent<MagicBall1>().pathMode = 0;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackUp"));
			}
			else if(throwMode >= 4 && throwMode <= 5){
				magicBally = 40;
				
				GameObject bossMagicBallClone = Instantiate(magicBall1, new Vector3(
					this.transform.position.x + magicBallx * direction, 
					this.transform.position.y + magicBally, -1), 
					this.transform.rotation) as GameObject;
				bossMagicBallClone.name = "MagicBall";
				bossMagicBallClone.GetComponent<MagicBall1>().direction = direction;
				bossMagicBallClone.GetComponent<MagicBall1>().pathMode = 1;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackDown"));
			}
			else if(throwMode == 6){
				GameObject player = GameObject.FindWithTag("Player");
				
				// The clone appears 160 beyond the player in the boss's facing direction, at y =
				// -80, and is given the opposite direction.
				GameObject bossMagicCloneClone = Instantiate(bossMagicClone, 
				                                             new Vector3(player.transform.position.x + throwDistance * direction, -80, 0), 
				                                             this.transform.rotation)as GameObject;
				bossMagicCloneClone.name = "BossMagicClone";
				bossMagicCloneClone.GetComponent<BossMagicClone>().direction = direction * -1;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackUp"));
			}
		}
	}
	
	void Throw3(){
		if(throwStep == 2 && throwTimer <= 0){
			throwStep = 3;
			throwTimer = throwDelay3;
			
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"));
		}
	}
	
	void Throw4(){
		if(throwStep == 3 && throwTimer <= 0){
			state = coldDown;
			throwStep = 0;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicWalk1"));
			
			// With room behind, a new cdMode is drawn with a 1-3 s timer for a back-off or 0.5-3 s
			// otherwise. At the rear border cdMode keeps its previous value and only a 0.25-1.5 s
			// timer is drawn.
			if((direction == right && base.transform.position.x > bordLeft) || 
			   (direction == left && base.transform.position.x < bordRight)){
				cdMode = Random.Range(0, backRate);
				if(cdMode == 0){
					cdTimer = Random.Range(1f, 3f);
				}
				else {
					cdTimer = Random.Range(0.5f, 3f);
				}
			}
			else {
				cdTimer = Random.Range(0.25f, 1.5f);
			}
		}
	}

	void Transport(){
		if(state == transport){
			// Each step waits on a timer or on an animation stopping: the body with a separate
			// head for 1 s, then the body disappears, then DisappearL, then a jump back with
			// AppearL, then BossMagicAppear.
			if(transportStep == 0){
				transportStep = 1;
				transportTimer = transportDelay;
				spAnim.Stop();
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicBody"));

				GameObject bossMagicHeadClone = Instantiate(bossMagicHead, new Vector3(
					this.transform.position.x, 
					this.transform.position.y + 32, -1), 
					this.transform.rotation) as GameObject;  
				bossMagicHeadClone.name = "BossMagicHead";
				bossMagicHeadClone.GetComponent<ManDie>().direction = direction;
			}
			
			if(transportStep == 1 && transportTimer <= 0){
				transportStep = 2;
				transportTimer = 0;
				spAnim.Play("BossMagicBodyDisappear");

				GameObject sndAppDisClone = Instantiate(sndAppDis) as GameObject;
				sndAppDisClone.name = "SndAppDis";
			}
			
			// Either disappear animation can be playing here, because step 2 is reached from step
			// 1 or from HitCombo.
			if(transportStep == 2 && !spAnim.IsPlaying("BossMagicDisappear") && !spAnim.IsPlaying("BossMagicBodyDisappear")){
				transportStep = 3;
				transportTimer = 0;
				spAnim.Play("DisappearL");
			}
			
			if(transportStep == 3 && !spAnim.IsPlaying("DisappearL")){
				transportStep = 4;

				Vector3 bossMagicColliderSize = this.gameObject.GetComponent<BoxCollider>().size;
				float x = bossMagicColliderSize.x;
				
				if(direction == right){
					distanceBordBack = Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(bordLeft, 0));
				}
				else if(direction == left){
					distanceBordBack = Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(bordRight, 0));
				}
				
				// The jump back is twice the collider width, or onto the rear border when there is
				// less room. For example, a width of 24 moves the boss 48 back, but with only 30
				// to bordLeft it lands on bordLeft.
				if(distanceBordBack >= x * 2){
					base.transform.Translate(x * 2 * direction * -1, 0, 0);
				}
				else {
					if(direction == right){
						MoveX(bordLeft);
					}
					else if(direction == left){
						MoveX(bordRight);
					}
				}
				
				spAnim.Play("AppearL");

				GameObject sndAppDisClone = Instantiate(sndAppDis) as GameObject;
				sndAppDisClone.name = "SndAppDis";
			}
			
			if(transportStep == 4 && !spAnim.IsPlaying("AppearL")){
				transportStep = 5;
				spAnim.Play("BossMagicAppear");
			}
			 
			if(transportStep == 5 && !spAnim.IsPlaying("BossMagicAppear")){
				state = throwMagicBall;
				transportStep = 0;
				transportTimer = 0;
				// Cleared so the boss can throw straight after reappearing, from the first step
				// even when a blow cut an earlier throw short.
				cdTimer = 0;
				throwStep = 0;
			}
		}
	}

	void CorrPosition(){
		if(base.transform.position.x < bordLeft){
			MoveX(bordLeft);
		}
		if(base.transform.position.x > bordRight){
			MoveX(bordRight);
		}
	}

	void OnTriggerStay(Collider other){
		if(canHit && state != transport){
			// Kick, punch and jump kick go straight into transport and lower no enemy HP here;
			// each sets its own hity before HitEff.
			if(other.gameObject.name == "UncleColKick"){  
				Hit();
				state = transport;
				hity = 40;
				HitEff(hit);
			}
			
			if(other.gameObject.name == "UncleColPunch"){
				Hit();
				state = transport;
				hity = 36;
				HitEff(hit);
			}
			
			if(other.gameObject.name == "UncleColJumpKick"){
				Hit();
				state = transport;
				hity = 48;
				HitEff(hit);
			}
			
			// Only the squat punch deals damage, 25.5 per hit. With the lockout at 0.175 s and the
			// combo window at 0.3 s, a second squat punch landing between those two times triggers
			// transport.
			if(other.gameObject.name == "UncleColSquatPunch"){
				Data.enemyHP -= 25.5f;
				Hit();
				HitCombo();
				hity = 28;
				HitEff(hit);
			}
		}
	}
	
	void Hit(){
		canHit = false;
		hitTimer = hitDelay;

		GameObject sndHitLimbClone = Instantiate(sndHitLimb) as GameObject;
		sndHitLimbClone.name = "SndHitLimb";
	}
	
	void HitCombo(){
		if(!hitCombo){
			hitCombo = true;
		}
		else {
			// Starts transport at step 2, so the head object and the 1 s wait are skipped.
			state = transport;
			transportStep = 2;
			spAnim.Play("BossMagicDisappear");
		}
		hitComboTimer = hitComboDelay;
	}

	void Die(){
		// On floor 15 the boss is not finished while an object named BossStrongMan exists, even at
		// zero HP.
		if((Data.enemyHP <= 0 && Data.floor != 15) || 
		   (Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find("BossStrongMan"))){   // 85floor
			die = true;
			scorex *= direction * -1;
			this.Score(scoreGet, score5000);

			if(Data.floor == 12){   // 70floor
				GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;
				GameObject.Find("EnemyRespawn").SendMessage("RspnJS");   // 收到BossStrongManJS的信息
			}
			else if(Data.floor == 15){   // 85floor
				GameObject.FindWithTag("MainCamera").GetComponent<Floor>().exBossNum--;
				GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;
				GameObject.Find("BossMaster").SendMessage("ToActive");
			}
		}
		
		if((Data.enemyHP <= 0 && Data.floor != 15) || 
		   (Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find("BossStrongMan"))){   // 85floor
			GameObject bossMagicDieClone = Instantiate(bossMagicDie, new Vector3(
				this.transform.position.x, 
				this.transform.position.y + 8, -5), 
				this.transform.rotation) as GameObject;
			bossMagicDieClone.name = "BossMagicDie";
			bossMagicDieClone.GetComponent<ManDie>().direction = direction;

			GameObject sndManDieClone = Instantiate(sndManDie) as GameObject;
			sndManDieClone.name = "SndManDie";
			
			Destroy(this.gameObject);
		}
	}
	
	void StopEndAnim(){
		if(state == stop || state == endDisappear){
			hspeed=0;
			vspeed=0;
			
			if(state == endDisappear){  // 渐变消失效果
				if(sp.color.a >0 ){
					// Alpha falls by 4 per second, fading a fully opaque sprite in 0.25 s.
					sp.color = new Color(1,1,1,sp.color.a - 4 * Time.deltaTime);
				}
				else{
					Destroy(this.gameObject);
				}
			}
			if(!end){
				end = true;
				spAnim.Stop();
			}
		}
	}
	
	/// <summary>
	/// Enters coldDown directly without the standBy check; this class sends ToActive to BossMaster
	/// when it dies on floor 15.
	/// </summary>
	void ToActive(){   // 85floor
		state = coldDown;
	}
}
