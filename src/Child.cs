/*
 * Walking child enemy that may jump over a squatting player, may turn back when a boss wakes, and
 * dies to squat attacks or by touching a jumping player. Start scales speed and jump odds by
 * Data.cycle. Update runs the walk handlers, then Move, then the stop, fade and off-screen checks.
 * Jumping and catching replace this object with ChildJump or ChildCatch objects, and ChildColMove
 * sends the ToCatch message.
 */
using UnityEngine;

public class Child : GameSystem {

	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject childColMove;
	public GameObject childJump;
	public GameObject childCatch;
	public GameObject childDie;
	public GameObject scoreGet;
	public GameObject hit;
	
	private float score;
	
	public GameObject sndHitLimb;
	
	/// <summary>
	/// State codes: walk is 0 and backward is 1; both move along the current direction, and
	/// backward is set only after the child turns.
	/// </summary>
	private int walk;
	private int backward = 1;
	private float catcherx;
	private float catcherz;
	
	[System.NonSerialized]
	public bool jumped;
	
	private int jumpRate = 6;
	private float horSpeed = 80 * 2;
	
	private float score100 = 100;
	private float score200 = 200;
	private float score300 = 300;

	void Start () {
		// Each cycle adds 10 to speed and takes one from jumpRate, down to a floor of 2; cycle 2
		// gives speed 180 and a 1-in-4 roll.
		horSpeed += 10 * Data.cycle;
		jumpRate -= 1 * Data.cycle;
		if (jumpRate < 2){
			jumpRate = 2;
		}
		pHitx = 4;
		FaceDirection();
	}
	
	void Update () {
		if (GameObject.FindWithTag("Player")){
			Walk();
			Backward();
			GoBack();
			Move();
		}
		StopEndAnim();
		OutScreen();
	}
	
	// 걷기
	void Walk(){
		if (state == walk){
			hspeed = hspeed + horSpeed * Time.deltaTime * direction;
			
			// 점프 준비
			GameObject uncle = GameObject.Find("Uncle");
			float dist = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(uncle.transform.position.x, 0));
			// jumped is set before the roll, so a child rolls once, when it first comes within 80
			// units, and only while the player squats.
			if (!jumped && dist <= 80){
				jumped = true;
				int stateing = uncle.GetComponent<Uncle>().stateing;
				int squating = uncle.GetComponent<Uncle>().squating;
				if (stateing == squating){
					int number = Random.Range(0, jumpRate);
					if (number == 0){
						// 점프 객체 생성
						GameObject col = Instantiate(childJump, new Vector3(transform.position.x, transform.position.y, 0), transform.rotation) as GameObject;
						col.name = "ChildJump";
						col.GetComponent<ChildJump>().direction = direction;
						
						// 점프한 순간 객체 삭제
						Destroy(gameObject);
					}
				}
			}
		}
	}
	
	void ToBackward(){
		// Only on cycle 0, and before the jump check, does a child answer ToBackward, reversing
		// with even odds.
		if (Data.cycle == 0 && !jumped){
			int number = Random.Range(0, 2);
			if (number == 0){
				state = backward;
				hspeed = 0;
				if (direction == right){
					direction = left;
				}
				else if (direction == left){
					direction = right;
				}
				FaceDirection();
			}
		}
	}
	
	void Backward(){
		if (state == backward){
			hspeed = hspeed + horSpeed * Time.deltaTime * direction;
		}
	}
	
	void GoBack(){
		// On floor 5 while BossMaster exists, a left-walking child that reaches x 1112 turns
		// right; once it has turned, the condition no longer matches.
		if (Data.floor == 5 && GameObject.Find("BossMaster") && !jumped && direction == left){
			if (transform.position.x <= 1112f){
				state = backward;
				hspeed = 0;
				direction = right;
				FaceDirection();
			}
		}
	}
	
	// 적 판정 충돌체가 근접하면 판정을 생성
	// 충돌체의 들고있는 스크립트의 변수 사용하려면,
	// 들고있는 객체에 rigidbody를 넣어줘야만 사용가능
	void OnTriggerStay(Collider other){
		// hited blocks a second handling. A squat kick scores 200 and a squat punch 300; touching
		// a jumping player costs that player 10 HP, scores 100 and gives no knockback.
		if (!hited){
			if (other.gameObject.name == "UncleColSquatKick"){
				hity = 8;
				score = score200;
				Die();
			}
			else if (other.gameObject.name == "UncleColSquatPunch"){
				hity = 28;
				score = score300;
				Die();
			}
			else if (other.gameObject.tag == "Player" 
					&& other.gameObject.GetComponent<Uncle>().stateing == other.gameObject.GetComponent<Uncle>().jumping){
				pHitx = 0;
				hity = 32;
				score = score100;
				Data.playerHP -= 10;
				other.gameObject.SendMessage("Hit");
				Die();
			}
		}
	}
	void Die(){
		// Shared death path: effect, score and sound, then a ChildDie 8 units higher at z -5 with
		// the same facing, then this object is destroyed.
		hited = true;
		hitx = pHitx * direction;
		HitEff(hit);
		scorex = scorex * direction * -1;
		Score(scoreGet, score);
		
		(Instantiate(sndHitLimb) as GameObject).name = "SndHitLimb";
		GameObject obj = Instantiate(childDie, 
				new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
		obj.name = "ChildDie";
		obj.GetComponent<ManDie>().direction = direction;
		Destroy(gameObject);
	}
	
	// 상대에게 몸을 붙힌상태일 때 실행되는 함수
	// 잡기 생성
	void ToCatch(){
		// Catchers stack out from the player: 16 units per man and 12 per child on that side, plus
		// 2, each pushing z one further back. ChildColMove counts this child first, so a lone
		// child on the right sits at posx + 14, z -1.
		if (direction == left){
			GameObject uncle = GameObject.FindWithTag("Player");
			float posx = uncle.transform.position.x;
			float catcherRightMan = uncle.GetComponent<Uncle>().catcherRightMan;
			float catcherRightChild = uncle.GetComponent<Uncle>().catcherRightChild;
			catcherx = posx + catcherRightMan * 16 + catcherRightChild * 12 + 2;
			catcherz = (catcherRightMan + catcherRightChild) * (-1);
		}
		if (direction == right){
			GameObject uncle = GameObject.FindWithTag("Player");
			float posx = uncle.transform.position.x;
			float catcherLeftMan = uncle.GetComponent<Uncle>().catcherLeftMan;
			float catcherLeftChild = uncle.GetComponent<Uncle>().catcherLeftChild;
			catcherx = posx - catcherLeftMan * 16 - catcherLeftChild * 12 - 2;
			catcherz = (catcherLeftMan + catcherLeftChild) * (-1);
		}
		GameObject obj = Instantiate(childCatch, 
				new Vector3(catcherx, transform.position.y, transform.position.z), 
				transform.rotation) as GameObject;
		obj.name = "ChildCatch";
		obj.GetComponent<ChildCatch>().direction = direction;
		Destroy(gameObject);
	}
	
	// 정지 애니메이션
	void StopEndAnim() {
		if (state == stop || state == endDisappear) {
			hspeed = 0;
			vspeed = 0;
			if (state == endDisappear){
				if (sp.color.a > 0){
					sp.color = new Color(1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				}
				else {
					Destroy(gameObject);
				}
			}
			if (!end) {
				end = true;
				spAnim.Stop();
			}
		}
	}
}
