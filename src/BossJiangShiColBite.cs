/*
 * Bite hitbox parented to the boss: on its first contact with a Player-tagged collider, it takes
 * 20 player HP, flags the boss as bited, sends Hit and spawns an effect 48 units above.
 */
using UnityEngine;

public class BossJiangShiColBite : GameSystem
{
		public GameObject hit;
		
		void OnTriggerStay (Collider other)
		{		
				if (!hited && other.gameObject.tag == "Player") {					
						hited = true;
						Data.playerHP -= 20;	
						transform.parent.gameObject.GetComponent<BossJiangShi> ().bited = true;
						other.gameObject.SendMessage ("Hit");
						GameObject obj;							
						obj = Instantiate (hit, new Vector3 (transform.position.x, transform.position.y + 48, transform.position.z), transform.rotation)as GameObject;
						obj.name = "Hit";
				}
				
		}
}
