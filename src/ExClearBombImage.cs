/*
 * Shakes a bomb image once Active arrives by stepping its local offset left, right, up, down and
 * back to centre, moving to the next offset every 0.02 s. The cycle repeats without end, one unit
 * from the parent each time.
 */
using UnityEngine;

public class ExClearBombImage : GameSystem
{
	public exSprite sp;
	
	// other
	bool active = false;
	
	// move
	float move = 1;
	
	// scene
	void Start()
	{
		delay = 0.02f;
	}
	
	void Update ()
	{
		Timer();
		if (active && timer <= 0)
		{
			if (step == 0)
			{
				step = 1;
				// Offsets are local, so the shake follows the parent bomb.
				transform.localPosition = new Vector3(move * -1, 0, 0);
				timer = delay;
			}
			else if (step == 1)
			{
				step = 2;
				transform.localPosition = new Vector3(move, 0, 0);
				timer = delay;
			}
			else if (step == 2)
			{
				step = 3;
				transform.localPosition = new Vector3(0, move, 0);
				timer = delay;
			}
			else if (step == 3)
			{
				step = 4;
				transform.localPosition = new Vector3(0, move * -1, 0);
				timer = delay;
			}
			else if (step == 4)
			{
				step = 0;
				transform.localPosition = new Vector3(0, 0, 0);
				timer = delay;
			}
		}
	}
	
	// active
	void Active()
	{
		active = true;
		// Setting timer here makes the first offset wait one delay after activation.
		timer = delay;
	}
}
