/*
 * Runs one floor scene. On Start it reads Data.floor to choose the layout prefabs, camera bounds,
 * facing direction and clear point, and to pick an opening, an explanation screen or a normal
 * start. Each frame, Update runs a fixed series of small state machines: uncle entry, camera slide
 * to the clear point, HP-to-score tally, openings, explanation, ending, pause, player death, scene
 * change and the extra-boss check. Each machine does nothing until its own flag is set; then it
 * advances a step counter whenever its countdown is at or below zero. Every exit path spawns a
 * fade-out, and FadeOutFinish arms NextScene, which maps the current floor to the next floor or
 * scene through the static Data.
 */
using UnityEngine;
 
public class Floor : GameSystem
{
 
public GameObject tileNumL;
public GameObject tileNumR;
public GameObject tileStairL;
public GameObject tileStairR;
public GameObject beeBoxDown;
public GameObject beeBoxUp;
	
public GameObject textFloor;
	 
public GameObject textGameOver;
	
public GameObject startUncle;
	
public GameObject pauseScreen;
	
public GameObject fadeOut;
	
public GameObject sndScore;
	
public GameObject helpTextSaveFamily;
public GameObject helpTextHelp;
public GameObject helpWife;
public GameObject helpSon;
public GameObject helpUncle;
public GameObject helpTextWifeSon;
public GameObject sndBossLaugh;
	
public GameObject runTextEscapeTower;
public GameObject runTextWifeSon;
public GameObject runWife;
public GameObject runSon;
public GameObject runUncle;
public GameObject runJiangShi;
public GameObject runBossMagic;
public GameObject runTextKillThem;
	
public GameObject opFamily;
	
public GameObject f5Wife;
public GameObject f5Son;
public GameObject f5Family;
public GameObject wFadeOut;
	
public GameObject exOpObj;
public GameObject exF5Wife;
public GameObject exF5Son;
	
public GameObject sndTitle;
	
public GameObject exUI;
/// <summary>
/// Used only on floor 15: 0 picks the direction toward clearPoint, 1 slides the camera until it
/// reaches it.
/// </summary>
private int exClearStep = 0;
	
private bool active = false;
	
private bool opening = false;
private float opDelay = 0.5f;
	
private bool exOpening = false;
	
private bool help = false;
private float helpTimer = 0.0f;
private float helpDelay = 4.0f;
/// <summary>
/// Counts boss laughs on explanation floors; HelpScene stops at three.
/// </summary>
private int laughStep = 0;
private float laughTimer = 0.0f;
private float laughDelay = 2.75f;
private bool uncleComeIn = false;
private float uncleComeInDelay = 0.5f;
private bool ending = false;
private int endingStep = 0;
private float endingDelay1 = 2.0f;
private float endingDelay2 = 2.5f;

private bool clearMove = false;
private bool clear = false;
private int clearStep = 0;
/// <summary>
/// Holds the fractional HP drained so far during the tally; only whole units are turned into score.
/// </summary>
private float counter = 0.0f;
	
private bool exit = false;
private float exitTimer = 0.0f;
	
private bool playerDie = false;
private int playerDieStep = 0;
private float playerDieTimer = 0.0f;
private float playerDieDelay1 = 1.5f;
private float playerDieDelay2 = 2.0f;
private float playerDieDelay3 = 0.25f;
private float playerDieDelay4 = 2.5f;
	
/// <summary>
/// 0 is running, 1 is paused, 2 is quitting to the title; NextScene checks 2 before any floor
/// routing.
/// </summary>
private int pauseStep = 0;

/// <summary>
/// Active camera bounds and clear point. Start overwrites them from set 1 on left-facing floors and
/// set 2 on right-facing floors. Floor 15 keeps the default clearPoint until ToClear1 replaces it.
/// </summary>
private float bordCamLeft = 272.5f;
private float bordCamRight = 3952.5f;

private float clearPoint = 0.5f;

private float bordCamLeft1 = 272.5f;
private float bordCamRight1 = 3952.5f;

private float clearPoint1 = 0.5f;

private float bordCamLeft2 = 32.5f;
private float bordCamRight2 = 3712.5f;

private float clearPoint2 = 3984.5f;
	
/// <summary>
/// Clear point for floors 5 and 12, where the scene ends in the ending sequence instead of at
/// stairs.
/// </summary>
private float clearPoint3 = -60.5f;
	
/// <summary>
/// Camera x used on the explanation floors 6, 7, 13 and 14.
/// </summary>
private float helpPoint = -96.5f;
	
private float clearDelay = 2.0f;
	
/// <summary>
/// counterSpeed moves 20 HP per second into score; moveSpeed adds 240 to hspeed per second while
/// the camera slides.
/// </summary>
private float counterSpeed = 20.0f;
private float moveSpeed = 240.0f;
	
private float exitDelay = 0.25f;
	
public GameObject sndGameOver;
	
[System.NonSerialized]
public int exBossNum = 6;
	
private bool exBossClear = false;
	
void Start()
{
	if(Data.floor == 15)
	{
		// Floor 15 replaces the UI child with an ExUI instance parented to the camera, offset by
		// (-0.5, +0.5).
		Destroy(this.transform.Find("UI").gameObject);
		GameObject go = Instantiate(exUI, new Vector3(this.transform.position.x - 0.5f, this.transform.position.y + 0.5f, 100), this.transform.rotation) as GameObject;
		go.name = "ExUI";
		go.transform.parent = this.gameObject.transform;
	}
	
	// 1, 3, 5, 8, 10, 12, 15층
	// 왼쪽으로 주인공이 향한다.
	if(Data.floor == 1 || Data.floor == 3 || Data.floor == 5 || Data.floor == 8 || Data.floor == 10 || Data.floor == 12 || Data.floor == 15)
	{
		Instantiate(tileNumL).name = "TileNumL";
		
		// Stairs appear only where play continues upward. Floors 5 and 12 get the wife and son
		// instead, and floor 15 gets neither.
		if(Data.floor != 5 && Data.floor != 12 && Data.floor != 15) Instantiate(tileStairL).name = "TileStairL";
		else if(Data.floor == 5)
		{
			Instantiate(f5Wife).name = "F5Wife";
			Instantiate(f5Son).name = "F5Son";
		}
		else if(Data.floor == 12)
		{
			Instantiate(exF5Wife).name = "ExF5Wife";
			Instantiate(exF5Son).name = "ExF5Son";
		}
		
		bordCamLeft = bordCamLeft1;
		bordCamRight = bordCamRight1;
		if(Data.floor == 1 || Data.floor == 3 || Data.floor == 8 || Data.floor == 10) clearPoint = clearPoint1;
		else if(Data.floor == 5 || Data.floor == 12) clearPoint = clearPoint3;
		
		// Left-facing floors start the camera at the right bound (3952.5) so the player walks
		// toward lower x.
		this.transform.position = new Vector3(bordCamRight, -0.5f, -100); direction = left;
	}

	// 2, 4, 9, 11층
	// 오른쪽으로 주인공이 향한다.
	if(Data.floor == 2 || Data.floor == 4 || Data.floor == 9 || Data.floor == 11)
	{
		Instantiate(tileNumR).name = "TileNumR";
		Instantiate(tileStairR).name = "TileStairR";
		
		bordCamLeft = bordCamLeft2;
		bordCamRight = bordCamRight2;
		
		clearPoint = clearPoint2;
		
		// Right-facing floors start at the left bound (32.5) and clear at 3984.5, past the right
		// bound.
		this.transform.position = new Vector3(bordCamLeft2, -0.5f, -100); direction = right;
	}
	
	if(Data.floor == 4 || Data.floor == 11)
	{
		// Bee boxes sit at fixed world positions and appear only on floors 4 and 11.
		Instantiate(beeBoxDown, new Vector3(368, 10, 20), this.transform.rotation).name = "BeeBoxDown";
		Instantiate(beeBoxDown, new Vector3(816, 2, 20), this.transform.rotation).name = "BeeBoxDown";
		Instantiate(beeBoxUp, new Vector3(1264, -58, 20), this.transform.rotation).name = "BeeBoxUp";
		Instantiate(beeBoxDown, new Vector3(1648, 10, 20), this.transform.rotation).name = "BeeBoxDown";
	}
	
	// 6, 7, 13, 14층
	// 설명 화면
	if(Data.floor == 6 || Data.floor == 7 || Data.floor == 13 || Data.floor == 14)
	{
		GameObject.Find("TileCeiling").SetActive(false);
		GameObject.Find("UI").SetActive(false);
		GameObject.Find("Black").SetActive(false);
		
		this.transform.position = new Vector3(helpPoint, -0.5f, -100); 
		
		help = true;
		// The first text stays up for helpDelay (4 s). laughTimer starts at 0, so the first laugh
		// plays on the first frame.
		helpTimer = helpDelay;
		
		//대가족 살리기
		if(Data.floor == 6 || Data.floor == 7)
		{
			Instantiate(helpTextSaveFamily).name = "HelpTextSaveFamily";
			Instantiate(helpTextHelp).name = "HelpTextHelp";
			Instantiate(helpWife).name = "HelpWife";
			Instantiate(helpSon).name = "HelpSon";
			Instantiate(helpUncle).name = "HelpUncle";
		}
		//탑을 탈출하라
		else if(Data.floor == 13 || Data.floor == 14)
		{
			Instantiate(runTextEscapeTower).name = "RunTextEscapeTower";
			Instantiate(runTextWifeSon).name = "RunTextWifeSon";
			Instantiate(runWife).name = "RunWife";
			Instantiate(runSon).name = "RunSon";
			Instantiate(runUncle).name = "RunUncle";
			Instantiate(runJiangShi).name = "RunJiangShi";
			Instantiate(runBossMagic).name = "RunBossMagic";
		}
	}
	
	// 타이틀에서 시작하고 오프닝을 본다면
	if(Data.floor == 1 && Data.cycle == 0 && Data.opening)
	{
		Data.opening = false;
		
		opening = true;
	}
	// 엑스트라에서 시작하고 오프닝을 본다면
	else if(Data.floor == 8 && Data.cycle == 0 && Data.opening)
	{
		Data.opening = false;
		
		exOpening = true;
	}
	// 일반 층이면
	else if(Data.floor >= 1 && Data.floor <= 5 || Data.floor == 15)
	{
		Instantiate(textFloor).name = "TextFloor";
		// The uncle spawns 120 units from the camera centre on the side opposite to direction, so
		// he enters from behind and walks in.
		GameObject go = Instantiate(startUncle, new Vector3(this.transform.position.x - 0.5f + 120 * direction * -1, -80, 0), this.transform.rotation) as GameObject;
		go.name = "StartUncle";
		go.GetComponent<StartUncle>().state = go.GetComponent<StartUncle>().walk;
	}
	// 엑스트라 층이면
	else if(Data.floor >= 8 && Data.floor <= 12)
	{
		Instantiate(textFloor).name = "TextFloor";
		// Extra floors place him farther out (256) and set him running instead of walking.
		GameObject go = Instantiate(startUncle, new Vector3(this.transform.position.x - 0.5f + 256 * direction * -1, -80, 0), this.transform.rotation) as GameObject;
		go.name = "StartUncle";
		go.GetComponent<StartUncle>().state = go.GetComponent<StartUncle>().run;
	}
}
	
/// <summary>
/// Every step is called each frame in this order; each returns at once unless its own flag or state
/// is set.
/// </summary>
void Update()
{
	// 시간
	Timer();
	// 나만의 시간
	MyTimer();
	// 삼촌이 들어온다.
	UncleComeIn();
	// 클리어 위치까지 이동
	ClearMove();
	// 클리어
	Clear();
	// 오프닝
	Opening();
	// 엑스트라 오프닝
	ExOpening();
	// 설명
	HelpScene();
	// 엔딩
	if(ending) this.Ending();
	// 일시정지
	Pause();
	// 플레이어 사망
	PlayerDie();
	// 다음 층으로
	NextScene();
	// 엑스트라 보스 클리어
	ExBossClear();
}
	
/// <summary>
/// Death, exit, help and laugh use their own countdowns, separate from timer, so they can run
/// alongside the clear and opening sequences. They can end slightly below zero, which is why checks
/// use &lt;= 0.
/// </summary>
void MyTimer()
{
	if(playerDieTimer > 0.0f) playerDieTimer -= Time.deltaTime;
	if(exitTimer > 0.0f) exitTimer -= Time.deltaTime;
	if(helpTimer > 0.0f) helpTimer -= Time.deltaTime;
	
	if(laughTimer > 0.0f) laughTimer -= Time.deltaTime;
}

private void Active()
{
	active = true;
}
	
/// <summary>
/// Follows the player only after Active has set active. While the player is inside the bounds, the
/// camera sits at player x + 0.5. Otherwise it is clamped: with bordCamLeft 272.5 and the player at
/// 100, the camera snaps to 272.5.
/// </summary>
void Refresh()
{
	if(active && GameObject.FindWithTag("Player"))
	{
		GameObject player = GameObject.FindWithTag("Player");
		
		if(player.transform.position.x >= bordCamLeft - 0.5f && player.transform.position.x <= bordCamRight - 0.5f) MoveX(player.transform.position.x + 0.5f);
		
		if(this.transform.position.x < bordCamLeft || (player.transform.position.x < bordCamLeft - 0.5f && this.transform.position.x > bordCamLeft))
		{
			MoveX(bordCamLeft);
		}
		if(this.transform.position.x > bordCamRight || (player.transform.position.x > bordCamRight - 0.5f && this.transform.position.x < bordCamRight))
		{
			MoveX(bordCamRight);
		}
	}
}
	
// ---------------------------
	
void StartUncle()
{
	uncleComeIn = true;
	timer = uncleComeInDelay;
}
	
void UncleComeIn()
{
	if(uncleComeIn)
	{
		if(timer <= 0.0f)
		{
			uncleComeIn = false;
			
			GameObject go = Instantiate(startUncle, new Vector3(this.transform.position.x - 0.5f + 338 * direction * -1, -80, 0), this.transform.rotation) as GameObject;
			go.name = "StartUncle";
			go.GetComponent<StartUncle>().state = go.GetComponent<StartUncle>().run;
		}
	}
}
	
/// <summary>
/// Stops camera following and starts the slide. On floor 15 the target is taken from
/// ExClearUncle1's current x + 0.5.
/// </summary>
void ToClear1()
{
	if(Data.floor == 15)
	{
		GameObject go = GameObject.Find("ExClearUncle1");
		clearPoint = go.transform.position.x + 0.5f;
	}
	
	active = false;
		
	clearMove = true;
}

/// <summary>
/// The slide accelerates hspeed by 240 per second toward clearPoint. Once the camera passes the
/// point, speed is zeroed and MoveX snaps it exactly onto it, removing any overshoot.
/// </summary>
void ClearMove()
{
	if(clearMove)
	{
		// 일반 모드일때
		if(Data.floor != 15)
		{
			hspeed += moveSpeed * Time.deltaTime * direction;
		
			Move();
			
			if(direction == left && this.transform.position.x <= clearPoint
			|| direction == right && this.transform.position.x >= clearPoint)
			{
				clearMove = false;
				
				hspeed = 0;
				
				MoveX(clearPoint);
				
				// Floors 5 and 12 start the ending after endingDelay1 (2 s); other floors tell
				// ClearUncle to walk off.
				if(Data.floor == 5 || Data.floor == 12)
				{
					ending = true;
					
					timer = endingDelay1;
				}
				else GameObject.Find("ClearUncle").SendMessage("ToClearWalk");
			}
		}
		// 엑스트라 모드일때
		else if(Data.floor == 15)
		{
			// On floor 15 the camera may be on either side of the uncle, so the direction is
			// picked from the sign of the difference. An exact match skips the slide and notifies
			// ExClearUncle1 at once.
			if(exClearStep == 0)
			{
				if(this.transform.position.x < clearPoint)
				{
					exClearStep = 1;
					direction = right;
				}
				else if(this.transform.position.x > clearPoint)
				{
					exClearStep = 1;
					direction = left;
				}
				else if(this.transform.position.x == clearPoint)
				{
					clearMove = false; GameObject.Find("ExClearUncle1").SendMessage("CameraCorred");
				}
			}
			else if(exClearStep == 1)
			{
				hspeed += moveSpeed * Time.deltaTime * direction;
		
				Move();
					
				if(direction == left && this.transform.position.x <= clearPoint
				|| direction == right && this.transform.position.x >= clearPoint)
				{
					clearMove = false;
					
					hspeed = 0;
					
					MoveX(clearPoint);
					
					GameObject.Find("ExClearUncle1").SendMessage("CameraCorred");
				}
			}
		}
	}
}
	
/// <summary>
/// Starts the HP-to-score tally after clearDelay (2 s).
/// </summary>
void ToClear2()
{
	clear = true;
		
	timer = clearDelay;
}

void Clear()
{
	if(clear)
	{
		if(clearStep == 0 && timer <= 0.0f)
		{
			clearStep = 1;
				
			// The score sound is parented to the camera so step 1 can find it by name and destroy
			// it.
			GameObject go = Instantiate(sndScore) as GameObject;
			go.name = "SndScore";
			go.transform.parent = this.gameObject.transform;
		}
		else if(clearStep == 1)
		{
			// For example, with deltaTime 0.1 and HP 5, counter reaches 2: HP drops to 3, score
			// gains 200 and counter returns to 0.
			counter += counterSpeed * Time.deltaTime;
				
			if(Data.playerHP >= 1)
			{
				// A long frame moves no more HP than is left.
				if(counter > Data.playerHP) counter = Data.playerHP;
				if(counter >= 1)
				{
					Data.playerHP -= Mathf.Floor(counter);
					Data.score += 100 * Mathf.Floor(counter);
						
					counter -= Mathf.Floor(counter);
				}
			}
			else
			{
				// Once HP is below 1 it is forced to exactly 0, the sound stops, and a further 2 s
				// pass before the fade-out.
				clearStep = 2;
				timer = clearDelay;
					
				Data.playerHP = 0;
					
				Destroy(this.transform.Find("SndScore").gameObject);
			}
		}
		else if(clearStep == 2 && timer <= 0.0f)
		{
			clearStep = 3;
				
			if(Data.floor != 5 && Data.floor != 12) Instantiate(fadeOut).name = "FadeOut";
			else Instantiate(wFadeOut).name = "WFadeOut";
		}
	}
}
	
// ---------------------------
	
void FadeInFinish()
{
	// Only the openings react to the fade-in finishing; they begin step 1 after opDelay (0.5 s).
	if(opening || exOpening)
	{
		step = 1;
		timer = opDelay;
	}
}
	
void Opening()
{
	if(opening)
	{
		// Step 2 waits until OpFamilyEnd sets step 3. After another 0.5 s, the floor text is shown
		// with openinged cleared.
		if(step == 1 && timer <= 0.0f)
		{
			step = 2;
				
			Instantiate(opFamily, new Vector3(this.transform.position.x - 0.5f + 320, -80, 0), this.transform.rotation).name = "OpFamily";
		}
		else if(step == 3 && timer <= 0.0f)
		{
			step = 4;
			
			GameObject go = Instantiate(textFloor) as GameObject;
			go.name = "TextFloor";
			go.GetComponent<TextFloor>().openinged = false;
		}
	}
}
	
void OpFamilyEnd()
{
	step = 3;
	timer = opDelay;
}
	
void ExOpening()
{
	if(exOpening)
	{
		if(step == 1 && timer <= 0.0f)
		{
			step = 2;
				
			// The extra opening spawns its object 320 units right of the camera centre under the
			// name exOpEnemy.
			Instantiate(exOpObj, new Vector3(this.transform.position.x - 0.5f + 320, -80, 0), this.transform.rotation).name = "exOpEnemy";
		}
		else if(step == 3 && timer <= 0.0f)
		{
			step = 4;
			
			GameObject go = Instantiate(textFloor) as GameObject;
			go.name = "TextFloor";
			go.GetComponent<TextFloor>().openinged = false;
		}
	}
}
	
/// <summary>
/// Unlike OpFamilyEnd it does not reload timer, so step 3 proceeds as soon as timer is at or below
/// zero.
/// </summary>
void ExOpeningEnd()
{
	step = 3;
}
	
void HelpScene()
{
	if(help)
	{
		// After 4 s the second text is added; after another 4 s a fade-out starts. Step 2 then
		// waits for FadeOutFinish.
		if(step == 0 && helpTimer <= 0.0f)
		{
			step = 1;
			
			helpTimer = helpDelay;
			
			//대가족 살리기
			if(Data.floor == 6 || Data.floor == 7)
			{
				Instantiate(helpTextWifeSon).name = "HelpTextWifeSon";
				
			}
			//탑을 탈출하라
			else if(Data.floor == 13 || Data.floor == 14)
			{
				Instantiate(runTextKillThem).name = "RunTextKillThem";	
			}
		}
		else if(step == 1 && helpTimer <= 0.0f)
		{
			step = 2;

			Instantiate(fadeOut).name = "FadeOut";
		}
			
		// Laughs run independently of step: three plays, 2.75 s apart, the first immediately.
		if(laughStep < 3 && laughTimer <= 0.0f)
		{
			laughStep += 1;
			
			laughTimer = laughDelay;
				
			Instantiate(sndBossLaugh).name = "SndBossLaugh";
		}
	}
}
	
void Ending()
{
	// After 2 s this stops the BGM, plays the title sound, spawns the family at the camera centre
	// and sends Disappear to the floor's uncle, wife and son.
	if(endingStep == 0 && timer <= 0.0f)
	{
		endingStep = 1;
		timer = endingDelay2;
			
		Instantiate(sndTitle).name = "SndTitle";
			
		Destroy(GameObject.FindWithTag("Bgm"));
			
		Instantiate(f5Family, new Vector3(this.transform.position.x - 0.5f, -80, 0), this.transform.rotation).name = "F5Family";
		
		GameObject.Find("ClearUncle").SendMessage("Disappear");
		
		if(Data.floor == 5)
		{
			GameObject.Find("F5Wife").SendMessage("Disappear");
			GameObject.Find("F5Son").SendMessage("Disappear");
		}
		else if(Data.floor == 12)
		{
			GameObject.Find("ExF5Wife").SendMessage("Disappear");
			GameObject.Find("ExF5Son").SendMessage("Disappear");
		}
	}
	else if(endingStep == 1 && timer <= 0.0f)
	{
		// After endingDelay2 (2.5 s) this hands over to Clear for the tally. It is set again each
		// frame while endingStep stays 1.
		clear = true;
	}
}

/// <summary>
/// Every fade-out in this class is followed by this; NextScene acts exitDelay (0.25 s) later.
/// </summary>
void FadeOutFinish ()
{
	exit = true;
	exitTimer = exitDelay;
}

void ToPlayerDie()
{
	playerDie = true;
	
	// With lives left the fade starts after 1.5 s; with none, the game-over path starts after 2 s.
	if(Data.life >= 1) playerDieTimer = playerDieDelay1;
	else playerDieTimer = playerDieDelay2;
}
	
void PlayerDie()
{
	if(playerDie)
	{
		if(playerDieStep == 0 && playerDieTimer <= 0.0f)
		{
			playerDieStep = 1;
			
			// With lives left one fade-out is enough: NextScene takes a life and reloads the same
			// floor.
			if(Data.life >= 1) Instantiate(fadeOut).name = "FadeOut";
			else
			{
				// With no lives left, step 1 is skipped. Enemies and catchers are told to
				// disappear, and step 2 runs 0.25 s later.
				playerDieStep = 2;
				
				playerDieTimer = playerDieDelay3;
				
				GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
				foreach(GameObject go in enemies) go.SendMessage("ToEndDisappear");
				
				GameObject[] catchers = GameObject.FindGameObjectsWithTag("Catcher");
				foreach(GameObject go in catchers) go.SendMessage("ToEndDisappear");
			}
		}
		else if(playerDieStep == 2 && playerDieTimer <= 0.0f)
		{
			playerDieStep = 3;
				
			playerDieTimer = playerDieDelay4;
				
			// Game-over text is placed at (-54, -14) from the camera's corner point, in front at z
			// -5; the final fade follows 2.5 s later.
			Instantiate(textGameOver, new Vector3(this.transform.position.x - 0.5f - 54, this.transform.position.y + 0.5f - 14, -5), this.transform.rotation).name = "TextGameOver";
			
			Instantiate(sndGameOver).name = "SndGameOver";
		}
		else if(playerDieStep == 3 && playerDieTimer <= 0.0f)
		{
			playerDieStep = 4;
				
			Instantiate(fadeOut).name = "FadeOut";
		}
	}
}

void NextScene()
{
	// Routes are 1→2→6→3→4→7→5→Ending and 8→9→13→10→11→14→12→Ending, with 15 and a pause-quit
	// going to the title with floor 0.
	if(exit && exitTimer <= 0.0f)
	{
		if(playerDie == false)
		{
			if(pauseStep == 2)
			{
				Data.floor = 0;
				Application.LoadLevel("Title");
			}
			// 이 층이 1, 3, 8, 10층일때
			// 다음 층으로
			else if(Data.floor == 1 || Data.floor == 3 || Data.floor == 8 || Data.floor == 10)
			{
				Data.floor += 1;
				Application.LoadLevel("Floor");
			}
			// 이 층이 2층일때
			// 6층으로
			else if(Data.floor == 2)
			{
				Data.floor = 6;
				Application.LoadLevel("Floor");
			}
			// 이 층이 4층일때
			// 7층으로
			else if(Data.floor == 4)
			{
				Data.floor = 7;
				Application.LoadLevel("Floor");
			}
			// 이 층이 9층일때
			// 13층으로
			else if(Data.floor == 9)
			{
				Data.floor = 13;
				Application.LoadLevel("Floor");
			}
			// 이 층이 11층일때
			// 14층으로
			else if(Data.floor == 11)
			{
				Data.floor = 14;
				Application.LoadLevel("Floor");
			}
			// 이 층이 5, 12층일때
			// 엔딩으로
			else if(Data.floor == 5 || Data.floor == 12)
			{
				Application.LoadLevel("Ending");
			}
			// 이 층이 6층일때
			// 3층으로
			else if(Data.floor == 6)
			{
				Data.floor = 3;
				Application.LoadLevel("Floor");
			}
			// 이 층이 7층일때
			// 5층으로
			else if(Data.floor == 7)
			{
				Data.floor = 5;
				Application.LoadLevel("Floor");
			}
			// 이 층이 13층일때
			// 10층으로
			else if(Data.floor == 13)
			{
				Data.floor = 10;
				Application.LoadLevel("Floor");
			}
			// 이 층이 14층일때
			// 12층으로
			else if(Data.floor == 14)
			{
				Data.floor = 12;
				Application.LoadLevel("Floor");
			}
			// 이 층이 15층일때
			// 타이틀로
			else if(Data.floor == 15)
			{
				Data.floor = 0;
				Application.LoadLevel("Title");
			}
		}
		else
		{
			// After a death the pause state is not checked: the same floor reloads while lives
			// remain, otherwise the title.
			if(Data.life >= 1)
			{
				Data.life -= 1;
				
				Application.LoadLevel("Floor");
			}
			else
			{
				Data.floor = 0;
				Application.LoadLevel("Title");
			}
		}
	}
}

void Pause()
{
	// Pausing needs a Player-tagged object. Update still runs when timeScale is 0, so GetKeyDown
	// can resume, while deltaTime-based countdowns freeze.
	if(pauseStep == 0 && GameObject.FindWithTag("Player"))
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Keypad0))
		{
			pauseStep = 1;
				
			Time.timeScale = 0;
				
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<Uncle>().active = false;
				
			GameObject go = Instantiate(pauseScreen, new Vector3(this.transform.position.x - 0.5f, this.transform.position.y + 0.5f, -8), this.transform.rotation) as GameObject;
			go.name = "PauseScreen";
			go.transform.parent = this.gameObject.transform;
		}
	}
	else if(pauseStep == 1)
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Keypad0))
		{
			pauseStep = 0;
				
			Time.timeScale = 1;
				
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<Uncle>().active = true;
				
			Destroy(this.transform.Find("PauseScreen").gameObject);
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape while paused quits. Respawning, the player, enemies and floor UI are stopped,
			// and timeScale goes back to 1 so the countdowns run again. The BGM is removed, and
			// pauseStep 2 sends NextScene to the title.
			pauseStep = 2;
				
			GameObject enemyRespawn = this.transform.Find("EnemyRespawn").gameObject;
			enemyRespawn.GetComponent<EnemyRespawn>().active = false;
			
			GameObject player = GameObject.FindWithTag("Player");
			player.SendMessage("ToStop");
			
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach(GameObject e in enemies) e.SendMessage("ToStop");
			
			GameObject[] uis = GameObject.FindGameObjectsWithTag("UIFloor");
			foreach(GameObject u in uis) u.GetComponent<UIFloor>().active = false;
				
			Time.timeScale = 1;
				
			Instantiate(fadeOut).name = "FadeOut";
				
			if(GameObject.FindWithTag("Bgm")) Destroy(GameObject.FindWithTag("Bgm"));
		}
	}
}
	
void ExBossClear()
{
	// Runs only on floor 15 and only once: when the boss count reaches zero, the player's Uncle is
	// marked clear.
	if(Data.floor == 15 && exBossClear == false)
	{
		if(exBossNum <= 0)
		{
			exBossClear = true;
			
			GameObject.FindWithTag("Player").GetComponent<Uncle>().clear = true;
		}
	}
}
}
