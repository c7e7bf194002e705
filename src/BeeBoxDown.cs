/*
 * Spawns a Bee every delay seconds while it lies within 306 units horizontally of the main camera,
 * and sets each new bee's vDirection to down (-1) so its first bob sinks.
 */
using UnityEngine;

public class BeeBoxDown : GameSystem
{
	public exSprite sp;
	public GameObject bee;
	private float up = 1;
	private float down = -1;

	void Start ()
	{
		// The interval shrinks by 0.1 s per cycle, for example 2.5 s at cycle 0 and 1.6 s at cycle
		// 9.
		delay = 2.5f;
		delay -= 0.1f*Data.cycle;
	}
	
	void Update ()
	{
		if(GameObject.FindWithTag("Player"))
		{
			Timer();
			RspnBee();
		}
		StopEnd();
	}
	
	private void RspnBee()
	{
		GameObject GameObj = GameObject.FindWithTag("MainCamera");
		if(transform.position.x > GameObj.transform.position.x-306 && transform.position.x < GameObj.transform.position.x+306)
		{
			if(timer <= 0)
			{
				GameObject spawn = Instantiate(bee, new Vector3(transform.position.x, transform.position.y, -1), transform.rotation) as GameObject;
				spawn.name = "Bee";
				spawn.GetComponent<Bee>().vDirection = down;
				timer = delay;
			}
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
	
	private void ToBackward()
	{}
}
