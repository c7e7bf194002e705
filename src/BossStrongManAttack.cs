/*
 * Hit collider for the boss's punch or kick: on the first overlap with the player it takes 24 HP,
 * sends Hit and spawns an effect and a sound.
 */
using UnityEngine;

public class BossStrongManAttack : GameSystem {
	
	public BoxCollider Col;
	public GameObject hit;
	public GameObject sndHitLimb;

	void OnTriggerStay(Collider other){
		// hited latches, so each spawned collider damages at most once.
		if (!hited && other.gameObject.tag == "Player"){
			hited = true;
			Data.playerHP -= 24;
			other.gameObject.SendMessage("Hit");
			GameObject uncle = GameObject.FindWithTag("Player");
			Instantiate(hit, 
			new Vector3(uncle.transform.position.x + 10 * direction * -1, transform.position.y + Col.center.y, transform.position.z), 
			transform.rotation).name = "Hit";
			
			(Instantiate(sndHitLimb) as GameObject).name = "SndHitLimb";
		}
	}
}
