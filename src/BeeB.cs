/*
 * Moves the enemy along its direction, reversed once at start, for as long as forwardTimer lasts,
 * then removes it with a vanish effect and sound. Touching the player deals 15 damage unless the
 * Uncle component's stateing equals its squating value, and touching a PlayerAttack object scores
 * 2000 instead. Every exit goes through Die, whose die flag stops the other contact branch from
 * also firing.
 */
using UnityEngine;

public class BeeB : GameSystem {

	// Declaration
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject scoreGet;
	public GameObject disappearS;
	[System.NonSerialized]
	public float forwardTimer;

	private float score2000 = 2000;
	bool die;
	private float moveSpeed = 220;
	public GameObject sndAppDis;
	/// <summary>
	/// Never assigned, so it stays 0 and Standard acts only while state is 0.
	/// </summary>
	private int standard;

	// Use this for initialization
	void Start () {
		scorex = 28;
		scorey = 20;

		// Reverses whatever direction the spawner gave, then updates the facing to match.
		if(direction == left){
			direction = right;
			FaceDirection();
		}
		else if(direction == right){
			direction = left;
			FaceDirection();
		}
	}
	
	// Update is called once per frame
	void Update () {
		Standard();

		StopEndAnim();
		Move();
	}

	void Standard(){
		if(state == standard){
			// If other code never set forwardTimer it is still 0, and the enemy vanishes on its
			// first Update.
			if(forwardTimer > 0){
				forwardTimer -= Time.deltaTime;
				hspeed += moveSpeed * Time.deltaTime * direction;
			}
			else {
				GameObject sndAppDisClone = Instantiate(sndAppDis) as GameObject;
				sndAppDisClone.name = "SndAppDis";
				Die();
			}
		}
	}

	void OnTriggerStay(Collider other){
		if(!hited && !die && other.gameObject.tag == "Player"){
			GameObject uncle = GameObject.FindWithTag("Player");
			int stateing = uncle.GetComponent<Uncle>().stateing;
			int squating = uncle.GetComponent<Uncle>().squating;

			if(stateing != squating){
				hited = true;
				Data.playerHP -= 15;
				other.gameObject.SendMessage("Hit");         // "Hit"和人物身上的名字要相同
				Die();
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
			GameObject sndAppDisClone = Instantiate(sndAppDis) as GameObject;
			sndAppDisClone.name = "SndAppDis";
			Die();
		}
	}

	void Die(){
		die = true;
		GameObject disappearClone = Instantiate(disappearS, new Vector3(this.transform.position.x, this.transform.position.y, -5), this.transform.rotation) as GameObject;
		disappearClone.name = "DisappearS";
		Destroy(this.gameObject);
	}

	void StopEndAnim(){
		if(state == stop || state == endDisappear){
			hspeed=0;
			vspeed=0;

			if(state == endDisappear){  // 渐变消失效果
				if(sp.color.a >0 ){
					// Alpha drops by 4 per second, so a fully opaque sprite fades out in 0.25 s,
					// with the colour reset to white as it fades.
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
