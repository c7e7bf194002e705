/*
 * Runs a boss that waits until the player passes an activation x, then walks toward them. Within
 * 200 units it throws one or two Boomerang children, waits until every one is caught, cools down,
 * and repeats. The state codes are standBy 0, forward 1, throwBoomerang 2 and coldDown 3. The
 * floor number picks its facing, its activation point and its x borders. It takes damage from
 * named player hit colliders. It dies when Data.enemyHP reaches 0, giving 3000 points, and on
 * floor 15 it wakes BossStrongMan.
 */
using UnityEngine;

public class BossBoomerang : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject boomerang, bossBoomerangDie, scoreGet, hit;
	bool die;

	public GameObject sndHitLimb, sndManDie;
	
	float score3000 = 3000;

	[System.NonSerialized]public int standBy;
	
	/// <summary>
	/// Public so BossBoomerangColMove can compare state against forward.
	/// </summary>
	[System.NonSerialized]public int forward = 1;
	[System.NonSerialized]public int throwBoomerang = 2;
	[System.NonSerialized]public int coldDown = 3;

	/// <summary>
	/// throwOutNum counts throws still to launch, throwHaveNum the total for this round, and
	/// throwBackNum the boomerangs not yet caught.
	/// </summary>
	int throwOutNum, throwHaveNum, throwBackNum, throwMode, throwStep;
	float throwTimer, throwBackTimer, boomerangy;
	float throwDistance = 200, throwDelay1 = 0.2f, throwDelay2 = 2.1f, throwBackDelay = 0.2f, boomerangx = 8;
	bool throwBack;

	int cdMode;
	float cdTimer, cdDelay = 1;
	
	float hitTimer;
	bool canHit = true, hitCombo;
	float hitDelay = 0.175f, hitComboTimer, hitComboDelay = 0.3f, hitBack = -16;
	
	float moveSpeed = 80;
	/// <summary>
	/// Floor 15 uses -1000, so StandBy only fires there if the player is at or left of x -1000;
	/// ToActive is the other way into forward.
	/// </summary>
	float activePoint = 792f, activePoint1 = 792, activePoint2 = 3192, activePoint3 = -1000;
	float bordRight = 1112, bordLeft = 54, bordRight1 = 1112, bordLeft1 = 54, bordRight2 = 3930, bordLeft2 = 2872, bordRight3 = 1112, bordLeft3 = 102, bordRight4 = 3882, bordLeft4 = 2872, bordRight5 = 3672, bordLeft5 = 2392;
	
	void Start()
	{
		pHitx = 10;
		
		// Any floor without a branch keeps the field initial values for activePoint and the
		// borders.
		if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5)
		{
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight1;
			bordLeft =  bordLeft1;
		}
		else if (Data.floor == 2 || Data.floor == 4)
		{
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight2;
			bordLeft = bordLeft2;
		}
		else if (Data.floor == 8 || Data.floor == 10 || Data.floor == 12)
		{
			direction = right;
			activePoint = activePoint1;
			bordRight = bordRight3;
			bordLeft =  bordLeft3;
		}
		else if (Data.floor == 9 || Data.floor == 11)
		{
			direction = left;
			activePoint = activePoint2;
			bordRight = bordRight4;
			bordLeft = bordLeft4;
		}
		else if (Data.floor == 15)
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
		if (GameObject.FindWithTag("Player"))
		{
			ThrowHitTimer();
			StandBy();
			Forward();
			ThrowBoomerang();
			CorrImage1();
			ColdDown();
			
			Move();
			CorrPosition();
			
			Die();
		}
		
		StopEndAnim();
	}
	
	void ThrowHitTimer()
	{
		if (throwTimer > 0)
		{
			throwTimer -= Time.deltaTime;
		}
		
		if (throwBackTimer > 0)
		{
			throwBackTimer -= Time.deltaTime;
		}
		
		if (cdTimer > 0)
		{
			cdTimer -= Time.deltaTime;
		}
		
		if (canHit == false)
		{
			if (hitTimer > 0)
			{hitTimer -= 1 * Time.deltaTime;}
			else
			{
				canHit = true;
				hitTimer = 0;
			}
		}
		
		if (hitCombo)
		{
			if (hitComboTimer > 0)
			{hitComboTimer -= Time.deltaTime;}
			else
			{
				hitCombo = false;
				hitComboTimer = 0;
			}
		}
	}
	
	void StandBy()
	{
		if (state == standBy)
		{
			GameObject Player = GameObject.FindWithTag("Player");
			
			// A right-facing boss activates when the player is at or left of activePoint, and a
			// left-facing one when the player is at or right of it.
			if ((direction == right && Player.transform.position.x <= activePoint) || (direction == left && Player.transform.position.x >= activePoint)) 
			{
				state = forward;
				spAnim.Play ("bossBoomerangWalk");
				
				// Every Enemy-tagged object is told ToBackward at the moment the boss activates.
				GameObject[] Enemy = GameObject.FindGameObjectsWithTag("Enemy");
				
				foreach (GameObject eachEnemy in Enemy)
				{
					eachEnemy.SendMessage("ToBackward");
				}
			}
		}
	}

	void ToBackward ()
	{
	}

	void Forward()
	{
		if (state == forward)
		{
			GameObject Player = GameObject.FindWithTag("Player");

			float distanceBetween;
			// Only horizontal distance counts, because both y values are zeroed.
			distanceBetween = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(Player.transform.position.x, 0));
			
			// Inside its border it walks until within 200 units. At the border it pauses the walk
			// animation and waits for the player to come in range.
			if ((direction == right && transform.position.x < bordRight) || (direction == left && transform.position.x > bordLeft))
			{
				if (distanceBetween > throwDistance)
				{hspeed += moveSpeed * Time.deltaTime * direction;}
				
				else
				{
					ToThrow();
				}
			}
			else
			{
				spAnim.Pause();
				
				hspeed = 0;
				if (distanceBetween <= throwDistance)
				{
					ToThrow();
				}
			}
		}
	}
	
	void ToThrow()
	{
		state = throwBoomerang;
		throwStep = 0;
		
		// Random.Range(0, 2) gives 0 or 1, so a round is one or two throws.
		throwOutNum = Random.Range(0, 2) + 1;
		throwHaveNum = throwOutNum;
		throwBackNum = throwOutNum;
	}
	
	void ThrowBoomerang()
	{
		if (state == throwBoomerang)
		{
			Throw1();
			Throw2(); 
			
			ThrowBacking();
			CorrImage1();
			ThrowEnd();
		}
	}
	
	void Throw1()
	{
		// Step 0 shows the wind-up sprite and sets a 0.2 s timer, and Throw2 releases once it
		// expires. With two throws the timing is: wind-up at 0 s, release at 0.2 s, second wind-up
		// at 2.3 s, second release at 2.5 s.
		if (throwTimer <= 0 && throwStep == 0)
		{
			throwStep = 1;
			throwTimer = throwDelay1;

			spAnim.Stop();
			throwMode = Random.Range(0, 2);

			if (throwMode == 0)
			{sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowUp1"), false);}
			else
			{sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowDown1"), false);}
		}
	}
	
	void Throw2() 
	{
		if (throwTimer <= 0 && throwStep == 1)
		{
			throwStep = 2;
			
			throwOutNum--;
			
			if (throwMode == 0)
			{
				// A high throw spawns 60 above the boss with pathMode 0, and a low throw 16 above
				// with pathMode 1, both 8 units ahead. Parenting under the boss lets the Boomerang
				// recognise its catcher, and lets CorrImage2 and Die find it by name.
				boomerangy = 60;
				GameObject Boomerang = Instantiate(boomerang, new Vector3 (transform.position.x + boomerangx * direction, transform.position.y + boomerangy, -1), transform.rotation) as GameObject;
				Boomerang.name = "Boomerang";
				Boomerang.GetComponent<Boomerang>().direction = direction;
				Boomerang.GetComponent<Boomerang>().pathMode = 0;
				Boomerang.transform.parent = gameObject.transform;
				
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowUp2"), false);
			}
			else
			{
				boomerangy = 16;
				GameObject Boomerang = Instantiate(boomerang, new Vector3 (transform.position.x + boomerangx * direction, transform.position.y + boomerangy, -1), transform.rotation) as GameObject;
				Boomerang.name = "Boomerang";
				Boomerang.GetComponent<Boomerang>().direction = direction;
				Boomerang.GetComponent<Boomerang>().pathMode = 1;
				Boomerang.transform.parent = gameObject.transform;

				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowDown2"), false);
			}

			// A second pending throw returns to step 0 with the 2.1 s delay.
			if(throwOutNum >= 1)
			{
				throwStep = 0;
				throwTimer = throwDelay2;
			}
		}
	}
	
	/// <summary>
	/// Boomerang calls this by SendMessage when it is caught on the way back.
	/// </summary>
	void ThrowBackUp()
	{
		ThrowBack();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowUp1"), false);
	}
	
	void ThrowBackDown()
	{
		ThrowBack();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowDown1"), false);
	}
	
	/// <summary>
	/// The throwBack flag holds the catch sprite for 0.2 s, during which CorrImage1 leaves the
	/// sprite alone.
	/// </summary>
	void ThrowBack()
	{
		throwBack = true;
		throwBackNum--;
		
		throwBackTimer = throwBackDelay;
	}
	
	void ThrowBacking()
	{
		if (throwBack && throwBackTimer <= 0)
		{
			throwBack = false;
		}
	}
	
	/// <summary>
	/// Once exactly one boomerang is still out (a single throw, or two thrown and one caught), the
	/// sprite follows that boomerang's height.
	/// </summary>
	void CorrImage1()
	{
		if (!throwBack)
		{
			if (throwHaveNum == 1) 
			{
				CorrImage2();
			}
			else if (throwHaveNum == 2 && throwBackNum == 1)
			{
				CorrImage2();
			}
		}
	}
	
	
	void CorrImage2()
	{
		if (transform.Find("Boomerang"))
		{
			// -42 is the midpoint of the boomerang's ceiling (-20) and ground (-64).
			if (transform.Find("Boomerang").gameObject.transform.position.y >= -42)
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowUp2"), false);
			}
			else
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName ("BossBoomerangThrowDown2"), false);
			}
		}
	}
	
	void ThrowEnd()
	{
		// The round ends only when every boomerang is caught and the last catch pose has elapsed.
		if (throwBack == false && throwBackNum == 0)
		{
			state = coldDown;
			cdTimer = cdDelay;
			throwStep = 0;
			throwTimer = 0;
			throwBackTimer = 0;
			
			// Retreating (cdMode 1) is only possible while not already at the rear border;
			// otherwise the boss stands still for the cooldown.
			if ((direction == right && transform.position.x > bordLeft)
			    || (direction == left && transform.position.x < bordRight))
			{cdMode = Random.Range(0, 2);}
			else
			{cdMode = 0;}
			
			if (cdMode == 1)
			{spAnim.Play("bossBoomerangWalk");}
		}
	}
	
	void ColdDown()
	{
		if (state == coldDown)
		{
			if (cdTimer > 0)
			{
				if (cdMode == 1)
				{
					if ((direction == right && transform.position.x > bordLeft) 
					    || (direction == left && transform.position.x < bordRight))
					{hspeed += moveSpeed * Time.deltaTime * direction * -1;}
				}
			}
			else
			{
				GameObject Player = GameObject.FindWithTag("Player");
				float distanceBetween;
				distanceBetween = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(Player.transform.position.x, 0));
				
				// After the cooldown the boss walks on if the player is farther than 200 units, or
				// throws again at once if not.
				if (distanceBetween > throwDistance)
				{
					state = forward;
					spAnim.Play("bossBoomerangWalk");
				}
				
				else
				{
					ToThrow();
				}
			}
		}
	}
	
	void CorrPosition()
	{
		// Clamps x to [bordLeft, bordRight], for example [2872, 3930] on floor 2.
		if (transform.position.x < bordLeft)
		{
			MoveX(bordLeft);
		}
		if (transform.position.x > bordRight)
		{
			MoveX(bordRight);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (GameObject.FindWithTag("Player") && canHit)
		{
			// Damage per move: kick 17.5, punch 25.5, squat kick 17.5, squat punch 25.5, jump kick
			// 51. Each sets hitx and hity before calling HitEff.
			if (other.gameObject.name == "UncleColKick")
			{
				Data.enemyHP -= 17.5f;
				Hit();
				hitx = pHitx * direction;
				hity = 40;
				HitEff(hit);
			}
			if (other.gameObject.name == "UncleColPunch")
			{
				Data.enemyHP -= 25.5f;
				Hit();
				hitx = pHitx * direction;
				hity = 36;
				HitEff(hit);
			}
			if (other.gameObject.name == "UncleColSquatKick")
			{
				Data.enemyHP -= 17.5f;
				Hit();
				hitx = pHitx * direction;
				hity = 8;
				HitEff(hit);
			}
			if (other.gameObject.name == "UncleColSquatPunch")
			{
				Data.enemyHP -= 25.5f;
				Hit();
				hitx = pHitx * direction;
				hity = 28;
				HitEff(hit);
			}
			if (other.gameObject.name == "UncleColJumpKick")
			{
				Data.enemyHP -= 51;
				Hit();
				hitx = pHitx * direction;
				hity = 52;
				HitEff(hit);
			}
		}
	}
	
	void Hit()
	{
		// Blocks further hits for 0.175 s.
		canHit = false;
		hitTimer = hitDelay;
		
		Instantiate(sndHitLimb).name = "SndHitLimb";
		
		// A hit within 0.3 s of the previous one shifts the boss 16 units opposite its facing. The
		// combo timer restarts on every hit, so a fast chain keeps pushing it back.
		if (!hitCombo)
		{hitCombo = true;}
		else
		{transform.Translate(hitBack * direction, 0, 0);}
		
		hitComboTimer = hitComboDelay;
	}
	
	void Die()
	{
		// && binds tighter than ||, so the boss dies at HP ≤ 0 on any floor but 15, and on floor
		// 15 only once no BossRod object remains.
		if(Data.enemyHP <= 0 && Data.floor != 15 || Data.enemyHP <= 0 && Data.floor == 15 && !GameObject.Find("BossRod"))
		{
			die = true;
			scorex = scorex * direction * -1;
			Score(scoreGet, score3000);
			
			int i = 0; 
			// Detaches up to two Boomerang children, the most one round throws, so they are not
			// destroyed along with the boss.
			for (i = 0; i < 2; i++)
			{
				if (transform.Find("Boomerang"))
				{
					transform.Find("Boomerang").gameObject.transform.parent = null;
				}
			}

			if (Data.floor == 15)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<Floor>().exBossNum--;
				GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;
				GameObject.Find("BossStrongMan").SendMessage("ToActive");
			}
			
			GameObject BossBoomerangDie = Instantiate (bossBoomerangDie, new Vector3 (transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
			BossBoomerangDie.name = "BossBoomerangDie";
			BossBoomerangDie.GetComponent<ManDie>().direction = direction;
			
			Instantiate(sndManDie).name = "SndManDie";
			
			Destroy(gameObject);
		}
	}
	
	void StopEndAnim()
	{
		if (state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
			
			if (state == endDisappear)
			{
				if (sp.color.a > 0)
				{
					sp.color = new Color (1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				}
				else
				{
					Destroy(gameObject);
				}
			}
			
			if (!end)
			{
				end = true;
				spAnim.Stop();
			}
		}
	}
	
	/// <summary>
	/// A message entry into the forward state that bypasses the StandBy activation check.
	/// </summary>
	void ToActive()
	{
		state = forward;
		spAnim.Play("bossBoomerangWalk");
	}
}
