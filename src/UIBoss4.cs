/*
 * Boss indicator that starts hidden at zero x scale. Once Active is received, it blinks every
 * second until no object named BossMagic is found. Then it stays shown and sends Active to the
 * next indicator.
 */
using UnityEngine;
public class UIBoss4 : GameSystem
{
	bool active;
	bool appear;
	public GameObject uiBoss5;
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
		// GameObject.Find only sees active objects, so a deactivated BossMagic also ends the
		// blinking.
		if(active && !GameObject.Find("BossMagic"))
		{
			active = false;
			appear = true;
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			uiBoss5.SendMessage("Active");
		}
	}
	void Active()
	{
		active = true;
		timer = delay;
	}
}
