/*
 * Runs the player character each frame as a state machine driven by keyboard input. Update calls a
 * fixed sequence: timers, the title auto-run, the clear hand-off, input latching, arrest escape,
 * damage recovery, one handler per state, collider resizing, movement, edge clamping, hit-object
 * cleanup and the death check. The int field state is compared against the int code fields, and
 * stateing records the posture (standing, squatting or jumping), which Hit and CorrCollider read.
 * Key states are latched into the ctrl flags by Controller only while active is true. The static
 * Data values (floor, life, cycle, playerHP) are read and written here.
 */
using UnityEngine;
using System;

//! アンクル
/*!
	ゲームを取り仕切る関数一覧
*/
public class Uncle : GameSystem {
	/* 変数 */
	// Sprite
	public exSprite sp; //!< exSpriteへのリンク

	// SpriteAnimation
	public exSpriteAnimation spAnim; //!< exSpriteAnimationへのリンク

	// プレハブ
	// エフェクト
	public GameObject fadeOut; //!< /Effect/FadeOutのプレハブをリンク

	// アンクル
	public GameObject clearUncle; //!< /Uncle/ClearUncleのプレハブをリンク
	public GameObject uncleDie; //!< /Uncle/UncleDieのプレハブをリンク

	// アンクルのコリジョン
	public BoxCollider uncleCol; //!< /Uncle/UncleMoveのコリジョンをリンク
	/// <summary>
	/// Resized together with uncleCol by CorrCollider. Its depth stays 0.2 while uncleCol's depth
	/// is 100.
	/// </summary>
	public BoxCollider uncleColMove; //!< /Uncle/UncleMoveのコリジョンをリンク

	// エクストラステージ用
	public GameObject exClearUncle1; //!< /Uncle/ExClearUncle1のプレハブをリンク

	// サウンド
	public GameObject sndAttack; //!< /Sound/SndAttackのプレハブをリンク
	public GameObject sndAttackPunch; //!< /Sound/SndAttackPunchのプレハブをリンク
	public GameObject sndAttackKick; //!< /Sound/SndAttackKickのプレハブをリンク
	public GameObject sndAttackJumpKick; //!< /Sound/SndAttackJumpKickのプレハブをリンク
	public GameObject sndUntie; //!< /Sound/SndUntieのプレハブをリンク
	public GameObject sndDamage; //!< /Sound/SndDamageのプレハブをリンク
	public GameObject sndManDie; //!< /Sound/SndManDieのプレハブをリンク
	public GameObject sndStartGame; //!< /Sound/SndStartGameのプレハブをリンク

	// 攻撃判定
	public GameObject colKick;
	/// <summary>
	/// Hit-object prefabs. Each copy is spawned as a child named UncleCol..., and DestroyAttCol
	/// removes it once state leaves the matching attack.
	/// </summary>
	public GameObject colPunch;
	public GameObject colSquatKick;
	public GameObject colSquatPunch;
	public GameObject colJumpKick;
	public GameObject colJumpPunch;

	// 挙動
	[NonSerialized] public bool active; //!< 操作中か判断
	[NonSerialized] public bool clear; //!< クリア演出判断
	/// <summary>
	/// Set once the title run begins, so StartGame neither re-triggers nor spawns the start sound
	/// again.
	/// </summary>
	bool startGame; //!< 演出の開始判断

	// 移動
	[NonSerialized] public int spMode;

	/// <summary>
	/// Latched key states. Controller writes them (StartGame also does on the title), and every
	/// state handler reads them.
	/// </summary>
	bool ctrlLeft; //!< 左キー
	bool ctrlRight; //!< 右キー
	bool ctrlUp; //!< 上キー
	bool ctrlDown; //!< 下キー

	/// <summary>
	/// On the title, walking past x 302 (or -302) takes control away, and reaching 338 (or -338)
	/// ends the scene.
	/// </summary>
	float titleRight1 = 302f; //!< タイトルでスタートボタンを押したときのオートラン開始ポジション
	float titleRight2 = 338f; //!< タイトルでスタートボタンを押したときのオートランゴール地点
	float titleLeft1 = -302f; //!< タイトルでスタートボタンを押したときのオートラン開始ポジション
	float titleLeft2 = -338f; //!< タイトルでスタートボタンを押したときのオートランゴール地点

	// 状態
	[NonSerialized] public int stand1 = 1;
	/// <summary>
	/// stand1 means halted mid-walk and resumes through ToWalk1. stand2 is a plain stand that
	/// starts walking through ToWalk2.
	/// </summary>
	[NonSerialized] public int stand2 = 2;
	[NonSerialized] public int squat = 3;
	[NonSerialized] public int walk = 4;
	[NonSerialized] public int kick = 5;
	[NonSerialized] public int kickEnd = 6;
	[NonSerialized] public int punch = 7;
	[NonSerialized] public int punchEnd = 8;
	[NonSerialized] public int squatKick = 9;
	[NonSerialized] public int squatKickEnd = 10;
	[NonSerialized] public int squatPunch = 11;
	[NonSerialized] public int squatPunchEnd = 12;
	[NonSerialized] public int jump = 13;
	[NonSerialized] public int jumpStay = 14;
	[NonSerialized] public int jumpFall = 15;
	[NonSerialized] public int jumpAttack = 16;
	[NonSerialized] public int damage = 17;
	[NonSerialized] public int squatDamage = 18;
	[NonSerialized] public int jumpDamage = 19;
	/// <summary>
	/// idle and standing are not initialised, so both are 0. A fresh object's stateing therefore
	/// counts as standing, while squating is 1 and jumping is 2.
	/// </summary>
	[NonSerialized] public int idle;
	[NonSerialized] public int stateing;
	[NonSerialized] public int standing;
	[NonSerialized] public int squating = 1;
	[NonSerialized] public int jumping = 2;
	float idleTimer; //!< 放置タイマー
	/// <summary>
	/// In the idle state, UncleGood plays once every 5 seconds.
	/// </summary>
	float idleDelay = 5f; //!< 放置までの時間
	/// <summary>
	/// Stays 0 until the hit object is spawned, then 1 until the attack resolves.
	/// </summary>
	int attackStep;
	float attackTimer;
	/// <summary>
	/// Attack timing: delay1 is the 0.05 s windup before the hit object appears, delay2 is the 0.15
	/// s it stays, and delay3 is the 0.2 s end pose.
	/// </summary>
	float attackDelay1 = 0.05f;
	float attackDelay2 = 0.15f;
	float attackDelay3 = 0.2f;
	/// <summary>
	/// Horizontal offset of kick hit objects, multiplied by direction. Punch hit objects use
	/// colPunchx (24).
	/// </summary>
	float colKickx = 32f;
	float colPunchx = 24f;
	float comboTimer;
	/// <summary>
	/// A follow-up press counts only after this 0.12 s has run out. KickCombo and PunchCombo share
	/// comboTimer.
	/// </summary>
	float comboDelay = 0.12f;
	bool kickCanCombo;
	bool kickCombo;
	bool punchCanCombo;
	bool punchCombo;
	/// <summary>
	/// Set when a jump starts with left or right held. JumpForward then adds horizontal speed until
	/// landing, or until Hit clears it.
	/// </summary>
	[NonSerialized] public bool jumpForward;
	float jumpStayTimer;
	/// <summary>
	/// The hover at the top of a plain jump lasts 0.2 s. The jump attack pose lasts 0.14 s.
	/// </summary>
	float jumpStayDelay = 0.2f;
	float jumpAttackTimer;
	float jumpAttackDelay = 0.14f;
	bool jumpKick;
	bool jumpPunch;

	// 掴み
	[NonSerialized] public bool arrest;
	/// <summary>
	/// Number of grabbers on each side. Each adds 2 HP per second to the drain in Arrest, and all
	/// are reset to 0 on escape.
	/// </summary>
	[NonSerialized] public int catcherLeftMan;
	[NonSerialized] public int catcherLeftChild;
	[NonSerialized] public int catcherRightMan;
	[NonSerialized] public int catcherRightChild;
	int untie;
	/// <summary>
	/// Number of counted presses needed to escape. After each counted press, further presses are
	/// ignored for 0.1 s (untieCDDelay), and untie decays by 1 for every 0.5 s (untieReDelay) that
	/// passes.
	/// </summary>
	int untieValue = 3;
	bool untieStart;
	bool untieCan = true;
	float untieCDTimer;
	float untieCDDelay = 0.1f;
	float untieReTimer;
	float untieReDelay = 0.5f;
	/// <summary>
	/// Flips between 0 and 1 so that each press while arrested alternates the two shake sprites.
	/// </summary>
	int shake;
	/// <summary>
	/// HP lost per second while held, before the per-grabber bonus. Start raises it to 8.25 on
	/// floors 8 to 12.
	/// </summary>
	float arrestDamage = 5.5f;

	/// <summary>
	/// Both speeds are added per second to hspeed and vspeed. ceiling and ground are y limits, and
	/// ceiling also marks the top of a jump.
	/// </summary>
	float horSpeed = 120f;
	float verSpeed = 280f;
	float ceiling = -32f;
	float ground = -80f;

	float damageTimer;
	float damageDelay = 0.25f;

	/// <summary>
	/// Squatting lowers the hit box height from 60 to 48 and its centre from 30 to 24, so its top
	/// drops from 60 to 48.
	/// </summary>
	Vector3 uncleColStandCenter = new Vector3(0f, 30f, 0f);
	Vector3 uncleColStandSize = new Vector3(20f, 60f, 100f);
	Vector3 uncleColSquatCenter = new Vector3(0f, 24f, 0f);
	Vector3 uncleColSquatSize = new Vector3(20f, 48f, 100f);

	Vector3 uncleMoveColStandCenter = new Vector3(0f, 30f, 0f);
	Vector3 uncleMoveColStandSize = new Vector3(19f, 60f, 0.2f);
	Vector3 uncleMoveColSquatCenter = new Vector3(0f, 24f, 0f);
	Vector3 uncleMoveColSquatSize = new Vector3(19f, 48f, 0.2f);

	// 画面端
	float bordRight = 4246f;
	/// <summary>
	/// The active x limits, picked in Start from set 1 (-22 to 4246) or set 2 (-262 to 4006). Set 2
	/// is the same width shifted left by 240.
	/// </summary>
	float bordLeft = -22f;
	float bordRight1 = 4246f;
	float bordLeft1 = -22f;
	float bordRight2 = 4006f;
	float bordLeft2 = -262f;
	/// <summary>
	/// Sprite index chosen by the posture branch in Hit and used by its shared SetSprite call.
	/// </summary>
	int index;

	/// <summary>
	/// Set in Die just before this object is destroyed.
	/// </summary>
	bool die;
	/* 関数 */
	private void Start() {
		// 初期ポジションと向きを設定
		// 1フロアと奇数フロアと最終フロア
		if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5 ||
			Data.floor == 8 || Data.floor == 10 || Data.floor == 12 || Data.floor == 15) {
			// Floors 1, 3, 5, 8, 10, 12 and 15 start facing left with border set 1. Floors 2, 4, 9
			// and 11 face right with set 2. Any other floor keeps the default direction and
			// borders.
			direction = left;
			bordRight = bordRight1;
			bordLeft = bordLeft1;
		}
		// 偶数フロア
		else if (Data.floor == 2 || Data.floor == 4 ||
				 Data.floor == 9 || Data.floor == 11) {
			direction = right;
			bordRight = bordRight2;
			bordLeft = bordLeft2;
		}
		// ステージ上にいれば動かす
		if (Data.floor >= 1 && Data.floor <= 5 ||
			Data.floor >= 8 && Data.floor <= 12 || Data.floor == 15) {
			// Control is enabled only on playable floors. On any other floor active stays false
			// and Controller never runs.
			state = stand2;
			active = true;
			FaceDirection();
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk2"));
		}
		// タイトル中なら座ってる状態から立ち絵になる
		if (Application.loadedLevelName == "Title") {
			// The title overrides the above: idle pose facing right. idleTimer is primed so the
			// first UncleGood plays after 5 s instead of at once.
			state = idle;
			idleTimer = idleDelay;
			direction = right;
			FaceDirection();
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleIdle"));
		}
		// エクストラステージならダメージ大
		if (Data.floor >= 8 && Data.floor <= 12) {
			// 5.5 × 1.5 = 8.25 HP per second on extra floors.
			arrestDamage = arrestDamage * 1.5f;
		}
	}

	/// <summary>
	/// Order matters here. Controller latches input before the handlers read it, and the handlers
	/// set speeds before UncleMove spends them. CorrPosition clamps after movement. DestroyAttCol
	/// sees the state as it stands after this frame's transitions, and Die checks HP after Arrest
	/// has drained it.
	/// </summary>
	private void Update() {
		UncleTimer();
		StartGame();
		Clear();
		if (active) Controller();
		Arrest();
		Damage();
		Idle();
		Stand();
		Squat();
		Walk();
		Kick();
		Punch();
		StandAttackEnd();
		SquatKick();
		SquatPunch();
		SquatAttackEnd();
		Jump();
		JumpStay();
		JumpAttack();
		JumpFall();
		JumpDamage();
		CorrCollider();
		Stop();
		UncleMove();
		CorrPosition();
		DestroyAttCol();
		Die();
	}

	// タイマーを処理
	void UncleTimer() {
		// 攻撃中のタイマー制御
		if (attackTimer > 0) attackTimer -= Time.deltaTime;
		// 放置中のタイマー制御
		if (idleTimer > 0) {
			idleTimer -= Time.deltaTime;
		}
	}

	// タイトル中のスタートゲーム演出
	void StartGame() {
		// The title run: once x passes 302 or -302, input is cut and the latched direction keeps
		// walking until 338 or -338. There Data is set for the chosen mode and the scene fades
		// out.
		if (Application.loadedLevelName == "Title") {
			if (!startGame) {
				// 右側から演出開始
				float x = transform.position.x;
				if (x >= titleRight1) {
					startGame = true;
					active = false;
					// Controller no longer runs, so this latch keeps Walk adding rightward speed
					// each frame.
					ctrlRight = true;
					Instantiate(sndStartGame).name = "SndStartGame";
				}
				// 左側から演出開始
				else if (x <= titleLeft1) {
					startGame = true;
					active = false;
					ctrlLeft = true;
					Instantiate(sndStartGame).name = "SndStartGame";
				}
			}
			// 右側演出から
			if (transform.position.x >= titleRight2) {
				// The right side always starts floor 1 with 3 lives.
				Data.floor = 1;
				Data.life = 3;
				Data.cycle = 0;
				Instantiate(fadeOut).name = "FadeOut";
				Destroy(this.gameObject);
			}
			// 左側演出から
			else if (transform.position.x <= titleLeft2) {
				// スタンダード・モードを開始
				if (spMode == 1) {
					// The left side picks by spMode. Mode 1 starts floor 8 with 3 lives. Mode 2
					// starts floor 15 with 0 lives, cycle 3 and the time zeroed. Any other value
					// leaves Data as it was but still fades.
					Data.floor = 8;
					Data.life = 3;
					Data.cycle = 0;
				}
				// エクストラ・モードを開始
				else if (spMode == 2) {
					Data.floor = 15;
					Data.life = 0;
					Data.cycle = 3;
					Data.timeM = 0;
					Data.timeS = 0;
					Data.timeF = 0;
				}
				Instantiate(fadeOut).name = "FadeOut";
				Destroy(this.gameObject);
			}
		}
	}

	void Clear() {
		// クリアならアンクルを消す
		if (clear) {
			// Waits for y to be exactly ground, so a clear reached mid-jump hands off only after
			// landing. CorrPosition snaps y to ground, so the equality can hold.
			if (transform.position.y == ground) {
				if (Data.floor != 15) {
					Instantiate(clearUncle, transform.position, transform.rotation).name = "ClearUncle";
					Destroy(this.gameObject);
				}
				else if (Data.floor == 15) {
					// On floor 15 the replacement object takes over the current facing direction.
					GameObject ExClearUncle1 = Instantiate(exClearUncle1, transform.position, transform.rotation) as GameObject;
					ExClearUncle1.name = "ExClearUncle1";
					ExClearUncle1.GetComponent<ExClearUncle1>().direction = direction;
					Destroy(this.gameObject);
				}
			}
		}
	}

	// 外部からの入力制御
	void Controller() {
			// 左キー入力
			if (!ctrlRight && !ctrlLeft &&
			   (Input.GetKey("a") || Input.GetKey("left"))) {
				// A horizontal key is latched only when neither side is latched, so the first key
				// held wins. Holding left and then also pressing right keeps left until left is
				// released. The letter and arrow keys are interchangeable.
				ctrlLeft = true;
			}
			else if (ctrlLeft &&
					(!Input.GetKey("a") && !Input.GetKey("left"))) {
				ctrlLeft = false;
			}
			// 右キー入力
			if (!ctrlLeft && !ctrlRight &&
			   (Input.GetKey("d") || Input.GetKey("right"))) {
				ctrlRight = true;
			}
			else if (ctrlRight &&
					(!Input.GetKey("d") && !Input.GetKey("right"))) {
				ctrlRight = false;
			}
			// 上キー入力
			if (!ctrlDown && !ctrlUp &&
			   (Input.GetKey("w") || Input.GetKey("up"))) {
				// Up and down follow the same first-held-wins rule as left and right.
				ctrlUp = true;
			}
			else if (ctrlUp &&
					(!Input.GetKey("w") && !Input.GetKey("up"))) {
				ctrlUp = false;
			}
			// 下キー入力
			if (!ctrlUp && !ctrlDown && (Input.GetKey("s") || Input.GetKey("down"))) {
				ctrlDown = true;
			}
			else if (ctrlDown &&
					(!Input.GetKey("s") && !Input.GetKey("down"))) {
				ctrlDown = false;
			}
	}

	// 方向転換
	void TurnAround() {
		// Reversing direction zeroes hspeed, so any leftover fractional speed is not carried into
		// the new direction.
		if (direction == right && ctrlLeft) {
			direction = left;
			hspeed = 0f;
			FaceDirection();
		}
		if (direction == left && ctrlRight) { 
			direction = right;
			hspeed = 0f;
			FaceDirection();
		}
	}

	// アレストマン・アレストチャイルドに捕まっている時
	void Arrest() {
		// While held, any direction or attack key press counts toward untie. Example: three
		// presses, each at least 0.1 s apart and arriving faster than the 0.5 s decay. untie goes
		// 1, 2, then 3 reaches untieValue, every Catcher is sent Die and all grab state resets.
		// The return skips this frame's HP drain.
		if (arrest) {
			// 脱出チェック
			if (untieCan) {
				if (Input.GetKeyDown("a") || Input.GetKeyDown("left") ||
					Input.GetKeyDown("d") || Input.GetKeyDown("right") ||
					Input.GetKeyDown("w") || Input.GetKeyDown("up") ||
					Input.GetKeyDown("s") || Input.GetKeyDown("down") ||
					Input.GetKeyDown("j") || Input.GetKeyDown("keypad1") ||
					Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
					untie++;
					// Presses below the threshold start the 0.1 s cooldown and play the untie
					// sound.
					if (untie < untieValue) {
						untieCan = false;
						untieCDTimer = untieCDDelay;
						Instantiate(sndUntie).name = "SndUntie";
					}
					else {
						GameObject[] catchers = GameObject.FindGameObjectsWithTag("Catcher");
						foreach (GameObject catcher in catchers) {
							catcher.SendMessage("Die");
						}
						arrest = false;
						catcherLeftMan = 0;
						catcherLeftChild = 0;
						catcherRightMan = 0;
						catcherRightChild = 0;
						untie = 0;
						untieCan = true;
						untieStart = false;
						untieCDTimer = 0f;
						untieReTimer = 0f;
						shake = 0;
						return;
					}
					// The first counted press starts the 0.5 s decay window. The escape branch
					// returns before this point.
					if (!untieStart && untie == 1) {
						untieStart = true;
						untieReTimer = untieReDelay;
					}
				}
			}
			// クールダウンチェック
			if (untieCDTimer > 0) {
				untieCDTimer -= 1f * Time.deltaTime;
			}
			else {
				untieCan = true;
			}
			// 脱出値をチェック
			if (untie >= 1) {
				// ゲージを減算チェック
				if (untieReTimer > 0) {
					untieReTimer -= 1f * Time.deltaTime;
				}
				else {
					// Each elapsed 0.5 s window removes one press and restarts the window. For
					// example, untie 2 drops to 1 and then to 0. At 0, untieStart is reset so the
					// next press opens a fresh window.
					untie -= 1;
					if (untie >= 1){
						untieReTimer = untieReDelay;
					}
					else {
						untieStart = false;
						untieReTimer = 0f;
					}
				}
			}
			// The drain per second is arrestDamage plus 2 per grabber. With one grabber on each
			// side on floor 1, that is 5.5 + 2 × 2 = 9.5 HP per second.
			Data.playerHP -= (arrestDamage + (catcherLeftMan + catcherLeftChild + catcherRightMan + catcherRightChild) * 2f) * Time.deltaTime;
		}
	}

	// ヒット
	void Hit() {
		// ダメージに遷移
		if (stateing == standing) {
			// The posture in stateing picks the hurt state. Standing and squatting recover in
			// Damage after 0.25 s, while a hit in the air stays in jumpDamage until landing.
			state = damage;
			damageTimer = damageDelay;
			hspeed = 0f;
			index = sp.atlas.GetIndexByName("UncleDamage");
		}
		else if (stateing == squating) {
			state = squatDamage;
			damageTimer = damageDelay;
			index = sp.atlas.GetIndexByName("UncleSquatDamage");
		}
		else if (stateing == jumping) {
			state = jumpDamage;
			// Hit in the air, forward drift stops, so the character drops straight down.
			jumpForward = false;
			hspeed = 0f;
			index = sp.atlas.GetIndexByName("UncleJump");
		}
		// 攻撃を止める
		attackStep = 0;
		// Attack and combo state are cleared so nothing queued fires after recovery. Any hit
		// object is removed by DestroyAttCol once state has changed.
		attackTimer = 0f;
		kickCanCombo = false;
		kickCombo = false;
		punchCanCombo = false;
		punchCombo = false;
		jumpKick = false;
		jumpPunch = false;
		// ポーズで止める
		spAnim.Stop();
		sp.SetSprite(sp.atlas, index);
		Instantiate(sndDamage).name = "SndDamage";
	}

	void Damage() {
		if (state == damage || state == squatDamage) {
			// ダメージ中
			if (damageTimer > 0) {
				damageTimer -= 1f * Time.deltaTime;
			}
			// ダメージを終了する
			else {
				damageTimer = 0f;
				if (!arrest && ctrlUp) { ToJump2(); }
				else if (ctrlDown) {
					ToSquat();
				}
				else if (ctrlLeft || ctrlRight) {
					ToWalk2();
				}
				else {
					// With no keys held, the character returns to stand2 with the UncleWalk1
					// sprite.
					state = stand2;
					stateing = standing;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk1"));
				}
			}
		}
	}

	// アイドルに遷移
	void ToStand() {
		state = stand2;
		stateing = standing;
		hspeed = 0f;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleStand"));
	}

	// しゃがみに遷移
	void ToSquat() {
		state = squat;
		stateing = squating;
		hspeed = 0f;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquat"));
	}

	// 1歩目に遷移
	void ToWalk1() {
		state = walk;
		stateing = standing;
		// Resumes the walk cycle paused in stand1. Frame 0 and frame 1 lead to different Play
		// calls. On any other frame the state becomes walk, but Play is not called.
		int frame = spAnim.GetCurFrameIndex();
		if (frame == 0) {
			spAnim.Play("UncleWalk", 8);
		}
		else if (frame == 1) {
			spAnim.Play("UncleWalk");
		}
	}

	// 2歩目以降に遷移
	void ToWalk2() {
		state = walk;
		stateing = standing;
		spAnim.Play("UncleWalk");
	}

	// キック１に遷移
	void ToKick() {
		state = kick;
		stateing = standing;
		hspeed = 0f;
		attackStep = 0;
		// Starts a fresh attack: a 0.05 s windup, with combo presses accepted only after
		// comboTimer's 0.12 s has run out.
		attackTimer = attackDelay1;
		comboTimer = comboDelay;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleKick1"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackKick).name = "SndAttackKick";
	}

	// キック２に遷移
	void ToKickEnd() {
		state = kickEnd;
		stateing = standing;
		// The end pose lasts attackDelay3 (0.2 s), after which StandAttackEnd returns to standing.
		attackTimer = attackDelay3;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleKick1"));
	}

	// パンチ１に遷移
	void ToPunch() {
		state = punch;
		stateing = standing;
		hspeed = 0f;
		attackStep = 0;
		attackTimer = attackDelay1;
		comboTimer = comboDelay;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleStand"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackPunch).name = "SndAttackPunch";
	}

	// パンチ２に遷移
	void ToPunchEnd() {
		state = punchEnd;
		stateing = standing;
		attackTimer = attackDelay3;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleStand"));
	}

	// スクワットキック１に遷移
	void ToSquatKick() {
		state = squatKick;
		stateing = squating;
		hspeed = 0f;
		attackStep = 0;
		attackTimer = attackDelay1;
		comboTimer = comboDelay;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatKick1"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackKick).name = "SndAttackKick";
	}

	// スクワットキック２に遷移
	void ToSquatKickEnd() {
		state = squatKickEnd;
		stateing = squating;
		attackTimer = attackDelay3;
		// Clears combo state, so nothing chains out of the squat end pose.
		comboTimer = 0f;
		kickCanCombo = false;
		kickCombo = false;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatKick1"));
	}

	// スクワットパンチ１に遷移
	void ToSquatPunch() {
		state = squatPunch;
		stateing = squating;
		hspeed = 0f;
		attackStep = 0;
		attackTimer = attackDelay1;
		comboTimer = comboDelay;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquat"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackPunch).name = "SndAttackPunch";
	}

	// スクワットパンチ２に遷移
	void ToSquatPunchEnd() {
		state = squatPunchEnd;
		stateing = squating;
		attackTimer = attackDelay3;
		comboTimer = 0f;
		punchCanCombo = false;
		punchCombo = false;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquat"));
	}

	// ジャンプ１に遷移
	void ToJump1() {
		state = jump;
		stateing = jumping;
		hspeed = 0f;
		spAnim.Stop();
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJump"));
		// The direction held at take-off decides whether the jump drifts. vspeed is not set here;
		// Jump adds to it every frame until the ceiling.
		if (ctrlLeft || ctrlRight) {
			jumpForward = true;
		}
	}


	// ジャンプ２に遷移
	void ToJump2() {
		// Jump cancel out of an attack or a recovery. It clears attack and combo state but leaves
		// hspeed, jumpForward and the animation as they are.
		state = jump;
		stateing = jumping;
		attackStep = 0;
		attackTimer = 0;
		comboTimer = 0;
		kickCanCombo = false;
		kickCombo = false;
		punchCanCombo = false;
		punchCombo = false;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJump"));
	}

	// 放置
	void Idle() {
		if (state == idle) {
			// idleTimer counts down in UncleTimer. At zero, UncleGood plays and the timer
			// restarts, and once the animation ends the idle sprite is restored.
			if (idleTimer <= 0) {
				spAnim.Play("UncleGood");
				idleTimer = idleDelay;
			}
			else if (!spAnim.IsPlaying("UncleGood")) {
				spAnim.Stop();
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleIdle"));
			}
		}
	}

	// 立ち
	void Stand() {
		// idle, stand1 and stand2 share one input handler. The else-if chain allows one action per
		// frame, checked in the order: kick, punch, squat kick, squat punch, jump, walk.
		if (state == idle || state == stand1 || state == stand2) {
			TurnAround();
			// しゃがみに遷移
			if (ctrlDown) {
				// State becomes squat here, so Squat, which Update calls next, also runs this
				// frame.
				ToSquat();
			}
			if (!arrest) {
				// キックに遷移
				if (!ctrlDown &&
					(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToKick();
				}
				// パンチに遷移
				else if (!ctrlDown &&
						(Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToPunch();
				}
				// スクワットキックに遷移
				else if (ctrlDown &&
						(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToSquatKick();
				}
				// スクワットパンチに遷移
				else if (ctrlDown &&
						 (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToSquatPunch();
				}
				// ジャンプに遷移
				else if (Input.GetKeyDown("w") || Input.GetKeyDown("up")) {
					ToJump1();
				}
				else if (!ctrlUp && (ctrlLeft || ctrlRight)) {
					if (state == stand1) {
						ToWalk1();
					}
					else if (state == idle || state == stand2) {
						ToWalk2();
					}
				}
			}
			// 掴まれている場合の処理
			else if (Input.GetKeyDown("a") || Input.GetKeyDown("left") ||
					Input.GetKeyDown("d") || Input.GetKeyDown("right") ||
					Input.GetKeyDown("w") || Input.GetKeyDown("up") ||
					Input.GetKeyDown("s") || Input.GetKeyDown("down") ||
					Input.GetKeyDown("j") || Input.GetKeyDown("keypad1") ||
					Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
				// While arrested, each listed press alternates the two shake sprites.
				if (shake == 0) {
					shake = 1;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleShake1"));
				}
				else if (shake == 1) {
					shake = 0;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleShake2"));
				}
			}
		}
	}

	// しゃがみ
	void Squat() {
		if (state == squat) {
			TurnAround();
			if (!arrest) {
				// キックに遷移
				if (!ctrlDown &&
					(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToKick();
				}
				// パンチに遷移
				else if (!ctrlDown &&
						(Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToPunch();
				}
				// スクワットキックに遷移
				else if (ctrlDown &&
						(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToSquatKick();
				}
				// スクワットパンチに遷移
				else if (ctrlDown &&
						 (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToSquatPunch();
				}
				// ジャンプに遷移
				else if (Input.GetKeyDown("w") || Input.GetKeyDown("up")) {
					ToJump1();
				}
				// 立ちに遷移
				else if (!ctrlDown && !ctrlLeft && !ctrlRight) {
					// With no keys held the squat ends in a stand. With a direction held, the next
					// branch walks instead.
					ToStand();
				}
				// 歩行に遷移
				else if (!ctrlDown && (ctrlLeft || ctrlRight)) {
					ToWalk2();
				}
			}
			else {
				// しゃがみ解除
				if (!ctrlDown) {
					// Arrested with down released: the character goes to stand1 with the
					// UncleWalk2 sprite, so a later walk resumes through ToWalk1.
					state = stand1;
					stateing = standing;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleWalk2"));
				}
				// 掴まれている場合の処理
				else if (Input.GetKeyDown("a") || Input.GetKeyDown("left") ||
						Input.GetKeyDown("d") || Input.GetKeyDown("right") ||
						Input.GetKeyDown("w") || Input.GetKeyDown("up") ||
						Input.GetKeyDown("s") || Input.GetKeyDown("down") ||
						Input.GetKeyDown("j") || Input.GetKeyDown("keypad1") ||
						Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
					if (shake == 0) {
						shake = 1;
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatShake1"));
					}
					else if (shake == 1) {
						shake = 0;
						sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatShake2"));
					}
				}
			}
		}
	}

	// 歩行
	void Walk() {
		if (state == walk) {
			TurnAround();
			// しゃがみに遷移
			if (ctrlDown) {
				ToSquat();
			}
			// 立ちに遷移
			else if (!ctrlLeft && !ctrlRight) {
				// Releasing both directions pauses the walk animation in stand1, so ToWalk1 can
				// resume it.
				state = stand1;
				stateing = standing;
				hspeed = 0f;
				spAnim.Pause();
			}
			// 掴まれる
			if (arrest) {
				// An arrest halts walking in stand1 and skips the attack and jump checks.
				state = stand1;
				stateing = standing;
				hspeed = 0f;
				spAnim.Pause();
			}
			else {
				// キックに遷移
				if (!ctrlDown &&
					(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToKick();
				}
				// パンチに遷移
				else if (!ctrlDown &&
						(Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToPunch();
				}
				// スクワットキックに遷移
				else if (ctrlDown &&
						(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
					ToSquatKick();
				}
				// スクワットパンチに遷移
				else if (ctrlDown &&
						 (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
					ToSquatPunch();
				}
				// ジャンプに遷移
				else if (Input.GetKeyDown("w") || Input.GetKeyDown("up")) {
					ToJump1();
				}
			}
			// Speed builds up only if no transition happened. At 60 fps, each frame adds 120 / 60
			// = 2 times direction to hspeed, and UncleMove spends it in whole units.
			if (state == walk) {
				hspeed += horSpeed * Time.deltaTime * direction;
			}
		}
	}

	// キック
	void Kick() {
		if (state == kick) {
			TurnAround();
			KickCombo();
			// [1]攻撃判定を発生
			if (attackStep == 0 && attackTimer <= 0) {
				attackStep = 1;
				attackTimer = attackDelay2;
				GameObject colKick = Instantiate(this.colKick,
					new Vector3(transform.position.x + (colKickx * direction), transform.position.y, transform.position.z),
					transform.rotation) as GameObject;
				colKick.name = "UncleColKick";
				colKick.transform.parent = gameObject.transform;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleKick2"));
			}
			else if (attackStep == 1 && attackTimer <= 0) {
				// 掴まれていない
				if (!arrest) {
					// Holding up at resolve time cancels into a jump.
					if (ctrlUp) {
						ToJump2();
					}
					// コンボ成立中なら
					else if (kickCombo) {
						// A combo press restarts the kick, or a squat kick if down is held.
						kickCombo = false;
						comboTimer = comboDelay;
						if (!ctrlDown) {
							ToKick();
						}
						else {
							ToSquatKick();
						}
					}
					// 攻撃終了
					else {
						Kicked();
					}
				}
				else {
					Kicked();
				}
			}
		}
	}

	void KickCombo() {
		// [2]コンボへの時間差判定
		if (comboTimer > 0) {
			comboTimer -= Time.deltaTime;
		}
		else if (!kickCombo) {
			kickCanCombo = true;
		}
		if (kickCanCombo) {
			// コンボ成立
			if (Input.GetKeyDown("j") || Input.GetKeyDown("keypad1")) {
				kickCanCombo = false;
				kickCombo = true;
			}
		}
	}

	/// <summary>
	/// Ends a standing kick. With down held it goes straight to squat and skips the end pose.
	/// </summary>
	void Kicked() {
		comboTimer = 0f;
		kickCanCombo = false;
		kickCombo = false;
		// 立ちキック終了
		if (!ctrlDown) {
			ToKickEnd();
		}
		// スクワットキック終了
		else if (ctrlDown) {
			ToSquat();
		}
	}

	// 立ち攻撃終了
	void StandAttackEnd() {
		// During the 0.2 s end pose, a new attack or a jump can start at once.
		if (state == kickEnd || state == punchEnd) {
			TurnAround();
			if (!arrest) {
				// ジャンプキャンセルに遷移
				if (Input.GetKeyDown("w") || Input.GetKeyDown("up")) {
					ToJump2();
				}
				else {
					// キックに遷移
					if (!ctrlDown &&
						(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
						ToKick();
					}
					// パンチに遷移
					else if (!ctrlDown &&
							(Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
						ToPunch();
					}
					// スクワットキックに遷移
					else if (ctrlDown &&
							(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
						ToSquatKick();
					}
					// スクワットパンチに遷移
					else if (ctrlDown &&
							 (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
						ToSquatPunch();
					}
				}
			}
			// しゃがみに遷移
			if (ctrlDown) {
				// This runs after the checks above, so with down held the state ends as squat
				// whatever they chose.
				ToSquat();
			}
			// Only if the state is still the end pose does the expired timer return it to
			// standing.
			if (state == kickEnd || state == punchEnd) {
				// 立ち画像に変更
				if (attackTimer <= 0) {
					ToStand();
				}
			}
		}
	}

	// パンチ
	void Punch() {
		if (state == punch) {
			TurnAround();
			PunchCombo();
			// [1]攻撃判定を発生
			if (attackStep == 0 && attackTimer <= 0) {
				attackStep = 1;
				attackTimer = attackDelay2;
				GameObject colPunch = Instantiate(this.colPunch,
					new Vector3(transform.position.x + (colPunchx * direction), transform.position.y, transform.position.z),
					transform.rotation) as GameObject;
				colPunch.name = "UncleColPunch";
				colPunch.transform.parent = gameObject.transform;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UnclePunch"));
			}
			else if (attackStep == 1 && attackTimer <= 0) {
				// 掴まれていない
				if (!arrest) {
					if (ctrlUp) {
						ToJump2();
					}
					// コンボ成立中なら
					else if (punchCombo) {
						punchCombo = false;
						comboTimer = comboDelay;
						if (!ctrlDown) {
							ToPunch();
						}
						else {
							ToSquatPunch();
						}
					}
					// 攻撃終了
					else {
						Punched();
					}
				}
				else {
					Punched();
				}
			}
		}
	}

	/// <summary>
	/// Mirrors KickCombo for the punch keys. Both share comboTimer.
	/// </summary>
	void PunchCombo() {
		if (comboTimer > 0) {
			comboTimer -= Time.deltaTime;
		}
		else if (!punchCombo) {
			punchCanCombo = true;
		}
		if (punchCanCombo) {
			// コンボ成立
			if (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
				punchCanCombo = false;
				punchCombo = true;
			}
		}
	}

	void Punched() {
		comboTimer = 0f;
		punchCanCombo = false;
		punchCombo = false;
		// 立ちパンチ終了
		if (!ctrlDown) {
			ToPunchEnd();
		}
		// スクワットパンチ終了
		else if (ctrlDown) {
			ToSquat();
		}
	}

	// スクワットキック
	void SquatKick() {
		// Same flow as Kick, but a combo always repeats the squat kick, and the attack ends in
		// ToSquatKickEnd.
		if (state == squatKick) {
			TurnAround();
			KickCombo();
			// [1]攻撃判定を発生
			if (attackStep == 0 && attackTimer <= 0) {
				attackStep = 1;
				attackTimer = attackDelay2;
				GameObject colSquatKick = Instantiate(this.colSquatKick,
					new Vector3(transform.position.x + (colKickx * direction), transform.position.y, transform.position.z),
					transform.rotation) as GameObject;
				colSquatKick.name = "UncleColSquatKick";
				colSquatKick.transform.parent = gameObject.transform;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatKick2"));
			}
			else if (attackStep == 1 && attackTimer <= 0) {
				// 掴まれていない
				if (!arrest) {
					if (ctrlUp) {
						ToJump2();
					}
					// コンボ成立中なら
					else if (kickCombo) {
						kickCombo = false;
						comboTimer = comboDelay;
						ToSquatKick();
					}
					// 攻撃終了
					else {
						ToSquatKickEnd();
					}
				}
				// 掴まれている
				else {
					ToSquatKickEnd();
				}
			}
		}
	}

	// しゃがみ攻撃終了
	void SquatAttackEnd() {
		if (state == squatKickEnd || state == squatPunchEnd) {
			TurnAround();
			if (!arrest) {
				// ジャンプキャンセルに遷移
				if (Input.GetKeyDown("w") || Input.GetKeyDown("up")) {
					ToJump2();
				}
				else {
					// キックに遷移
					if (!ctrlDown &&
						(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
						ToKick();
					}
					// パンチに遷移
					else if (!ctrlDown &&
							(Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
						ToPunch();
					}
					// スクワットキックに遷移
					else if (ctrlDown &&
							(Input.GetKeyDown("j") || Input.GetKeyDown("keypad1"))) {
						ToSquatKick();
					}
					// スクワットパンチに遷移
					else if (ctrlDown &&
							 (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2"))) {
						ToSquatPunch();
					}
				}
			}
			// しゃがみ画像に変更
			if (state == squatKickEnd || state == squatPunchEnd) {
				// When the 0.2 s pose ends, the down key decides between squat and stand.
				if (attackTimer <= 0) {
					if (!ctrlDown) {
						ToStand();
					}
					else {
						ToSquat();
					}
				}
			}
		}
	}

	// スクワットパンチ
	void SquatPunch() {
		// Same flow as SquatKick, using the punch combo flags and a hit object at x offset 24.
		if (state == squatPunch) {
			TurnAround();
			PunchCombo();
			// [1]攻撃判定を発生
			if (attackStep == 0 && attackTimer <= 0) {
				attackStep = 1;
				attackTimer = attackDelay2;
				GameObject colSquatPunch = Instantiate(this.colSquatPunch,
					new Vector3(transform.position.x + (colPunchx * direction), transform.position.y, transform.position.z),
					transform.rotation) as GameObject;
				colSquatPunch.name = "UncleColSquatPunch";
				colSquatPunch.transform.parent = gameObject.transform;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleSquatPunch"));
			}
			else if (attackStep == 1 && attackTimer <= 0) {
				// 掴まれていない
				if (!arrest) {
					if (ctrlUp) {
						ToJump2();
					}
					// コンボ成立中なら
					else if (punchCombo) {
						punchCombo = false;
						comboTimer = comboDelay;
						ToSquatPunch();
					}
					// 攻撃終了
					else {
						ToSquatPunchEnd();
					}
				}
				// 掴まれている
				else {
					ToSquatPunchEnd();
				}
			}
		}
	}

	// ジャンプ
	void Jump() {
		if (state == jump) {
			// ジャンプ中の攻撃入力
			if (!jumpKick && !jumpPunch) {
				// Only the first attack key pressed while rising is stored. It fires at the top of
				// the jump.
				if (Input.GetKeyDown("j") || Input.GetKeyDown("keypad1")) {
					jumpKick = true;
				}
				else if (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
					jumpPunch = true;
				}
			}
			// At the top of the jump: if arrested, fall at once; if an attack is stored, fire it;
			// otherwise hover for 0.2 s.
			if (transform.position.y >= ceiling) {
				// 掴まれている
				if (arrest) {
					state = jumpFall;
					stateing = jumping;
					jumpKick = false;
					jumpPunch = false;
				}
				// 滞空中に遷移
				else if (!jumpKick && !jumpPunch) {
					state = jumpStay;
					stateing = jumping;
					jumpStayTimer = jumpStayDelay;
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJumpStay"));
				}
				// ジャンプ攻撃に遷移
				else if (jumpKick || jumpPunch) {
					state = jumpAttack;
					stateing = jumping;
					jumpAttackTimer = jumpAttackDelay;
					if (jumpKick) {
						ColJumpKick();
					}
					else if (jumpPunch) {
						ColJumpPunch();
					}
				}
			}
			else {
				// vspeed is added to here, not set. From ground (-80) to ceiling (-32) the rise
				// covers 48 units.
				vspeed += verSpeed * Time.deltaTime;
				JumpForward();
			}
		}
	}

	// 滞空
	void JumpStay() {
		if (state == jumpStay) {
			// 掴まれている
			if (arrest) {
				state = jumpFall;
				stateing = jumping;
				jumpStayTimer = 0f;
			}
			// ジャンプ攻撃キャンセルに遷移
			else if (Input.GetKeyDown("j") || Input.GetKeyDown("keypad1") || 
				     Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
				state = jumpAttack;
				stateing = jumping;
				jumpAttackTimer = jumpAttackDelay;
				if (Input.GetKeyDown("j") || Input.GetKeyDown("keypad1")) {
					jumpKick = true;
					ColJumpKick();
				}
				else if (Input.GetKeyDown("k") || Input.GetKeyDown("keypad2")) {
					jumpPunch = true;
					ColJumpPunch();
				}
			}
			// The timer check runs whatever happened above. While it is positive it ticks and
			// keeps any drift, and at zero the state becomes jumpFall with the UncleJump sprite.
			if (jumpStayTimer > 0) {
				jumpStayTimer -= 1f * Time.deltaTime;
				JumpForward();
			}
			else {
				state = jumpFall;
				stateing = jumping;
				jumpStayTimer = 0f;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJump"));
			}
		}
	}

	// キックジャンプの当たり判定
	void ColJumpKick() {
		// Spawned as a child so it follows the character. It stays until state leaves jumpAttack.
		GameObject colJumpKick = Instantiate(this.colJumpKick,
			new Vector3(transform.position.x + (colKickx * direction), transform.position.y, transform.position.z),
			transform.rotation) as GameObject;
		colJumpKick.name = "UncleColJumpKick";
		colJumpKick.transform.parent = gameObject.transform;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJumpKick"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackJumpKick).name = "SndAttackJumpKick";
	}

	// パンチジャンプの当たり判定
	void ColJumpPunch() {
		GameObject colJumpPunch = Instantiate(this.colJumpPunch,
			new Vector3(transform.position.x + (colPunchx * direction), transform.position.y, transform.position.z),
			transform.rotation) as GameObject;
		colJumpPunch.name = "UncleColJumpPunch";
		colJumpPunch.transform.parent = gameObject.transform;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJumpPunch"));
		Instantiate(sndAttack).name = "SndAttack";
		Instantiate(sndAttackPunch).name = "SndAttackPunch";
	}

	// ジャンプ攻撃
	void JumpAttack() {
		if (state == jumpAttack) {
			// 見た目終了
			if (jumpAttackTimer > 0) {
				jumpAttackTimer -= 1f * Time.deltaTime;
				JumpForward();
			}
			// 状態を移行
			else {
				state = jumpFall;
				stateing = jumping;
				jumpAttackTimer = 0f;
				jumpKick = false;
				jumpPunch = false;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("UncleJump"));
			}
		}
	}

	// ジャンプ落下
	void JumpFall() {
		if (state == jumpFall) {
			// 地面に着いたら停止
			if (transform.position.y <= ground) {
				vspeed = 0f;
				hspeed = 0f;
				if (jumpForward) {
					jumpForward = false;
				}
				if (ctrlDown) {
					ToSquat();
				}
				else if (!ctrlDown) {
					if (!ctrlLeft && !ctrlRight) {
						ToStand();
					}
					else if (ctrlLeft || ctrlRight) {
						// 掴まれていなければ歩行に移行
						if (!arrest) {
							ToWalk2();
						}
						// 掴まれていれば立ち状態に移行
						else {
							ToStand();
						}
					}
				}
			}
			// それ以外は落下を続ける
			else {
				// Falling subtracts 280 per second from vspeed, and drift continues if the jump
				// started moving.
				vspeed -= verSpeed * Time.deltaTime;
				JumpForward();
			}
		}
	}

	// ジャンプダメージ
	void JumpDamage() {
		if (state == jumpDamage) {
			// Same landing choices as JumpFall, but there is no drift while falling, because Hit
			// already cleared jumpForward.
			if (transform.position.y <= ground) {
				vspeed = 0f;
				hspeed = 0f;
				if (ctrlDown) {
					ToSquat();
				}
				else if (!ctrlDown) {
					if (!ctrlLeft && !ctrlRight) {
						ToStand();
					}
					else if (ctrlLeft || ctrlRight) {
						// 掴まれていなければ歩行に移行
						if (!arrest) {
							ToWalk2();
						}
						// 掴まれていれば立ち状態に移行
						else {
							ToStand();
						}
					}
				}
			}
			// それ以外は落下を続ける
			else {
				vspeed -= verSpeed * Time.deltaTime;
			}
		}
	}

	// 向いている方へジャンプ
	void JumpForward() {
		if (jumpForward) {
			hspeed += horSpeed * Time.deltaTime * direction;
		}
	}

	// アンクルの当り判定を調整する
	void CorrCollider() {
		// While jumping, neither branch runs, so the colliders keep whichever size was set last.
		if (stateing == standing) {
			uncleCol.center = uncleColStandCenter;
			uncleCol.size = uncleColStandSize;
			uncleColMove.center = uncleMoveColStandCenter;
			uncleColMove.size = uncleMoveColStandSize;
		}
		else if (stateing == squating) {
			uncleCol.center = uncleColSquatCenter;
			uncleCol.size = uncleColSquatSize;
			uncleColMove.center = uncleMoveColSquatCenter;
			uncleColMove.size = uncleMoveColSquatSize;
		}
	}

	// アンクルを移動させる
	void UncleMove() {
		// Each speed keeps its fractional remainder. Whole units are moved by Floor and the rest
		// is kept. hspeed 2.7 moves 2 and keeps 0.7. -0.5 moves nothing because it lies between -1
		// and 1. -1.3 floors to -2 and keeps 0.7.
		if (arrest) {
			// While arrested, horizontal speed is discarded, but vertical speed still applies so a
			// jump in progress can land.
			if (hspeed != 0) {
				hspeed = 0;
			}
		}
		else {
			if (hspeed <= -1f || hspeed >= 1f) {
				float tspeed = Mathf.Floor(hspeed);
				transform.Translate(tspeed, 0f, 0f);
				hspeed -= tspeed;
				if (Application.loadedLevelName != "Title") {
					// Outside the title, every horizontal step tells the Main Camera to Refresh.
					GameObject.Find("Main Camera").SendMessage("Refresh");
				}
			}
		}
		if (vspeed <= -1f || vspeed >= 1f) {
			float tspeed = Mathf.Floor(vspeed);
			transform.Translate(0f, tspeed, 0f);
			vspeed -= tspeed;
		}
	}

	// 画面の端の反応
	void CorrPosition() {
		if (Application.loadedLevelName != "Title") {
			// 左端の処理
			if (transform.position.x <= bordLeft) {
				MoveX(bordLeft);
				// 奇数フロアで左端
				if (!clear) {
					if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5 ||
							 Data.floor == 8 || Data.floor == 10 || Data.floor == 12) {
						clear = true;
						GameObject enemyRespawn = GameObject.Find("EnemyRespawn");
						enemyRespawn.GetComponent<EnemyRespawn>().active = false;
						GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
						foreach (GameObject enemy in enemys) {
							enemy.SendMessage("ToEndDisappear");
						}
					}
				}
			}
			// 右側の処理
			else if (transform.position.x >= bordRight) {
				MoveX(bordRight);
				// 偶数フロアで右端
				if (!clear) {
					if (Data.floor == 2 || Data.floor == 4 || Data.floor == 9 || Data.floor == 11) {
						clear = true;
						GameObject enemyRespawn = GameObject.Find("EnemyRespawn");
						enemyRespawn.GetComponent<EnemyRespawn>().active = false;
						GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
						foreach (GameObject enemy in enemys) {
							enemy.SendMessage("ToEndDisappear");
						}
					}
				}
			}
		}
		// 天井の処理
		if (transform.position.y >= ceiling) {
			MoveY(ceiling);
		}
		// 地面の処理
		if (transform.position.y <= ground) {
			MoveY(ground);
		}
	}

	// 攻撃判定を削除する
	void DestroyAttCol() {
		// Each hit object lives only while its attack state lasts. Both jump hit objects are tied
		// to jumpAttack.
		if (state != kick && transform.Find("UncleColKick")) {
			Destroy(transform.Find("UncleColKick").gameObject);
		}
		if (state != punch && transform.Find("UncleColPunch")) {
			Destroy(transform.Find("UncleColPunch").gameObject);
		}
		if (state != squatKick && transform.Find("UncleColSquatKick")) {
			Destroy(transform.Find("UncleColSquatKick").gameObject);
		}
		if (state != squatPunch && transform.Find("UncleColSquatPunch")) {
			Destroy(transform.Find("UncleColSquatPunch").gameObject);
		}
		if (state != jumpAttack && transform.Find("UncleColJumpKick")) {
			Destroy(transform.Find("UncleColJumpKick").gameObject);
		}
		if (state != jumpAttack && transform.Find("UncleColJumpPunch")) {
			Destroy(transform.Find("UncleColJumpPunch").gameObject);
		}
	}

	void Die() {
		if (Application.loadedLevelName == "Floor") {
			// Only in the Floor scene. At HP 0 or below, respawning stops, every Enemy gets
			// ToStop, an UncleDie object is spawned 8 units higher at z -5 facing the same way,
			// any Bgm-tagged object is removed, and this object is destroyed.
			if (Data.playerHP <= 0) {
				die = true;
				GameObject enemyRespawn = GameObject.Find("EnemyRespawn");
				enemyRespawn.GetComponent<EnemyRespawn>().active = false;
				GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
				foreach (GameObject enemy in enemys) {
					enemy.SendMessage("ToStop");
				}
				GameObject uncleDeath = Instantiate(uncleDie, new Vector3(transform.position.x, transform.position.y + 8f, -5f), 
                transform.rotation) as GameObject;
				uncleDeath.name = "UncleDie";
				uncleDeath.GetComponent<UncleDie>().direction = direction;
				Instantiate(sndManDie).name = "SndManDie";
				if(GameObject.FindWithTag("Bgm")){
					Destroy (GameObject.FindWithTag("Bgm"));
				}
				Destroy(this.gameObject);
			}
		}
	}

	// 停止
	void Stop() {
		// In the stop state, both speeds are zeroed every frame before UncleMove runs, so the
		// character stays in place.
		if (state == stop) {
			hspeed = 0;
			vspeed = 0;
			spAnim.Stop();
		}
	}
}
