/*
 * Runs the shared frame counter after an Active message and shows it as two digits. It adds 60 per
 * second and rolls each 60 into Data.timeS; TimeS and TimeM then carry the seconds into minutes.
 */
using UnityEngine;

public class TimeF : MonoBehaviour
{
	public exSpriteFont spFnt;

	// other
	bool active = false;
	float showTimeF;
	
	void Update()
	{
		if (active)
		{
			// count
			if (Data.timeM < 99)
			{
				// Counting stops once Data.timeM reaches 99, and from then on the frame count is
				// held at 0.
				Data.timeF += 60 * Time.deltaTime;
			
				// timeS
				if (Data.timeF >= 60)
				{
					Data.timeF = 0;
					Data.timeS++;
				}
			}
			else
			{
				Data.timeF = 0;
			}
			
			// show
			showTimeF = Mathf.Floor(Data.timeF);
			if (showTimeF < 10)
			{
				spFnt.text = "0" + showTimeF.ToString();
			}
			else if (showTimeF < 100)
			{
				spFnt.text = showTimeF.ToString();
			}
			
			// boss or player not exist
			if (GameObject.Find("BossJiangShi") == null || GameObject.FindWithTag("Player") == null)
			{
				// Counting stops for good once BossJiangShi or the Player is gone, and only
				// another Active message restarts it.
				active = false;
			}
		}
	}
	
	// active
	void Active()
	{
		active = true;
	}
}
