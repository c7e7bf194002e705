/*
 * Boss indicator that starts hidden at zero x scale. Once Active is received, it blinks every
 * second until no object named BossRod is found. Then it stays shown and sends Active to the next
 * indicator.
 */
using UnityEngine;
public class UIBoss1 : GameSystem
{
	bool active;
	bool appear;
	public GameObject uiBoss2;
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
		// GameObject.Find only sees active objects, so a deactivated BossRod also ends the
		// blinking.
		if(active && !GameObject.Find("BossRod"))
		{
			active = false;
			appear = true;
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			uiBoss2.SendMessage("Active");
		}
	}
	void Active()
	{
		active = true;
		timer = delay;
	}
}
