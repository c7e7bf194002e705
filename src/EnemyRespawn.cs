/*
 * Runs enemy spawning for one level. Start sets the spawn borders and places the boss prefabs for
 * the current Data.floor, and Update, once active is set, ticks every countdown and then calls
 * each per-floor routine; most of these return at once unless Data.floor matches their floor. A
 * routine fires when its countdown reaches zero (the inherited timer, or timer1 to timer3), calls
 * an inherited Rspn helper, and resets that countdown to a new random delay. Many spawns are held
 * back until the boss named by bossName is far enough from this object's x on one side, and
 * Data.cycle loosens that hold and shortens some delays. Once gameTimer runs out, a second stream
 * with a shrinking interval starts.
 */
using UnityEngine;

public class EnemyRespawn : RespawnSystem {
	public GameObject man;
	public GameObject knifeMan;
	public GameObject child;
	public GameObject snakeDown;
	public GameObject dragonDown;
	public GameObject bomb;
	public GameObject bee;
	public GameObject bossRod;
	public GameObject bossBoomerang;
	public GameObject bossStrongMan;
	public GameObject bossMagic;
	public GameObject bossMaster;
	public GameObject knife;
	public GameObject jiangShi;
	public GameObject zombie;
	public GameObject zomDog;
	public GameObject bossMagicEx1;
	public GameObject bossJiangShi;
	
	/// <summary>
	/// Name passed to GameObject.Find to test whether the floor's boss still exists and where it
	/// stands; it must match the name given to the spawned boss in Start or RspnJS.
	/// </summary>
	string bossName = string.Empty;
	/// <summary>
	/// Seconds MyTimer counts down before drive becomes true and the DriveRsp* streams start.
	/// </summary>
	float gameTimer = 120;
	/// <summary>
	/// Update does nothing until this is true; Active sets it.
	/// </summary>
	[System.NonSerialized] public bool active;
	/// <summary>
	/// Interval for the drive stream; each drive spawn lowers it by 0.5 with a floor of 2, so the
	/// gaps run 10, 9.5, 9 and so on, and reach 2 after sixteen spawns.
	/// </summary>
	float driveDelay = 10;
	/// <summary>
	/// Bounds for TimerDelay2 and ExTimerDelay1, lowered in Start by 0.05 per Data.cycle; with
	/// cycle 2 the delay is drawn from 1.9 to 2.9 seconds.
	/// </summary>
	float timerDelay2a = 2;
	float timerDelay2b = 3;
	/// <summary>
	/// Latch so BossDelay resets the countdowns only once per boss; RspnJS clears it.
	/// </summary>
	bool bossDelay;
	/// <summary>
	/// Counts regular groups; on the fourth (third in RspnMCK2) a larger group is spawned and the
	/// count returns to 0.
	/// </summary>
	int wave;
	bool drive;
	float driveTimer;
	/// <summary>
	/// Latch so RspnJiangShi places its enemy only on the first active frame.
	/// </summary>
	bool rspnJiangShi;
	
	/// <summary>
	/// Countdowns used by the extra floors; timer2 and timer3 start at 7, so those streams wait 7
	/// seconds unless BossDelay or floor 12 overrides them.
	/// </summary>
	[System.NonSerialized]
	public float timer1;
	[System.NonSerialized]
	public float timer2 = 7;
	[System.NonSerialized]
	public float timer3 = 7;
	
	void Start () {
		timer = 0;
		// Shorten the floor-2 style delays as the cycle rises; this runs once, so the values are
		// fixed for the level.
		timerDelay2a -= 0.05f * Data.cycle;
		timerDelay2b -= 0.05f * Data.cycle;
		
		if (Data.floor == 12)
			timer2 = 4;
		
		// Floors not listed here leave the inherited border values unchanged.
		if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5 ||
			Data.floor == 8 || Data.floor == 10 || Data.floor == 12) {
			bordRspnRight = 3672;
			bordRspnLeft = 1752;
		} else if (Data.floor == 2 || Data.floor == 4 || Data.floor == 9 ||
			Data.floor == 11) {
			bordRspnRight = 2232;
			bordRspnLeft = 312;
		}
		
		// Each boss is renamed to match bossName because Instantiate otherwise appends "(Clone)",
		// and GameObject.Find would no longer locate it.
		if (Data.floor == 1) {
			bossName = "BossRod";
			GameObject bossRodObj = Instantiate(bossRod, new Vector3(408, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossRodObj.name = "BossRod";
			bossRodObj.GetComponent<BossRod>().direction = right;
		}
		if (Data.floor == 2) {
			bossName = "BossBoomerang";
			GameObject bossBoomerangObj = Instantiate(bossBoomerang, new Vector3(3576, -80, 20),
										transform.rotation) as GameObject;
			bossBoomerangObj.name = "BossBoomerang";
			bossBoomerangObj.GetComponent<BossBoomerang>().direction = left;
		}
		if (Data.floor == 3) {
			bossName = "BossStrongMan";
			GameObject bossStrongManObj = Instantiate(bossStrongMan, new Vector3(408, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossStrongManObj.name = "BossStrongMan";
			bossStrongManObj.GetComponent<BossStrongMan>().direction = right;
		}
		if (Data.floor == 4) {
			bossName = "BossMagic";
			GameObject bossMagicObj = Instantiate(bossMagic, new Vector3(3576, -80, transform.position.z),
										transform.rotation) as GameObject;
			bossMagicObj.name = "BossMagic";
			bossMagicObj.GetComponent<BossMagic>().direction = left;
		}
		if (Data.floor == 5) {
			bossName = "BossMaster";
			GameObject bossMasterObj = Instantiate(bossMaster, new Vector3(408, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMasterObj.name = "BossMaster";
			bossMasterObj.GetComponent<BossMaster>().direction = right;
		}
		// Floor 8 adds a BossMagicEx1, but bossName stays BossRod, so every boss check on this
		// floor follows the rod boss only.
		if (Data.floor == 8) {
			bossName = "BossRod";
			GameObject bossRodObj = Instantiate(bossRod, new Vector3(408, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossRodObj.name = "BossRod";
			bossRodObj.GetComponent<BossRod>().direction = right;
			GameObject bossMagicEx1Obj = Instantiate(bossMagicEx1, new Vector3(360, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMagicEx1Obj.name = "BossMagicEx1";
			bossMagicEx1Obj.GetComponent<BossMagicEx1>().direction = right;
		}
		if (Data.floor == 9) {
			bossName = "BossBoomerang";
			GameObject bossBoomerangObj = Instantiate(bossBoomerang, new Vector3(3576, -80, 20),
										transform.rotation) as GameObject;
			bossBoomerangObj.name = "BossBoomerang";
			bossBoomerangObj.GetComponent<BossBoomerang>().direction = left;
			GameObject bossMagicEx1Obj = Instantiate(bossMagicEx1, new Vector3(3624, -80, transform.position.z),
										transform.rotation) as GameObject;
			bossMagicEx1Obj.name = "BossMagicEx1";
			bossMagicEx1Obj.GetComponent<BossMagicEx1>().direction = left;
		}
		if (Data.floor == 10) {
			bossName = "BossStrongMan";
			GameObject bossStrongManObj = Instantiate(bossStrongMan, new Vector3(408, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossStrongManObj.name = "BossStrongMan";
			bossStrongManObj.GetComponent<BossStrongMan>().direction = right;
			GameObject bossMagicEx1Obj = Instantiate(bossMagicEx1, new Vector3(360, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMagicEx1Obj.name = "BossMagicEx1";
			bossMagicEx1Obj.GetComponent<BossMagicEx1>().direction = right;
		}
		if (Data.floor == 11) {
			bossName = "BossMaster";
			GameObject bossMasterObj = Instantiate(bossMaster, new Vector3(3576, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMasterObj.name = "BossMaster";
			bossMasterObj.GetComponent<BossMaster>().direction = left;
			GameObject bossMagicEx1Obj = Instantiate(bossMagicEx1, new Vector3(3624, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMagicEx1Obj.name = "BossMagicEx1";
			bossMagicEx1Obj.GetComponent<BossMagicEx1>().direction = left;
		}
		if (Data.floor == 12) {
			bossName = "BossMagic";
			GameObject bossMagicObj = Instantiate(bossMagic, new Vector3(408, -80, transform.position.z),
										transform.rotation) as GameObject;
			bossMagicObj.name = "BossMagic";
			bossMagicObj.GetComponent<BossMagic>().direction = right;
		}
		// Floor 15 places six bosses along the level, all facing right, and does not assign
		// bossName.
		if (Data.floor == 15) {
			GameObject bossRodObj = Instantiate(bossRod, new Vector3(3352, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossRodObj.name = "BossRod";
			bossRodObj.GetComponent<BossRod>().direction = right;
			GameObject bossBoomerangObj = Instantiate(bossBoomerang, new Vector3(2712, -80, 20),
										transform.rotation) as GameObject;
			bossBoomerangObj.name = "BossBoomerang";
			bossBoomerangObj.GetComponent<BossBoomerang>().direction = right;
			GameObject bossStrongManObj = Instantiate(bossStrongMan, new Vector3(2072, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossStrongManObj.name = "BossStrongMan";
			bossStrongManObj.GetComponent<BossStrongMan>().direction = right;
			GameObject bossMagicObj = Instantiate(bossMagic, new Vector3(1432, -80, transform.position.z),
										transform.rotation) as GameObject;
			bossMagicObj.name = "BossMagic";
			bossMagicObj.GetComponent<BossMagic>().direction = right;
			GameObject bossMasterObj = Instantiate(bossMaster, new Vector3(792, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossMasterObj.name = "BossMaster";
			bossMasterObj.GetComponent<BossMaster>().direction = right;
			GameObject bossJiangShiObj = Instantiate(bossJiangShi, new Vector3(152, -80, transform.position.z),
									transform.rotation) as GameObject;
			bossJiangShiObj.name = "BossJiangShi";
			bossJiangShiObj.GetComponent<BossJiangShi>().direction = right;
		}
	}
	
	/// <summary>
	/// Countdowns tick before the spawn checks, so a countdown that reaches zero this frame fires
	/// in the same frame.
	/// </summary>
	void Update() {
		if (active) {
			Timer();
			MyTimer();
			BossDelay();
			
			Floor1();
			Floor2();
			Floor3();
			Floor4();
			Floor5();
			RspnJiangShi();
			
			ExFloor1();
			ExFloor2();
			ExFloor3();
			ExFloor4();
			ExFloor5();
		}
	}
	
	void MyTimer() {
		// Countdowns are reduced only while positive, so they can stop slightly below zero; every
		// check uses <= 0 for that reason.
		if (!drive) {
			if (gameTimer > 0) {
				gameTimer -= Time.deltaTime;
			} else
				drive = true;
		}
		
		if (driveTimer > 0)
			driveTimer -= Time.deltaTime;
		if (timer1 > 0)
			timer1 -= Time.deltaTime;
		if (timer2 > 0)
			timer2 -= Time.deltaTime;
		if (timer3 > 0)
			timer3 -= Time.deltaTime;
	}
	
	//--- Boss Delay -------------------------------------------------
	void BossDelay() {
		// The inner if is the whole body of the outer one. When the boss can no longer be found,
		// all four countdowns are cut to 1 to 2 seconds so spawning resumes soon after it is gone.
		if (!bossDelay)
		if (!GameObject.Find(bossName)) {
			bossDelay = true;
			timer = Random.Range(1f, 2f);
			
			timer1 = Random.Range(1f, 2f);
			timer2 = Random.Range(1f, 2f);
			timer3 = Random.Range(1f, 2f);
		}
	}
	
	//--- Floor 1 Respawn --------------------------------------------
	void Floor1() {
		// Step 0 makes a single opening spawn, and step 1 repeats groups. On cycles up to 1, a
		// group waits while the boss is found and is not more than 340 left of this object; for
		// example, with this object at x 2000 the boss must be below 1660. From cycle 2 on, the
		// boss position is ignored.
		if (Data.floor == 1) {
			if (step == 0 && timer <= 0) {
				step++;
				RspnManStart(man);
				TimerDelay1();
			} else if (step == 1 && timer <= 0) {
				if (Data.cycle <= 1 && GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
						RspnManKnife();
					}
				} else {
					RspnManKnife();
				}
			}
			DriveRspnKnife();
		}
	}
	
	/// <summary>
	/// Groups 1 to 3 are single men, and the fourth adds a knife man; the 5 to 6 second delay is
	/// set after every group.
	/// </summary>
	void RspnManKnife() {
		wave++;
		if (wave < 4) {
			RspnMan1(man);
		} else if (wave == 4) {
			wave = 0;
			RspnManKnife1(man, knifeMan);
		}
		TimerDelay1();
	}
	
	/// <summary>
	/// Shared by floors 1, 3, 5, 8, 10 and 12; only one of them runs per level, so driveTimer and
	/// driveDelay are never shared in practice.
	/// </summary>
	void DriveRspnKnife() {
		if (drive && driveTimer <= 0) {
			RspnKnife(knife);
			driveTimer = driveDelay;
			driveDelay -= 0.5f;
			
			if (driveDelay < 2)
				driveDelay = 2;
		}
	}
	
	void TimerDelay1() {
		timer = Random.Range(5f, 6f);
	}
	
	//--- Floor 2 Respawn --------------------------------------------
	void Floor2() {
		// Same pattern as floor 1, but with two opening steps on the short delay, and the boss
		// must be more than 340 to the right.
		if (Data.floor == 2) {
			if (step == 0 && timer <= 0) {
				step++;
				RspnSnakeStart(snakeDown);
				TimerDelay2();
			} else if (step == 1 && timer <= 0) {
				step++;
				RspnDragon(dragonDown);
				TimerDelay2();
			} else if (step == 2 && timer <= 0) {
				if (Data.cycle <= 1 && GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x > transform.position.x + 320 + 20) {
						RspnSDBMCK();
					}
				} else {
					RspnSDBMCK();
				}
			}
			DriveRspnSnake();
		}
	}
	
	void DriveRspnSnake() {
		if (drive && driveTimer <= 0) {
			RspnSnake(snakeDown);
			driveTimer = driveDelay;
			driveDelay -= 0.5f;
			
			if (driveDelay < 2)
				driveDelay = 2;
		}
	}
	
	void TimerDelay2() {
		timer = Random.Range(timerDelay2a, timerDelay2b);
	}
	
	/// <summary>
	/// Left of x 1912, Random.Range(0, 4) gives 0 to 3: a snake for 0 or 1 (half the time), a
	/// dragon for 2 and a bomb for 3, each followed by the short delay. From x 1912 on, it switches
	/// to man and child groups on the 5 to 6 second delay.
	/// </summary>
	void RspnSDBMCK() {
		if (transform.position.x < 1912f) {
			int i = Random.Range(0, 4);
			if (i == 0 || i == 1) {
				RspnSnake(snakeDown);
				TimerDelay2();
			} else if (i == 2) {
				RspnDragon(dragonDown);
				TimerDelay2();
			} else if (i == 3) {
				RspnBomb(bomb);
				TimerDelay2();
			}
		} else {
			wave++;
			if (wave < 4) {
				RspnManChild1(man, child);
			} else if (wave == 4) {
				wave = 0;
				RspnManChildKnife1(man, child, knifeMan);
			}
			TimerDelay1();
		}
	}
	
	void RspnMCK1() {
		wave++;
		if (wave < 4) {
			RspnManChild1(man, child);
		} else if (wave == 4) {
			wave = 0;
			RspnManChildKnife1(man, child, knifeMan);
		}
		TimerDelay1();
	}
	
	//--- Floor 3 Respawn --------------------------------------------
	void Floor3() {
		// Floor 3 uses three-group cycles through RspnMCK2 and the 5.5 to 6.5 second delay.
		if (Data.floor == 3) {
			if (step == 0 && timer <= 0) {
				step++;
				RspnManChildStart(man, child);
				TimerDelay3();
			} else if (step == 1 && timer <= 0) {
				if (Data.cycle <= 1 && GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
						RspnMCK2();
					}
				} else {
					RspnMCK2();
				}
			}
			DriveRspnKnife();
		}
	}
	
	/// <summary>
	/// Used by floors 3, 4 and 5. Groups 1 and 2 are a man with a child, and group 3 adds a knife
	/// man and resets the count.
	/// </summary>
	void RspnMCK2() {
		wave++;
		if (wave < 3) {
			RspnManChild2(man, child);
		} else if (wave == 3) {
			wave = 0;
			RspnManChildKnife2(man, child, knifeMan);
		}
		TimerDelay3();
	}
	
	void TimerDelay3() {
		timer = Random.Range(5.5f, 6.5f);
	}
	
	//--- Floor 4 Respawn --------------------------------------------
	void Floor4() {
		// Floor 4 has no opening step; groups start only once this object is past x 1912, and the
		// boss must be more than 340 to the right.
		if (Data.floor == 4) {
			if (transform.position.x > 1912f && timer <= 0) {
				if (Data.cycle <= 1 && GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x > transform.position.x + 320 + 20) {
						RspnMCK2();
					}
				} else {
					RspnMCK2();
				}
			}
			DriveRspnSnake();
		}
	}
	
	//--- Floor 5 Respawn --------------------------------------------
	void Floor5() {
		// Raising wave here means the first RspnMCK2 call brings it to 2, so the first knife group
		// comes after one regular group instead of two. The boss check on this floor applies on
		// every cycle.
		if (Data.floor == 5) {
			if (step == 0 && timer <= 0) {
				step++;
				wave++;
				RspnManChildStart2(man, child);
				TimerDelay3();
			} else if (step == 1 && timer <= 0) {
				if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
						RspnMCK2();
					}
				} else {
					RspnMCK2();
				}
			}
			DriveRspnKnife();
		}
	}
	
	void RspnJiangShi() {
		if (!rspnJiangShi) {
			rspnJiangShi = true;
			// Floors 8 and 10 bring this enemy in from x 4302 moving left, and floors 9 and 11
			// from x -318 moving right.
			if (Data.floor == 8 || Data.floor == 10) {
				GameObject jiangShiObj = Instantiate(jiangShi, new Vector3(4302, -80, transform.position.z),
										transform.rotation) as GameObject;
				jiangShiObj.name = "JiangShi";
				jiangShiObj.GetComponent<JiangShi>().direction = left;
			} else if (Data.floor == 9 || Data.floor == 11) {
				GameObject jiangShiObj = Instantiate(jiangShi, new Vector3(-318, -80, transform.position.z),
										transform.rotation) as GameObject;
				jiangShiObj.name = "JiangShi";
				jiangShiObj.GetComponent<JiangShi>().direction = right;
			}
		}
	}
	
	//--- Extra Floor 1 Respawn --------------------------------------
	void ExFloor1() {
		// On cycles up to 1, zombies come from the left only once the boss is more than 500 behind
		// (320 + 20 + 160); from cycle 2 they come from the right while the boss is nearer. With
		// no boss found, Zombie1 is used.
		if (Data.floor == 8) {
			if (timer1 <= 0) {
				if (Data.cycle <= 1) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x < transform.position.x - 320 - 20 - 160) {
							ZombieLeft();
						}
					} else
						Zombie1();
				} else if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20 - 160) {
						ZombieLeft();
					} else {
						ZombieRight();
					}
				} else
					Zombie1();
			}
			// On cycles up to 2, snakes spawn only while the boss can be found and is more than
			// 340 to the left; from cycle 3 they spawn on every expiry.
			if (timer2 <= 0) {
				if (Data.cycle <= 2) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
							Snake2();
						}
					}
				} else
					Snake2();
			}
			DriveRspnKnife();
		}
	}
	
	/// <summary>
	/// Each zombie helper restarts timer1 at 4 to 6 seconds.
	/// </summary>
	void ZombieLeft() {
		RspnZombieLeft(zombie);
		timer1 = Random.Range(4f, 6f);
	}
	
	void ZombieRight() {
		RspnZombieRight(zombie);
		timer1 = Random.Range(4f, 6f);
	}
	
	void Zombie1() {
		RspnZombie1(zombie);
		timer1 = Random.Range(4f, 6f);
	}
	
	/// <summary>
	/// Snakes on the extra floors repeat every 5 to 7 seconds through timer2.
	/// </summary>
	void Snake2() {
		RspnSnake2(snakeDown);
		timer2 = Random.Range(5f, 7f);
	}
	
	//--- Extra Floor 2 Respawn --------------------------------------
	void ExFloor2() {
		// The floor-2 opening steps again, driven by timer1. The boss check is mirrored: it must
		// be more than 500 to the right. Left of x 1912 the snake, dragon and bomb mix is used,
		// and past it zombies come instead.
		if (Data.floor == 9) {
			if (step == 0 && timer1 <= 0) {
				step++;
				RspnSnakeStart(snakeDown);
				ExTimerDelay1();
			} else if (step == 1 && timer1 <= 0) {
				step++;
				RspnDragon(dragonDown);
				ExTimerDelay1();
			} else if (step == 2 && timer1 <= 0) {
				if (Data.cycle <= 1) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x > transform.position.x + 320 + 20 + 160) {
							if(transform.position.x < 1912f) {
								ExRspnSDB();
							} else {
								ZombieRight();
							}
						}
					} else {
						if(transform.position.x < 1912f) {
							ExRspnSDB();
						} else {
							Zombie1();
						}
					}
				} else if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x > transform.position.x + 320 + 20 + 160) {
						if(transform.position.x < 1912f) {
							ExRspnSDB();
						} else {
							ZombieRight();
						}
					} else {
						ZombieLeft();
					}
				} else {
					if(transform.position.x < 1912f) {
						ExRspnSDB();
					} else {
						Zombie1();
					}
				}
			}
			// On cycles up to 2, a zombie dog waits while the boss is found and not more than 340
			// to the right.
			if (timer2 <= 0) {
				if (Data.cycle <= 2) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x > transform.position.x + 320 + 20) {
							ZomDog();
						}
					} else
						ZomDog();
				} else
					ZomDog();
			}
		}
	}
	
	/// <summary>
	/// Same bounds as TimerDelay2, but writes timer1, so the floor-9 stream does not touch the
	/// inherited timer.
	/// </summary>
	void ExTimerDelay1() {
		timer1 = Random.Range(timerDelay2a, timerDelay2b);
	}
	
	/// <summary>
	/// Same 2-in-4 snake, 1-in-4 dragon and 1-in-4 bomb split as RspnSDBMCK, without the position
	/// branch.
	/// </summary>
	void ExRspnSDB() {
		int i = Random.Range(0, 4);
		if (i == 0 || i == 1) {
			RspnSnake(snakeDown);
			ExTimerDelay1();
		} else if (i == 2) {
			RspnDragon(dragonDown);
			ExTimerDelay1();
		} else if (i == 3) {
			RspnBomb(bomb);
			ExTimerDelay1();
		}
	}
	
	/// <summary>
	/// Zombie dogs come every 10 to 12 seconds through timer2.
	/// </summary>
	void ZomDog() {
		RspnZomDog(zomDog);
		timer2 = Random.Range(10f, 12f);
	}
	
	//--- Extra Floor 3 Respawn --------------------------------------
	void ExFloor3() {
		// Zombies follow the floor 8 rules. On the timer2 stream, early cycles with no boss give
		// only zombie dogs; otherwise snakes and dogs are mixed.
		if (Data.floor == 10) {
			if (timer1 <= 0) {
				if (Data.cycle <= 1) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x < transform.position.x - 320 - 20 - 160) {
							ZombieLeft();
						}
					} else
						Zombie1();
				} else if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20 - 160) {
						ZombieLeft();
					} else {
						ZombieRight();
					}
				} else
					Zombie1();
			}
			if (timer2 <= 0) {
				if (Data.cycle <= 2) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
							SnakeZomDog();
						}
					} else
						ZomDog();
				} else
					SnakeZomDog();
			}
			DriveRspnKnife();
		}
	}
	
	/// <summary>
	/// Random.Range(0, 2) returns 0 or 1, so a snake or a dog each come half the time; the delay is
	/// 6 to 8 seconds either way.
	/// </summary>
	void SnakeZomDog() {
		int i = Random.Range(0, 2);
		if (i == 0) {
			RspnSnake2(snakeDown);
		} else if (i == 1) {
			RspnZomDog(zomDog);
		}
		timer2 = Random.Range(6f, 8f);
	}
	
	//--- Extra Floor 4 Respawn --------------------------------------
	void ExFloor4() {
		// Floor 11 mirrors floor 8 to the right, and zombies start only past x 1912.
		if (Data.floor == 11) {
			if (transform.position.x > 1912f && timer1 <= 0) {
				if (Data.cycle <= 1) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x > transform.position.x + 320 + 20 + 160) {
							ZombieRight();
						}
					} else
						Zombie1();
				} else if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x > transform.position.x + 320 + 20 + 160) {
						ZombieRight();
					} else {
						ZombieLeft();
					}
				} else
					Zombie1();
			}
			if (timer2 <= 0) {
				if (Data.cycle <= 2) {
					if (GameObject.Find(bossName)) {
						GameObject bossObj = GameObject.Find(bossName);
						if (bossObj.transform.position.x > transform.position.x + 320 + 20) {
							ZomDog();
						}
					} else
						ZomDog();
				} else
					ZomDog();
			}
		}
	}
	
	//--- Extra Floor 5 Respawn --------------------------------------
	void ExFloor5() {
		if (Data.floor == 12) {
			// While the boss is found at or right of this.x - 500, all three countdowns are held
			// at 1, 4 and 2 each frame, overriding MyTimer. With this object at x 2000, a boss at
			// 1600 holds them and a boss at 1400 releases them, after which they count down from
			// those values.
			if (GameObject.Find(bossName)) {
				GameObject bossObj = GameObject.Find(bossName);
				if (bossObj.transform.position.x >= transform.position.x - 320 - 20 - 160) {
					timer1 = 1;
					timer2 = 4;
					timer3 = 2;
				}
			}
			if (timer1 <= 0) {
				if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20 - 160) {
						Zombie2();
					}
				} else
					Zombie2();
			}
			// Once the boss is gone, this stream spawns only bombs.
			if (timer2 <= 0) {
				if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
						ExRspnSDB2();
					}
				} else
					ExRspnBomb();
			}
			if (timer3 <= 0) {
				if (GameObject.Find(bossName)) {
					GameObject bossObj = GameObject.Find(bossName);
					if (bossObj.transform.position.x < transform.position.x - 320 - 20) {
						ZomDog2();
					}
				} else
					ZomDog2();
			}
			DriveRspnKnife();
		}
	}
	
	/// <summary>
	/// The floor-12 zombie variant also restarts timer1 at 4 to 6 seconds.
	/// </summary>
	void Zombie2() {
		RspnZombie2(zombie);
		timer1 = Random.Range(4f, 6f);
	}
	
	/// <summary>
	/// Same split as ExRspnSDB, but with the variant-2 helpers and a 4 to 6 second timer2.
	/// </summary>
	void ExRspnSDB2() {
		int i = Random.Range(0, 4);
		if (i == 0 || i == 1) {
			RspnSnake2(snakeDown);
			ExTimerDelay2();
		} else if (i == 2) {
			RspnDragon2(dragonDown);
			ExTimerDelay2();
		} else if (i == 3) {
			RspnBomb2(bomb);
			ExTimerDelay2();
		}
	}
	
	void ExRspnBomb() {
		RspnBomb2(bomb);
		ExTimerDelay2();
	}
	
	void ExTimerDelay2() {
		timer2 = Random.Range(4f, 6f);
	}
	
	void ZomDog2() {
		RspnZomDog(zomDog);
		timer3 = Random.Range(10f, 12f);
	}
	
	/// <summary>
	/// Clears bossDelay and points bossName at the new boss, so BossDelay will cut the countdowns
	/// again once this boss is gone. The boss is placed at x -78 facing right.
	/// </summary>
	void RspnJS() {
		bossDelay = false;
		bossName = "BossJiangShi";
		GameObject bossJiangShiObj = Instantiate(bossJiangShi, new Vector3(-78, -80, transform.position.z),
								transform.rotation) as GameObject;
		bossJiangShiObj.name = "BossJiangShi";
		bossJiangShiObj.GetComponent<BossJiangShi>().direction = right;
	}
	
	void Test() {
		// Restarts the inherited timer at 1.5 seconds whenever it has run out.
		if (timer <= 0) {
			timer = 1.5f;
		}
	}
	
	/// <summary>
	/// Update ignores every spawn routine until this has set active.
	/// </summary>
	void Active() {
		active = true;
	}
}
