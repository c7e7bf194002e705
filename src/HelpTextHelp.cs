/*
 * Blinks its object by flipping its x scale between 0 (hidden for 0.2 s) and 1 (shown for 0.4 s)
 * each time the inherited timer runs out, the first time after 0.5 s.
 */
using UnityEngine;

public class HelpTextHelp : GameSystem
{
	private bool appear = true;
	private float appearDelay = 0.4f;
	private float disappearDelay = 0.2f;

	void  Start ()
	{
		timer = 0.5f;
	}
	
	void  Update ()
	{
		Timer();
		Flash();
	}

	void  Flash ()
	{
		if (timer <= 0) {
			if (appear) {
				appear = false;
				timer = disappearDelay;
				transform.localScale = new Vector3(0, 1, 1);
			} else {
				appear = true;
				timer = appearDelay;
				transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}
}
