/*
 * Runs a boss fighter as a per-frame state machine keyed on the inherited state field. Start picks
 * facing, trigger point and arena borders from Data.floor, and tightens timing and evasion by
 * Data.cycle. Update then calls every state handler in a fixed order, and each one acts only when
 * state matches, so a change made early in a frame can be seen later in that frame. Strikes spawn
 * named collider children that Attack later finds and destroys. Player hits arrive through
 * OnTriggerStay and lead to damage, block or jump, and Die removes the boss once Data.enemyHP is
 * used up.
 */
using UnityEngine;

public class BossMaster : GameSystem
{
	//武神通天教
	
	//精灵
	public exSprite sp;
	public exSpriteAnimation spAnim;
	//Objects
	public GameObject bossMasterDie;
	public GameObject scoreGet;
	public GameObject hit;
	//打赢之后解除锁定
	private bool die = false;
	//音效
	public GameObject sndAttack;
	public GameObject sndMasterBlock;
	public GameObject sndHitLimb;
	public GameObject sndManDie;
	//状态
	[System.NonSerialized]
	public int idle = 1;
	[System.NonSerialized]
	public int prepare = 2;
	[System.NonSerialized]
	public int attack = 3;
	[System.NonSerialized]
	public int attackEnd = 4;
	[System.NonSerialized]
	public int block = 5;
	[System.NonSerialized]
	public int jump = 6;
	[System.NonSerialized]
	public int jumpKick = 7;
	[System.NonSerialized]
	public int damage = 8;
	[System.NonSerialized]
	public int standBy = 0;
	//攻击模式
	private int attackMode = 0;
	//根据玩家距离而定的参数
	private float guardDistance = 128;
	/// <summary>
	/// Gaps are horizontal. Above guardDistance (128) the boss walks fast, between 56 and 128 it
	/// walks slowly, and at 56 or less it attacks. colDistance plus stepDistance (36) is the
	/// smallest gap at which StepForward moves.
	/// </summary>
	private float attackDistance = 56;
	private float colDistance = 32;
	private float stepDistance = 4;
	//攻击时间
	private float attackDelay1 = 0.3f;
	private float attackDelay2 = 0.5f;
	/// <summary>
	/// attackDelay1 is the wind-up before the first strike and attackDelay3 the recovery after the
	/// last one. Start shortens both by 0.01 s per Data.cycle.
	/// </summary>
	private float attackDelay3 = 0.3f;
	private float attackTimer;
	//踢
	private int kickStep = 0;
	/// <summary>
	/// Both kick modes use these: kickDelay1 is how long each kick collider stays out, and
	/// kickDelay2 is the gap before the next of five kicks.
	/// </summary>
	private float kickDelay1 = 0.08f;
	private float kickDelay2 = 0.025f;
	private float kickTimer;
	//拳
	private int punchStep = 0;
	/// <summary>
	/// Each of three punches stays out 0.14 s, with 0.04 s between them.
	/// </summary>
	private float punchDelay1 = 0.14f;
	private float punchDelay2 = 0.04f;
	private float punchTimer;
	//躲闪
	private bool dodge = false;
	/// <summary>
	/// After any return to idle, Idle backs away for this long before it closes in again.
	/// </summary>
	private float dodgeDelay = 0.5f;
	private float dodgeTimer;
	//格挡
	private int blockRate = 4;
	/// <summary>
	/// How long a block pose holds before Block steps back and returns to idle.
	/// </summary>
	private float blockDelay = 0.3f;
	private float blockTimer;
	private float blockBack = 8.0f;
	//可以出现挡格效果
	private bool canBlock = true;
	/// <summary>
	/// Limits re-blocks while already blocking at the rear border; see HitIdleBlock.
	/// </summary>
	private float canBlockDelay = 0.175f;
	private float canBlockTimer;
	//受击
	private bool canHit = true;
	private float hitDelay = 0.175f;
	private float hitTimer;
	/// <summary>
	/// OnTriggerStay sets this from the attack collider's name. The starting "Hit" matches none of
	/// the checks, and an unknown name keeps the previous tag.
	/// </summary>
	private string hitTag = "Hit";
	//受击效果
	private bool canHitEff = true;
	/// <summary>
	/// Lets at most one hit effect spawn per 0.175 s, since OnTriggerStay can fire on many physics
	/// steps in a row.
	/// </summary>
	private float hitEffDelay = 0.175f;
	private float hitEffTimer;
	//受击
	private float damageDelay = 0.25f;
	private float damageTimer;
	//跳跃
	private int jumpStep = 0;
	//跳跃速度
	private float walkASpeed = 80;
	/// <summary>
	/// Each speed is scaled by Time.deltaTime and added to the inherited hspeed or vspeed every
	/// frame it applies.
	/// </summary>
	private float walkBSpeed = 50;
	private float backSpeed = 40;
	private float jumpSpeed = 100;
	private float jumpKickSpeed = 200;
	//跳跃顶端
	private float jumpTop = -72;
	/// <summary>
	/// Heights are y values: ground is -80, a jump peaks at -72 and a jump kick at -48.
	/// </summary>
	private float jumpKickTop = -48;
	//地面
	private float ground = -80;
	//跳跃步距
	private float JumpStepDistance = 40;
	//停顿
	private float jumpDelay = 0.1f;
	private float jumpTimer;
	//根据地图而定的参数
	private float activePoint = 792;
	/// <summary>
	/// Per-floor presets; Start copies one set into activePoint, bordLeft and bordRight.
	/// </summary>
	private float activePoint1 = 792;
	private float activePoint2 = 3192;
	private float activePoint3 = -1000;
	//绝壁
	private float bordRight = 472;
	private float bordLeft = 54;
	private float bordRight1 = 472;
	private float bordLeft1 = 54;
	private float bordRight2 = 3930;
	private float bordLeft2 = 3512;
	private float bordRight3 = 1112;
	private float bordLeft3 = 102;
	private float bordRight4 = 3882;
	private float bordLeft4 = 2872;
	private float bordRight5 = 1752;
	private float bordLeft5 = 472;
	//距离绝壁
	private float distanceBordBack;
	
	private float score10000 = 10000;
	
	//碰撞部件
	public GameObject colKick;
	/// <summary>
	/// Prefabs spawned as children during attacks. Prepare and ToJumpKick rename them so Attack and
	/// JumpKick can find them by name.
	/// </summary>
	public GameObject colPunch;
	public GameObject colSquatKick;
	public GameObject colJumpKick;

	void Start()
	{
		// Example: at Data.cycle 3, the wind-up and recovery both drop from 0.3 to 0.27 s.
		attackDelay1 = attackDelay1 - 0.01f * Data.cycle;
		attackDelay3 = attackDelay3 - 0.01f * Data.cycle;
		
		// The evasion chance in HitRandom is 1/blockRate. Cycles below 2 keep 4 (25%), cycles 2 to
		// 5 use 3, and cycle 6 and up use 2 (50%).
		if(Data.cycle >= 2 && Data.cycle <= 5)
		{
			blockRate = 3;
		}
		else if(Data.cycle >= 6)
		{
			blockRate = 2;
		}
		
		pHitx = 16;
		
		// Floors 1, 3, 5 and 8, 10, 12 face right with trigger x 792. Floors 2, 4 and 9, 11 face
		// left with trigger x 3192. Floor 15 faces right with trigger x -1000. Any other floor
		// keeps the field defaults and the inherited direction.
		if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5)
		{
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight1;
			bordLeft = bordLeft1;
		}
		else if(Data.floor == 2 || Data.floor == 4)
		{
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight2;
			bordLeft = bordLeft2;
		}
		else if((Data.floor == 8 || Data.floor == 10 || Data.floor == 12))
		{
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight3;
			bordLeft = bordLeft3;
		}
		else if((Data.floor == 9 || Data.floor == 11))
		{
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight4;
			bordLeft = bordLeft4;
		}
		else if(Data.floor == 15)
		{
			direction = right;
			activePoint = activePoint3;
			bordRight = bordRight5;
			bordLeft = bordLeft5;
		}
		
		FaceDirection();
	}

	void Update()
	{
		// With no Player-tagged object, only StopEndAnim runs, so every timer and behaviour stays
		// frozen.
		GameObject player = GameObject.FindWithTag("Player");
		if(player != null)
		{
			// Timers tick first, so the handlers below react to expiries in the same frame.
			// Example: Attack may switch to attackEnd and AttackEnd sees it at once, but the fresh
			// attackTimer makes it wait.
			MasterDelay();
			
			StandBy();
			
			Idle();
			
			Prepare();
			Attack();
			AttackEnd();
			
			Block();
			
			Jump();
			
			JumpKick();
			
			Damage();
			
			Move();
			
			CorrPosition();
			Die();
		}
		StopEndAnim();
	}
	
	void MasterDelay()
	{
		// Plain countdowns may dip slightly below zero; every reader tests for <= 0.
		if(attackTimer > 0)
		{
			attackTimer -= Time.deltaTime;
		}
		
		if(kickTimer > 0)
		{
			kickTimer -= Time.deltaTime;
		}
		
		if(punchTimer > 0)
		{
			punchTimer -= Time.deltaTime;
		}
		
		if(blockTimer > 0)
		{
			blockTimer -= Time.deltaTime;
		}
		
		if(jumpTimer > 0)
		{
			jumpTimer -= Time.deltaTime;
		}
		
		if(damageTimer > 0)
		{
			damageTimer -= Time.deltaTime;
		}
		
		// Flag timers restore their flag and reset to 0 once expired, so each lock lasts its delay
		// plus at most one frame.
		if(!canHit)
		{
			if(hitTimer > 0)
			{
				hitTimer = hitTimer - 1 * Time.deltaTime;
			}
			else
			{
				canHit = true;
				hitTimer = 0;
			}
		}
		
		if(!canHitEff)
		{
			if(hitEffTimer > 0)
			{
				hitEffTimer = hitEffTimer - 1 * Time.deltaTime;
			}
			else
			{
				canHitEff = true;
				hitEffTimer = 0;
			}
		}
		
		if(!canBlock)
		{
			if(canBlockTimer > 0)
			{
				canBlockTimer = canBlockTimer - 1 * Time.deltaTime;
			}
			else
			{
				canBlock = true;
				canBlockTimer = 0;
			}
		}
	}
	
	void StandBy()
	{
		if(state == standBy)
		{
			GameObject player = GameObject.FindWithTag("Player");
			//向左
			if(direction == right)
			{
				// Facing right, the boss wakes once the player's x is at or below activePoint;
				// facing left, once it is at or above.
				if(player.transform.position.x <= activePoint)
				{
					//等待指令
					state = idle;
					
					//向敌人发送冲向玩家的信号
					GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
					// Every Enemy-tagged object is sent ToBackward. With SendMessage's default
					// options, a receiver that lacks that method logs an error.
					foreach(GameObject enemy in enemies)
					{
						enemy.SendMessage("ToBackward");
					}
				} 
			}
			//向右
			else if(direction == left)
			{
				if(player.transform.position.x >= activePoint)
				{
					state = idle;
					
					GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
					foreach(GameObject enemy in enemies)
					{
						enemy.SendMessage("ToBackward");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Empty receiver, so this object can answer the ToBackward broadcast if it carries the Enemy
	/// tag itself.
	/// </summary>
	void ToBackward()
	{
		
	}
	
	void Idle()
	{
		if(state == idle)
		{
			// DodgeDelay runs before the test, so the retreat ends in the frame its timer runs
			// out.
			DodgeDelay();
			if(!dodge)
			{
				GameObject player = GameObject.FindWithTag("Player");
				// Only x counts, because both y values are zeroed before measuring.
				float charaDistance = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(player.transform.position.x, 0));
				
				// Example: a gap of 150 walks at 80, a gap of 100 walks at 50, and a gap of 40
				// starts an attack.
				if(charaDistance > guardDistance)
				{
					// Forward walking stops at the border on the facing side, where the boss holds
					// a still frame instead.
					if(direction == right && transform.position.x < bordRight|| direction == left && transform.position.x > bordLeft)
					{
						hspeed += walkASpeed * Time.deltaTime * direction;
						
						if(!spAnim.IsPlaying("BossMasterWalkA"))
						{
							spAnim.Play("BossMasterWalkA");
						}
					}
					else
					{
						spAnim.Stop();
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterWalkA1"));
					}
				}
				else if(charaDistance > attackDistance)
				{
					if(direction == right && transform.position.x < bordRight|| direction == left && transform.position.x > bordLeft)
					{
						hspeed += walkBSpeed * Time.deltaTime * direction;
						
						if(!spAnim.IsPlaying("BossMasterWalkB"))
						{
							spAnim.Play("BossMasterWalkB");
						}
					}
					else
					{
						spAnim.Stop();
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterWalkB2"));
					}
				}
				else
				{
					ToAttack();
				}
			}
			else
			{
				// Retreat armed by ToIdle: the boss moves against direction at backSpeed until it
				// reaches the border behind it.
				if(direction == right && transform.position.x > bordLeft || direction == left && transform.position.x < bordRight)
				{
					hspeed += backSpeed * Time.deltaTime * direction * -1;
					
					if(!spAnim.IsPlaying("BossMasterWalkB"))
					{
						spAnim.Play("BossMasterWalkB");
					}
				}
				else
				{
					spAnim.Stop();
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterWalkB2"));
				}
			}
		}
	}
	
	void DodgeDelay()
	{
		if(dodge)
		{
			if(dodgeTimer > 0)
			{
				dodgeTimer -= Time.deltaTime;
			}
			else
			{
				dodge = false;
				dodgeTimer = 0;
			}
		}
	}
	
	/// <summary>
	/// Enters the wind-up with state prepare and attackTimer set to attackDelay1, after a small
	/// step in. With int bounds, Random.Range gives 0, 1 or 2, meaning kick, punch or squat kick,
	/// and each resets its strike counter.
	/// </summary>
	void ToAttack()
	{
		state = prepare;
		attackTimer = attackDelay1;
		
		StepForward();
		
		spAnim.Stop();
		attackMode = Random.Range(0,3);
		//踢
		if(attackMode == 0)
		{
			kickStep = 0;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterKick1"));
		}
		//拳
		else if(attackMode == 1)
		{
			punchStep = 0;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterPunch1"));
		}
		//铲子腿
		else if(attackMode == 2)
		{
			kickStep = 0;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterSquatKick1"));
		}
	}
	
	void StepForward()
	{
		GameObject player = GameObject.FindWithTag("Player");
		float charaDistance = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(player.transform.position.x, 0));
		
		// Steps 4 units only if the gap is at least 36 (32 + 4), so a step toward the player still
		// leaves colDistance.
		if(charaDistance >= colDistance + stepDistance)
		{
			transform.Translate(stepDistance * direction, 0, 0);
		}
	}
	
	/// <summary>
	/// Backs 4 units away from the facing side, measured against the rear border. Example facing
	/// right with bordLeft 54: at x 70 it moves to 66; at x 56 the gap is 2, so MoveX is given 54
	/// instead.
	/// </summary>
	void StepBackward()
	{
		if(direction == right)
		{
			distanceBordBack = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(bordLeft, 0));
		}
		else if(direction == left)
		{
			distanceBordBack = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(bordRight, 0));
		}
		
		if(distanceBordBack >= stepDistance)
		{
			transform.Translate(stepDistance * direction * -1, 0, 0);
		}
		else
		{
			if(direction == right && transform.position.x > bordLeft)
			{
				MoveX(bordLeft);
			}
			else if(direction == left && transform.position.x < bordRight)
			{
				MoveX(bordRight);
			}
		}
	}
	
	void Prepare()
	{
		// Fires one strike each time the wind-up or between-strike timer runs out. Attack returns
		// here between strikes, so this runs once per kick or punch.
		if(state == prepare && attackTimer <= 0)
		{
			state = attack;
			
			//声音
			Instantiate(sndAttack).name = "SndAttack";
			
			//踢
			if(attackMode == 0)
			{
				kickStep++;
				kickTimer = kickDelay1;
				
				// The collider is parented and renamed so that transform.Find in Attack can
				// destroy it, and these names must match those lookups. Its x scale copies
				// direction.
				GameObject colKickObj = Instantiate(colKick, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				colKickObj.name = "BossMasterColKick";
				colKickObj.GetComponent<BossMasterColKick>().direction = direction;
				colKickObj.transform.localScale = new Vector3(direction, 1, 1); 
				colKickObj.transform.parent = gameObject.transform;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterKick2"));
			}
			//拳
			else if(attackMode == 1)
			{
				punchStep++;
				punchTimer = punchDelay1;
				
				GameObject colPunchObj = Instantiate(colPunch, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				colPunchObj.name = "BossMasterColPunch";
				colPunchObj.GetComponent<BossMasterColPunch>().direction = direction;
				colPunchObj.transform.localScale = new Vector3(direction, 1, 1); 
				colPunchObj.transform.parent = gameObject.transform;
				
				// Punch frames alternate: strikes 1 and 3 show Punch2, and strike 2 shows Punch3.
				if(punchStep == 1 || punchStep == 3)
				{
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterPunch2"));
				}
				else if(punchStep == 2)
				{
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterPunch3"));
				}
			}
			//铲子腿
			else if(attackMode == 2)
			{
				kickStep++;
				kickTimer = kickDelay1;
				
				GameObject colSquatKickObj = Instantiate(colSquatKick, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				colSquatKickObj.name = "BossMasterColSquatKick";
				colSquatKickObj.GetComponent<BossMasterColSquatKick>().direction = direction;
				colSquatKickObj.transform.localScale = new Vector3(direction, 1, 1); 
				colSquatKickObj.transform.parent = gameObject.transform;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterSquatKick2"));
			}
		}
	}
	
	void Attack()
	{
		if(state == attack)
		{
			//拳
			if(attackMode == 1 && punchTimer <= 0)
			{
				// After punches 1 and 2 the boss goes back to prepare with a 0.04 s gap; after the
				// third it enters attackEnd. At cycle 0 a full string is 0.3 wind-up, then 0.14 +
				// 0.04 + 0.14 + 0.04 + 0.14, then 0.3 recovery.
				if(punchStep < 3)
				{
					state = prepare;
					attackTimer = punchDelay2;
				}
				else
				{
					state = attackEnd;
					attackTimer = attackDelay3;
				}
				
				// Removing the child before the next Prepare keeps one strike collider at a time,
				// so each strike is a new collider that can land once.
				Destroy(transform.Find("BossMasterColPunch").gameObject);
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterPunch1"));
			}
			//踢
			else if(attackMode == 0 || attackMode == 2)
			{
				if(attackMode == 0 && kickTimer <= 0)
				{
					// Five kicks: each is 0.08 s out with 0.025 s between, then comes recovery.
					if(kickStep < 5)
					{
						state = prepare;
						attackTimer = kickDelay2;
					}
					else
					{
						state = attackEnd;
						attackTimer = attackDelay3;
					}
					
					Destroy(transform.Find("BossMasterColKick").gameObject);
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterKick1"));
				}
				//迅雷扫腿
				else if(attackMode == 2 && kickTimer <= 0)
				{
					if(kickStep < 5)
					{
						state = prepare;
						attackTimer = kickDelay2;
					}
					else
					{
						state = attackEnd;
						attackTimer = attackDelay3;
					}
					
					Destroy(transform.Find("BossMasterColSquatKick").gameObject);
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterSquatKick1"));
				}
			}
		}
	}
	
	void AttackEnd()
	{
		if(state == attackEnd && attackTimer <= 0)
		{
			attackTimer = 0;
			
			// Recovery, block and damage all end the same way: a step back, then idle with the
			// dodge retreat armed.
			StepBackward();
			
			ToIdle();
		}
	}
	
	void Block()
	{
		if(state == block && blockTimer <= 0)
		{
			blockTimer = 0;
			
			StepBackward();
			
			ToIdle();
		}
	}
	
	void Jump()
	{
		if(state == jump)
		{
			if(jumpStep == 0)
			{
				// The boss rises by adding to vspeed until y reaches jumpTop (-72), pins there for
				// jumpDelay (0.1 s), then falls to ground (-80).
				if(transform.position.y < jumpTop)
				{
					vspeed += jumpSpeed * Time.deltaTime;
				}
				else
				{
					jumpStep = 1;
					jumpTimer = jumpDelay;
					
					MoveY(jumpTop);
				}
			}
			
			if(jumpStep == 1 && jumpTimer <= 0)
			{
				jumpStep = 2;
			}
			
			if(jumpStep == 2)
			{
				if(transform.position.y > ground)
				{
					vspeed -= jumpSpeed * Time.deltaTime;
				}
				else
				{
					// jumpStep goes back to 0 only on landing, and ToJump and ToJumpKick start
					// from that 0.
					ToIdle();
					jumpStep = 0;
					
					MoveY(ground);
				}
			}
		}
	}
	
	void JumpKick()
	{
		if(state == jumpKick)
		{
			if(jumpStep == 0)
			{
				if(transform.position.y < jumpKickTop)
				{
					vspeed += jumpKickSpeed * Time.deltaTime;
				}
				else
				{
					jumpStep = 1;
					jumpTimer = jumpDelay;
					
					MoveY(jumpKickTop);
				}
			}
			
			if(jumpStep == 1 && jumpTimer <= 0)
			{
				jumpStep = 2;
			}
			
			if(jumpStep == 2)
			{
				if(transform.position.y > ground)
				{
					vspeed -= jumpKickSpeed * Time.deltaTime;
				}
				else
				{
					// The jump-kick collider stays out for the whole jump and is removed on
					// landing.
					Destroy(transform.Find("BossMasterColJumpKick").gameObject);
					
					ToIdle();
					jumpStep = 0;
					
					MoveY(ground);
				}
			}
		}
	}
	
	void Damage()
	{
		if(state == damage)
		{
			// Hitstun lasts damageDelay (0.25 s), then the boss steps back.
			if(damageTimer <= 0)
			{
				StepBackward();
				ToIdle();
			}
		}
	}
	
	/// <summary>
	/// Every return to idle arms a dodgeDelay retreat, so Idle backs off for 0.5 s before closing
	/// in again.
	/// </summary>
	void ToIdle()
	{
		state = idle;
		dodge = true;
		dodgeTimer = dodgeDelay;
	}
	
	void CorrPosition()
	{
		//左
		if(transform.position.x < bordLeft)
		{
			MoveX(bordLeft);
		}
		
		//右
		if(transform.position.x > bordRight)
		{
			MoveX(bordRight);
		}
	}
	
	void OnTriggerStay(Collider other)
	{		
		// Runs on every physics step of the overlap, so only the canHit, canHitEff and canBlock
		// timers hold back repeats.
		if(!die && other.gameObject.tag == "PlayerAttack")
		{			
			if(other.gameObject.name == "UncleColKick")
			{
				hitTag = "Kick";
			}
			else if(other.gameObject.name == "UncleColPunch")
			{
				hitTag = "Punch";
			}
			else if(other.gameObject.name == "UncleColSquatKick")
			{
				hitTag = "SquatKick";
			}
			else if(other.gameObject.name == "UncleColSquatPunch")
			{
				hitTag = "SquatPunch";
			}
			else if(other.gameObject.name == "UncleColJumpKick")
			{
				hitTag = "JumpKick";
			}
			
			// HitPreEnd runs first. If it switches to block, HitIdleBlock sees block in the same
			// call and may show the hit effect or re-block.
			HitPreEnd();
			HitIdleBlock();
		}
	}
	
	void HitPreEnd()
	{
		// Hits land only during wind-up or recovery, never mid-strike, mid-jump or in hitstun.
		// During a squat-kick string, only SquatKick and SquatPunch count.
		if(state == prepare || state == attackEnd)
		{
			if(attackMode == 0 || attackMode == 1)
			{
				if(hitTag == "Kick" || hitTag == "Punch" || hitTag == "SquatKick" || hitTag == "SquatPunch" || hitTag == "JumpKick")
				{
					HitRandom();
				}
			}
			else if(attackMode == 2)
			{
				if(hitTag == "SquatKick" || hitTag == "SquatPunch")
				{
					HitRandom();
				}
			}
		}
	}
	
	void HitRandom()
	{
		// A blockRoll of 0 means the boss evades.
		// Otherwise damage applies only when canHit allows, which gives the 0.175 s of
		// invulnerability set in Hit.
		int blockRoll = Random.Range(0,blockRate);
		if(canHit && blockRoll != 0)
		{
			state = damage;
			damageTimer = damageDelay;
						
			spAnim.Stop();
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterDamage"));
			
			// Damage per attack: Kick and SquatKick 13.5, Punch and SquatPunch 18, JumpKick 51.
			// MasterHitEff overwrites hity for every tag except SquatKick, so 8 is kept only
			// there.
			if(hitTag == "Kick")
			{
				Data.enemyHP -= 13.5f;
				Hit();
				
				hity = 40;
				MasterHitEff();
			}
			else if(hitTag == "Punch")
			{
				Data.enemyHP -= 18;
				Hit();
				
				hity = 36;
				MasterHitEff();
			}
			else if(hitTag == "SquatKick")
			{
				Data.enemyHP -= 13.5f;
				Hit();
				
				hity = 8;
				MasterHitEff();
			}
			
			if(hitTag == "SquatPunch")
			{
				Data.enemyHP -= 18;
				Hit();
				
				hity = 28;
				MasterHitEff();
			}
			
			if(hitTag == "JumpKick")
			{
				Data.enemyHP -= 51;
				Hit();
				
				hity = 56;
				MasterHitEff();
			}
		}
		else if(blockRoll == 0)
		{
			// A roll of 0 evades even while canHit is false: a squat kick is jumped over, and any
			// other known attack is blocked.
			if(hitTag == "SquatKick")
			{
				ToJump();
			}
			else if(hitTag == "Kick" || hitTag == "Punch" || hitTag == "SquatPunch" || hitTag == "JumpKick")
			{
				ToBlock();
			}
		}

	}
	
	void HitIdleBlock()
	{
		// Idle and block are never damaged. Kick, Punch, SquatPunch and JumpKick are blocked
		// outright, with no roll.
		if(state == idle || state == block)
		{
			//格挡
			if(hitTag == "Kick" || hitTag == "Punch" || hitTag == "SquatPunch" || hitTag == "JumpKick")
			{
				MasterHitEff();
				if(state == idle)
				{
					ToBlock();
				}
				else if(state == block && canBlock)
				{
					// While already blocking, a new ToBlock, which restarts blockTimer, happens
					// only when pinned at the rear border and canBlock allows it, at most once per
					// 0.175 s.
					if(direction == right && transform.position.x <= bordLeft || 
					   direction == left && transform.position.x >= bordRight)
					{
						
						canBlock = false;
						canBlockTimer = canBlockDelay;
						ToBlock();
					}
				}
			}
			//跳或者后空翻
			else if(hitTag == "SquatKick")
			{
				// One squat kick in four is answered with a jump kick, the rest with a plain jump.
				int jumpRoll = Random.Range(0,4);
				if(jumpRoll == 0)
				{
					ToJumpKick();
				}
				else
				{
					ToJump();
				}
			}
		}
	}
	
	void ToBlock()
	{
		state = block;
		blockTimer = blockDelay;
		
		Instantiate(sndMasterBlock).name = "SndMasterBlock";
		
		spAnim.Stop();
		if(hitTag == "SquatPunch")
		{
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterBlock2"));
		}
		else
		{
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterBlock1"));
		}
	}
	
	void ToJump()
	{
		// JumpStep places the boss first; the lift then takes y from ground -80 to -76, still
		// below jumpTop.
		JumpStep();
		
		state = jump;
		//离地螺丝钉
		transform.Translate(0,4,0);
		
		spAnim.Stop();
		
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterWalkA1"));
	}
	
	void ToJumpKick()
	{
		// From ground -80 the lift gives -68, still below jumpKickTop -48. The collider rides
		// along as a child until JumpKick removes it on landing.
		JumpStep();
		
		state = jumpKick;
		//离地螺丝钉
		transform.Translate(0,12,0);
		
		GameObject colJumpKickObj = Instantiate(colJumpKick, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
		colJumpKickObj.name = "BossMasterColJumpKick";
		colJumpKickObj.GetComponent<BossMasterColJumpKick>().direction = direction;
		colJumpKickObj.transform.localScale = new Vector3(direction, 1, 1); 
		colJumpKickObj.transform.parent = gameObject.transform;
		
		spAnim.Stop();
		
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMasterJumpKick"));
		
		Instantiate(sndAttack).name = "SndAttack";
	}
	
	void JumpStep()
	{
		GameObject player = GameObject.FindWithTag("Player");
		// x becomes the player's x offset 40 units against direction, so every jump starts the
		// same distance from the player, whatever the gap was before.
		MoveX(player.transform.position.x + JumpStepDistance * direction * -1);
	}
	
	void Hit()
	{
		canHit = false;
		hitTimer = hitDelay;
		
		Instantiate(sndHitLimb).name = "SndHitLimb";
	}
	
	void MasterHitEff()
	{
		if(hitTag == "Kick")
		{
			hity = 40;
		}
		else if(hitTag == "Punch")
		{
			hity = 36;
		}
		else if(hitTag == "SquatPunch")
		{
			hity = 28;
		}
		else if(hitTag == "JumpKick")
		{
			hity = 56;
		}
		
		// The effect spawns at most once per hitEffDelay, hitx along direction and hity up from
		// the boss, at z -5.
		if(canHitEff)
		{
			canHitEff = false;
			hitEffTimer = hitEffDelay;
			
			GameObject hitObj = Instantiate(hit, new Vector3(transform.position.x + hitx * direction, transform.position.y + hity, -5), transform.rotation) as GameObject;
			hitObj.name = "Hit";
		}
	}
	
	void Die()
	{
		//最后一次是大boss
		if(Data.enemyHP <= 0 && Data.floor != 15
		   || Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find("BossMagic"))
		{
			// die is set before Destroy, which takes effect later, so trigger callbacks still
			// pending ignore attacks.
			die = true;
			
			scorex = scorex * direction * -1;
			Score(scoreGet, score10000);
			
			if(Data.floor == 15)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<Floor>().exBossNum--;
				GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;
				//刚体模式开始
				GameObject.Find("BossJiangShi").SendMessage("ToActive");
			}
			
			GameObject manDieObj = Instantiate(bossMasterDie, new Vector3(transform.position.x, transform.position.y+8, -5), transform.rotation) as GameObject;
			manDieObj.name = "BossMasterDie";
			manDieObj.GetComponent<ManDie>().direction = direction;
			
			Instantiate(sndManDie).name = "SndManDie";
			
			Destroy(gameObject);
		}
	}
	
	void StopEndAnim()
	{
		// Runs even without a player. Both end states zero the speeds each frame. endDisappear
		// fades alpha by 4 per second, so a fully opaque sprite is gone in 0.25 s and then
		// destroyed, and end makes the animation stop happen only once.
		if(state == stop || state == endDisappear)
		{
			//停止移动
			hspeed = 0;
			vspeed = 0;
			
			//渐渐消失
			if(state == endDisappear)
			{	
				if(sp.color.a > 0)
				{
					sp.color = new Color(1,1,1, sp.color.a - 4 * Time.deltaTime);
				}
				else
				{
					Destroy(gameObject);
				}
			}
					
			//禁用动画播放器
			if(!end)
			{
				end = true;
				
				spAnim.Stop();
			}
		}
	}
	
	/// <summary>
	/// Starts the fight directly and skips StandBy's activePoint test; without it, floor 15 would
	/// need the player at x -1000 or less.
	/// </summary>
	void ToActive()
	{
		state = idle;
	}

}
