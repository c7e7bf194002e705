/*
 * Caps the shared minute count at 99 and shows it as two digits, for example 7 as 07.
 */
using UnityEngine;

public class TimeM : MonoBehaviour
{
	public exSpriteFont spFnt;
	
	void Update()
	{
		if (Data.timeM > 99) Data.timeM = 99;
		if (Data.timeM < 10)
		{
			spFnt.text = "0" + Data.timeM.ToString();
		}
		else if (Data.timeM < 100)
		{
			spFnt.text = Data.timeM.ToString();
		}
	}
}
