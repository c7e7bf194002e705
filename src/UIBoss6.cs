/*
 * Last boss indicator in the chain. It starts hidden, and once Active is received it blinks every
 * second until no object named BossJiangShi is found. Then it stays shown and passes nothing on.
 */
using UnityEngine;
public class UIBoss6 : GameSystem
{
	bool active;
	bool appear;
	void Start()
	{
		delay = 1.0f;
		transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
	}
	void Update()
	{
		Timer();
		Flash();
		Stop();
	}
	void Flash()
	{
		if(active && timer <= 0.0f)
		{
			if(appear)
			{
				appear = false;
				transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
				timer = delay;
			}
			else if(!appear)
			{
				appear = true;
				transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				timer = delay;
			}
		}
	}
	void Stop()
	{
		// GameObject.Find only sees active objects, so a deactivated BossJiangShi also ends the
		// blinking.
		if(active && !GameObject.Find("BossJiangShi"))
		{
			active = false;
			appear = true;
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
	void Active()
	{
		active = true;
		timer = delay;
	}
}
