/*
 * Carries each 60 seconds of Data.timeS into Data.timeM and shows the seconds as two digits. Once
 * the minutes reach 99, the seconds are held at 0.
 */
using UnityEngine;

public class TimeS : MonoBehaviour
{
	public exSpriteFont spFnt;
	
	void Update()
	{
		if (Data.timeM < 99)
		{
			if (Data.timeS >= 60)
			{
				Data.timeS = 0;
				Data.timeM++;
			}
		}
		else
		{
			Data.timeS = 0;
		}
		if (Data.timeS < 10)
		{
			spFnt.text = "0" + Data.timeS.ToString();
		}
		else if (Data.timeS < 100)
		{
			spFnt.text = Data.timeS.ToString();
		}
	}
}
