/*
 * Thrown knife. While in the default state it accelerates along direction, faster on each cycle.
 * Its first contact with the object named Uncle costs 20 HP, sends Hit and destroys the knife.
 */
using UnityEngine;

public class Knife : GameSystem {

	public exSprite sp;

	public GameObject hit;

	int standard;

	float horSpeed = 240.0f;
	
	void Start(){
		horSpeed += 10 * Data.cycle;

		// Start runs after KnifeMan assigns direction following Instantiate, so FaceDirection uses
		// the thrower's facing.
		FaceDirection();
	}

	void Update(){
		if(state == standard){
			hspeed += horSpeed * Time.deltaTime * direction;
		}

		StopEnd();

		Move();

		OutScreen();
	}
	
	void OnTriggerStay(Collider other){
		if(!hited && other.gameObject.name == "Uncle"){
			hited = true;

			Data.playerHP -= 20.0f;
			
			GameObject hitObj = Instantiate(hit, new Vector3(transform.position.x, transform.position.y, -5.0f), transform.rotation) as GameObject;
			hitObj.name = "Hit";
			
			other.gameObject.SendMessage("Hit");
			
			Destroy(gameObject);
		
		}
	}
	
	void StopEnd(){
		if(state == stop || state == endDisappear){
			hspeed = 0;
			vspeed = 0;
			
			if(state == endDisappear){
				if(sp.color.a > 0.0f){
					sp.color = new Color(1,1,1, sp.color.a - 4.0f * Time.deltaTime);
				}else{
					Destroy(gameObject);
				}
			}
		}
	}

	void ToBackward(){

	}

}
