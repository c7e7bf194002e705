/*
 * Floor indicator that removes itself in Start when its floor lies ahead of the current one, and
 * blinks every second once Active is received.
 */
using UnityEngine;
public class UIFloor : GameSystem
{
	[System.NonSerialized] public bool active;
	bool appear = true;
	void Start()
	{
		delay = 1.0f;
		// UIFloorN is destroyed on floors below N and on floors 8 up to N + 6. For example,
		// UIFloor3 is destroyed on floors 1–2 and 8–9. Names not listed here, such as UIFloor1,
		// are always kept.
		if(gameObject.name == "UIFloor2")
		{
			if(Data.floor <= 1 || Data.floor == 8)
			{
				Destroy(gameObject);
			}
		}
		else if(gameObject.name == "UIFloor3")
		{
			if(Data.floor <= 2 || (Data.floor >= 8 && Data.floor <= 9))
			{
				Destroy(gameObject);
			}
		}
		else if(gameObject.name == "UIFloor4")
		{
			if(Data.floor <= 3 || (Data.floor >= 8 && Data.floor <= 10))
			{
				Destroy(gameObject);
			}
		}
		else if(gameObject.name == "UIFloor5")
		{
			if(Data.floor <= 4 || (Data.floor >= 8 && Data.floor <= 11))
			{
				Destroy(gameObject);
			}
		}
		timer = delay;
	}
	void Update()
	{
		Timer();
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
	void Active()
	{
		active = true;
	}
}
