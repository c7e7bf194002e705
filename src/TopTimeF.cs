/*
 * Refresh copies the floored current frame count into Data.topTimeF and shows it as two digits,
 * for example 5.7 as 05.
 */
using UnityEngine;

public class TopTimeF : MonoBehaviour
{
	public exSpriteFont spFnt;
	
	// other
	bool clear;
	
	void Refresh()
	{
		Data.topTimeF = Mathf.Floor(Data.timeF);
		if (Data.topTimeF < 10)
		{
			spFnt.text = "0" + Data.topTimeF.ToString();
		}
		else if (Data.topTimeF < 100)
		{
			spFnt.text = Data.topTimeF.ToString();
		}
	}
}
