/*
 * Moves an enemy along one of two paths picked by pathMode, which Start reads and so must be set
 * before then. Path 0 keeps speeding up horizontally. Path 1 also speeds up downward until it
 * reaches the ground line at -80, and then it vanishes. Movement runs only while a Player-tagged
 * object exists, but fading and OutScreen run every frame. A player contact costs 25 HP, a
 * PlayerAttack contact scores 2000, and both end in Disappear, which spawns the vanish effect and
 * sound and then destroys the object.
 */
using UnityEngine;

public class BossJiangShiMB : GameSystem {

	// Declaration
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject scoreGet;
	public GameObject disappearS;
	bool die;
	public GameObject sndAppDis;

	[System.NonSerialized]
	public int pathMode;
	private float score2000 = 2000;
	private float movehSpeed1 = 220;
	private float movehSpeed2 = 260;
	private float movehSpeed; 
	private float movevSpeed1 = 60;
	private float movevSpeed;
	private float ground = -80;
	private int standard;

	// Use this for initialization
	void Start () {
		scorex = 28;
		scorey = 20;
		FaceDirection();
		if(pathMode == 0){
			movehSpeed = movehSpeed1;
			// Path 0 speeds up with the cycle count: cycle 3 gives 220 + 30 = 250.
			movehSpeed += 10 * Data.cycle;
		}
		else if(pathMode == 1){
			movehSpeed = movehSpeed2;
			movevSpeed = movevSpeed1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.FindWithTag("Player")){
			PathMode0();
			PathMode1();
			Move();
		}

		StopEndAnim();
		OutScreen();
	}

	void PathMode0(){
		if(pathMode == 0){
			hspeed += movehSpeed * Time.deltaTime * direction;
		}
	}

	void PathMode1(){
		if(pathMode == 1){
			// Once y is at or below -80, the object is snapped onto the ground line before it
			// vanishes.
			if(this.transform.position.y > ground){
				hspeed += movehSpeed * Time.deltaTime * direction;
				vspeed += movevSpeed * Time.deltaTime * -1;
			}
			else {
				MoveY(ground);
				Disappear();
			}
		}
	}

	void OnTriggerStay(Collider other){
		if(!hited && !die && other.gameObject.tag == "Player"){
			GameObject uncle = GameObject.FindWithTag("Player");
			int stateing = uncle.GetComponent<Uncle>().stateing;
			int squating = uncle.GetComponent<Uncle>().squating;

			// On path 1 the player is hit regardless of the Uncle stance check that path 0 uses.
			if((pathMode == 0 && stateing != squating) || pathMode == 1){
				hited = true;
				Data.playerHP -= 25;
				other.gameObject.SendMessage("Hit");         // "Hit"和人物身上的名字要相同
				Disappear();
			}
		}

		if(!die && other.gameObject.tag == "PlayerAttack"){
			GameObject player = GameObject.FindWithTag("Player");
			Vector3 playerPos = player.transform.position;

			if(playerPos.x <= this.transform.position.x){
				direction = left;
			}
			else {
				direction = right;
			}

			scorex *= direction * -1;
			this.Score(scoreGet, score2000);
			Disappear();
		}
	}

	void Disappear(){
		die = true;
		GameObject disappearClone = Instantiate(disappearS, new Vector3(this.transform.position.x, this.transform.position.y, -5), this.transform.rotation) as GameObject;
		disappearClone.name = "DisappearS";
		GameObject sndAppDisClone = Instantiate(sndAppDis) as GameObject;
		sndAppDisClone.name = "SndAppDis";
		Destroy(this.gameObject);
	}

	void StopEndAnim(){
		if(state == stop || state == endDisappear){
			hspeed=0;
			vspeed=0;

			if(state == endDisappear){  // 渐变消失效果
				if(sp.color.a >0 ){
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
}
