/*
 * Jump-kick hitbox: the first Player it touches loses 20 HP and is sent Hit, with an effect 10
 * units off the player against direction at y -32 and a sound. hited latches, so each spawned
 * instance hits once.
 */
using UnityEngine;

public class BossMasterColJumpKick : GameSystem
{
	//武神通天教	跳踢
	
	public GameObject hit;
	public GameObject sndHitLimb;
	
	private float coly = -32;

	void OnTriggerStay(Collider other)
	{
		if(!hited && other.gameObject.tag == "Player")
		{
			hited = true;
			
			Data.playerHP -= 20;
			other.gameObject.SendMessage("Hit");
			
			GameObject player = GameObject.FindWithTag("Player");
			GameObject hitObj = Instantiate(hit, new Vector3(player.transform.position.x + 10 * direction * -1, coly, transform.position.z), transform.rotation) as GameObject;
			hitObj.name = "Hit";
			
			Instantiate(sndHitLimb).name = "SndHitLimb";
		}
	}
}
