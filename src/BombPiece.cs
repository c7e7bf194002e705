/*
 * Moves a bomb fragment whose horSpeed and verSpeed are set by Bomb right after spawning. The
 * fragment is removed below y -208, and touching Uncle costs 20 HP and leaves a hit effect.
 */
using UnityEngine;

public class BombPiece : GameSystem
{
	public exSprite sp;
	public GameObject hit;
	private int standard;
	[System.NonSerialized] public float horSpeed;
	[System.NonSerialized] public float verSpeed;

	void Update ()
	{
		Standard();
		StopEnd();
		Move();
	}
	
	private void Standard()
	{
		if(state == standard)
		{
			// Unity carries out Destroy at the end of the frame, so the speed update below still
			// runs this frame.
			if(transform.position.y <= -208) // Destroy out of screen
				Destroy(gameObject);
			// horSpeed and verSpeed act as accelerations, so with verSpeed -300 the pieces fall
			// faster and faster.
			hspeed += horSpeed * Time.deltaTime;
			vspeed += verSpeed * Time.deltaTime;
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if(!hited && other.gameObject.name == "Uncle")
		{	// Uncle hit
			hited = true;
			Data.playerHP -= 20;
			other.gameObject.SendMessage("Hit");
			GameObject.Instantiate(hit, transform.position, transform.rotation).name = "Hit";
			Destroy(gameObject);
		}
	}
	
	private void StopEnd()
	{
		if(state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
			if(state == endDisappear)
			{
				if(sp.color.a > 0)
					sp.color = new Color(1,1,1, sp.color.a-4*Time.deltaTime);
				else
					Destroy(gameObject);
			}
		}
	}
}
