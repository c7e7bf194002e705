/*
 * Bite hit box parented to a JiangShi. On its first contact with the Player-tagged object it costs
 * 20 HP, sets the parent's bited flag, sends Hit to the player and spawns an effect.
 */
using UnityEngine;

public class JiangShiColBite : GameSystem {

	public GameObject hit;

	void OnTriggerStay(Collider other){
		if(!hited && other.gameObject.tag == "Player"){
			hited = true;

			Data.playerHP -= 20.0f;
			
			transform.parent.gameObject.GetComponent<JiangShi>().bited = true;
			
			other.gameObject.SendMessage("Hit");

			GameObject hitObj = Instantiate(hit, new Vector3(transform.position.x, transform.position.y + 48.0f, transform.position.z), transform.rotation) as GameObject;
			hitObj.name = "Hit";			
		}
	}

}
