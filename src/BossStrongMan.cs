/*
 * Drives a boss that waits until the player crosses a per-floor trigger x, then walks in, throws
 * random chains of punches or kicks and backs off between them. Each frame Update runs the timers
 * first, then the state handlers, which add to hspeed, then Move, the border clamp,
 * attack-collider cleanup and the death check. The state field moves through standBy, forward,
 * punch or kick, and backward. Within a punch or kick, attackStep and attackTimer sequence each
 * blow. Player hits lower the shared Data.enemyHP, and reaching zero spawns a death object and
 * destroys the boss.
 */
using UnityEngine;

public class BossStrongMan : GameSystem {
	
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject colPunch;
	public GameObject colKick;
	public GameObject bossStrongManDie;
	public GameObject scoreGet;
	public GameObject hit;
	
	bool die;

	public GameObject sndAttack;
	public GameObject sndMasterBlock;
	public GameObject sndHitLimb;
	public GameObject sndManDie;
	
	/// <summary>
	/// Points passed to Score when the boss dies.
	/// </summary>
	private float score4000 = 4000;
	
	/// <summary>
	/// State codes compared with the inherited state field; standBy keeps the int default of 0,
	/// distinct from the other four, and NonSerialized keeps inspector values from overriding them.
	/// </summary>
	[System.NonSerialized]
	public int standBy;
	[System.NonSerialized]
	public int forward 		= 1;
	[System.NonSerialized]
	public int backward 	= 2;
	[System.NonSerialized]
	public int punch 		= 3;
	[System.NonSerialized]
	public int kick			= 4;
	
	/// <summary>
	/// Blows left in the current chain: toAttack1 sets 1 to 3 and each toAttack2 takes one, so a
	/// chain is one to three blows.
	/// </summary>
	private int attackNumber;
	private int attackStep;
	/// <summary>
	/// The boss attacks at or under this horizontal distance; the three delays time the wind-up,
	/// the active hit frame and the recovery of each blow.
	/// </summary>
	private float attackDist = 52;
	private float attackDelay1 = 0.3f;
	private float attackDelay2 = 0.2f;
	private float attackDelay3 = 0.1f;
	private float attackTimer;
	
	private float backTimer;
	
	/// <summary>
	/// Player kicks land only when the boss is farther than this from Uncle; canHit and hitTimer
	/// give 0.175 s of immunity after each hit.
	/// </summary>
	private float canHitDistance = 24;
	private bool canHit = true;
	private float hitDelay = 0.175f;
	private float hitTimer;
	
	private float moveSpeed = 80;
	private float colAttackx = 34;
	
	/// <summary>
	/// Per-floor trigger x and walking limits, which Start copies into activePoint, bordLeft and
	/// bordRight; floors that Start does not list keep these first values.
	/// </summary>
	private float activePoint = 792f;
	private float activePoint1 = 792f;
	private float activePoint2 = 3192f;
	private float activePoint3 = -1000f;
	private float bordRight = 1112f;
	private float bordLeft = 54f;
	
	private float bordRight1 = 1112f;
	private float bordLeft1 = 54f;
	private float bordRight2 = 3930f;
	private float bordLeft2 = 2872f;
	
	private float bordRight3 = 1112f;
	private float bordLeft3 = 102f;
	private float bordRight4 = 3882f;
	private float bordLeft4 = 2872f;
	private float bordRight5 = 3032f;
	private float bordLeft5 = 1752f;
	
	void Start () {
		pHitx = 14;
		// Each floor group picks a facing plus a trigger and borders; on any other floor the
		// inherited direction is left as it is.
		if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5){
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight1;
			bordLeft = bordLeft1;
		}
		else if (Data.floor == 2 || Data.floor == 4){
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight2;
			bordLeft = bordLeft2;
		}
		else if (Data.floor == 8 || Data.floor == 10 || Data.floor == 12){
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight3;
			bordLeft = bordLeft3;
		}
		else if (Data.floor == 9 || Data.floor == 11){
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight4;
			bordLeft = bordLeft4;
		}
		else if (Data.floor == 15){
			direction = right;
			activePoint = activePoint3;
			bordRight = bordRight5;
			bordLeft = bordLeft5;
		}
		FaceDirection();
	}
	
	void Update () {
		// Behaviour runs only while a Player-tagged object exists; StopEndAnim runs regardless, so
		// the stop and fade-out states still finish.
		if (GameObject.FindWithTag("Player")){
			AttackHitDelay();
			StandBy();
			Forward();
			Attack();
			Backward();
			// Move comes after every handler that adds to hspeed, and CorrPosition after Move, so
			// the clamp sees the position Move produced.
			Move();
			CorrPosition();
			DestroyAttCol();
			Die();
		}
		StopEndAnim();
	}
	
	// 공격, 데미지 딜레이 타이머
	void AttackHitDelay(){
		// Attack treats any value at or below 0 as elapsed, so overshooting below zero does no
		// harm.
		if (attackTimer > 0){
			attackTimer -= Time.deltaTime;
		}
		if (!canHit){
			if (hitTimer > 0){
				hitTimer = hitTimer - 1 * Time.deltaTime;
			}
			else {
				canHit = true;
				hitTimer = 0;
			}
		}
	}
	
	void StandBy(){
		if (state == standBy){
			GameObject player = GameObject.FindWithTag("Player");
			// A right-facing boss wakes when the player is at or left of activePoint, a
			// left-facing one at or right of it; floor 2 faces left with trigger 3192, so a player
			// at x 3200 starts the walk.
			if ((direction == right && player.transform.position.x <= activePoint) || (direction == left && player.transform.position.x >= activePoint)){
				state = forward;
				spAnim.Play("BossStrongManWalk");
				
				GameObject[] objs;
				// Every Enemy-tagged object is sent ToBackward when the boss wakes; Child answers
				// by possibly turning away.
				objs = GameObject.FindGameObjectsWithTag("Enemy");
				foreach(GameObject obj in objs){
					obj.SendMessage("ToBackward");
				}
			}
		}
	}
	/// <summary>
	/// Empty receiver so that a ToBackward broadcast reaching this object has a method to call;
	/// Unity's default SendMessage logs an error when none exists.
	/// </summary>
	void ToBackward(){
	}
	
	// 전진
	void Forward(){
		if (state == forward){
			GameObject player = GameObject.FindWithTag("Player");
			// Only x counts, because both points are flattened to y 0 before measuring.
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(player.transform.position.x, 0));
			
			// Inside its border the boss speeds up toward its facing; at the border it freezes the
			// walk, stops and only waits for the player to come within attackDist.
			if ((direction == right && transform.position.x < bordRight) ||
				(direction == left && transform.position.x > bordLeft)){
				if (dist <= attackDist){
					toAttack1();
				}
				else {
					hspeed = hspeed + moveSpeed * Time.deltaTime * direction;
				}
			}
			else {
				spAnim.Pause();
				hspeed = 0;
				if (dist <= attackDist){
					toAttack1();
				}
			}
		}
	}
	
	void toAttack1(){
		// The int Random.Range excludes its upper bound, so this gives 1, 2 or 3.
		attackNumber = Random.Range(0, 3) + 1;
		toAttack2();
	}
	
	// 공격 모션
	void toAttack2(){
		// Resetting to step 0 also lets DestroyAttCol remove any collider left from the last blow;
		// punch or kick is a coin flip for each blow.
		attackStep = 0;
		attackTimer = attackDelay1;
		spAnim.Stop();
		
		int number;
		number = Random.Range(0, 2);
		if (number == 0){
			state = punch;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManPunch1"));
		}
		else {
			state = kick;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManKick1"));
		}
		attackNumber = attackNumber - 1;
	}
	
	// 충돌체 생성, 판정
	void Attack(){
		if (state == punch || state == kick){
			// After the 0.3 s wind-up, sounds play and a hit collider is spawned 34 units ahead,
			// parented to the boss and named so DestroyAttCol can find it.
			if (attackStep == 0 && attackTimer <= 0){
				attackStep = 1;
				attackTimer = attackDelay2;
				
				(Instantiate(sndAttack) as GameObject).name = "SndAttack";
				(Instantiate(sndMasterBlock) as GameObject).name = "SndMasterBlock";
				
				if (state == punch){
					GameObject col = Instantiate(colPunch, new Vector3(transform.position.x + colAttackx * direction, 
									transform.position.y, transform.position.z), transform.rotation) as GameObject;
					col.name = "BossStrongManColPunch";
					col.GetComponent<BossStrongManAttack>().direction = direction;
					col.transform.parent = gameObject.transform;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManPunch2"));
				}
				else if (state == kick){
					GameObject col = Instantiate(colKick, new Vector3(transform.position.x + colAttackx * direction, 
									transform.position.y, transform.position.z), transform.rotation) as GameObject;
					col.name = "BossStrongManColKick";
					col.GetComponent<BossStrongManAttack>().direction = direction;
					col.transform.parent = gameObject.transform;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManKick2"));
				}
			}
			else if (attackStep == 1 && attackTimer <= 0){
				attackStep = 2;
				attackTimer = attackDelay3;
				if (state == punch){
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManPunch1"));
				}
				else if (state == kick){
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossStrongManKick1"));
				}
			}
			else if (attackStep == 2 && attackTimer <= 0){
				GameObject uncle = GameObject.Find("Uncle");
				float dist = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(uncle.transform.position.x, 0));
				if (attackNumber >= 1 && dist <= attackDist){
					toAttack2();
				}
				else {
					if ((direction == right && transform.position.x > bordLeft) ||
						(direction == left && transform.position.x < bordRight)){
						state = backward;
						// The float Random.Range gives a retreat of 0.2 to 1.2 seconds.
						backTimer = Random.Range(0.2f, 1.2f);
						spAnim.Play("BossStrongManWalk");
					}
					else {
						if (dist > attackDist){
							state = forward;
							spAnim.Play("BossStrongManWalk");
						}
						else {
							toAttack1();
						}
					}
				}
			}
		}
	}
	
	// 후퇴
	void Backward(){
		if (state == backward){
			// The retreat ends at the rear border or when backTimer runs out; speed is subtracted,
			// so the boss backs away without turning.
			if ((direction == right && transform.position.x <= bordLeft) ||
				(direction == left && transform.position.x >= bordRight) ||
				backTimer <= 0){
				state = forward;
				backTimer = 0;
			}
			else {
				backTimer -= Time.deltaTime;
				hspeed = hspeed - moveSpeed * Time.deltaTime * direction;
			}
		}
	}
	
	// 보정
	void CorrPosition(){
		// Runs after Move, so x stays within bordLeft..bordRight whatever speed was added.
		if (transform.position.x < bordLeft){
			MoveX(bordLeft);
		}
		if (transform.position.x > bordRight){
			MoveX(bordRight);
		}
	}
	
	void DestroyAttCol(){
		// 줄곧 존재해왔던 판정을 들림과 동시에 없애는 수단
		if (attackStep != 1 && transform.Find("BossStrongManColPunch")){
			Destroy(transform.Find("BossStrongManColPunch").gameObject);
		}
		if (attackStep != 1 && transform.Find("BossStrongManColKick")){
			Destroy(transform.Find("BossStrongManColKick").gameObject);
		}
	}
	
	void OnTriggerStay(Collider other){
		if (GameObject.FindWithTag("Player")){
			GameObject uncle = GameObject.Find("Uncle");
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(uncle.transform.position.x, 0));
			
			// Each player collider is matched by name. Punches take 18, kicks 13.5 and the jump
			// kick 51. Hit closes canHit, so one overlapping blow cannot take HP on every frame.
			if (canHit){
				// Standing and squat kicks need more than 24 units of gap, while punches and the
				// jump kick land at any distance.
				if (dist > canHitDistance && other.gameObject.name == "UncleColKick"){
					Data.enemyHP -= 13.5f;
					Hit();
					hitx = pHitx * direction;
					hity = 40;
					HitEff(hit);
				}
				if (other.gameObject.name == "UncleColPunch"){
					Data.enemyHP -= 18f;
					Hit();
					hitx = pHitx * direction;
					hity = 36;
					HitEff(hit);
				}
				
				if (dist > canHitDistance && other.gameObject.name == "UncleColSquatKick"){
					Data.enemyHP -= 13.5f;
					Hit();
					hitx = pHitx * direction;
					hity = 8;
					HitEff(hit);
				}
				if (other.gameObject.name == "UncleColSquatPunch"){
					Data.enemyHP -= 18f;
					Hit();
					hitx = pHitx * direction;
					hity = 28;
					HitEff(hit);
				}
				if (other.gameObject.name == "UncleColJumpKick"){
					Data.enemyHP -= 51;
					Hit();
					hitx = pHitx * direction;
					hity = 60;
					HitEff(hit);
				}
			}
		}
	}
	
	void Hit(){
		canHit = false;
		hitTimer = hitDelay;
		
		(Instantiate(sndHitLimb) as GameObject).name = "SndHitLimb";
	}
	
	void Die(){
		// Reads as HP gone on any floor but 15, or HP gone on floor 15 with no BossBoomerang in
		// the scene, so there the boss lives on at zero HP while that object exists.
		if (Data.enemyHP <= 0 && Data.floor != 15 || Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find("BossBoomerang")){
			die = true;
			scorex = scorex * direction * -1;
			Score(scoreGet, score4000);
			// On floor 15 the boss also lowers the Floor component's exBossNum, sets recover on
			// UIEnemyHP and sends ToActive to BossMagic.
			if (Data.floor == 15){
				GameObject.FindWithTag("MainCamera").GetComponent<Floor>().exBossNum -= 1;
				GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;
				GameObject.Find("BossMagic").SendMessage("ToActive");
			}
			GameObject obj = Instantiate(bossStrongManDie, 
				new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
			obj.name = "BossStrongManDie";
			obj.GetComponent<ManDie>().direction = direction;
			(Instantiate(sndManDie) as GameObject).name = "SndManDie";
			Destroy(gameObject);
		}
	}
	
	void StopEndAnim() {
		if (state == stop || state == endDisappear) {
			hspeed = 0;
			vspeed = 0;
			if (state == endDisappear){
				// Alpha falls 4 per second, so a fully opaque sprite fades in about 0.25 s before
				// the object is destroyed.
				if (sp.color.a > 0){
					sp.color = new Color(1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				}
				else {
					Destroy(gameObject);
				}
			}
			// end makes the animation stop happen once.
			if (!end) {
				end = true;
				spAnim.Stop();
			}
		}
	}
	
    /// <summary>
    /// Message receiver that starts the advance at once, skipping the activePoint check in StandBy.
    /// </summary>
    void ToActive() {
		state = forward;
		spAnim.Play("BossStrongManWalk");
    }
}
