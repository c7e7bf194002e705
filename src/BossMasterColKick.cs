/*
 * Kick hitbox: first Player contact costs 4 HP, sends Hit, and spawns an effect at y -34 and a
 * sound. hited latches it to one hit per spawned collider, so five kicks deal up to 20.
 */
using UnityEngine;

public class BossMasterColKick : GameSystem
{
	//武神通天教	踢
	
	public GameObject hit;
	public GameObject sndHitLimb;
	
	private float coly = -34;

	void OnTriggerStay(Collider other)
	{
		if(!hited && other.gameObject.tag == "Player")
		{
			hited = true;
			
			Data.playerHP -= 4;
			other.gameObject.SendMessage("Hit");
			
			GameObject player = GameObject.FindWithTag("Player");
			GameObject hitObj = Instantiate(hit, new Vector3(player.transform.position.x + 10 * direction * -1, coly, transform.position.z), transform.rotation) as GameObject;
			hitObj.name = "Hit";
			
			Instantiate(sndHitLimb).name = "SndHitLimb";
		}
	}
}
