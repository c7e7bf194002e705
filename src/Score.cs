/*
 * Clamps the shared score at 999999 and shows it zero-padded to six digits every frame; for
 * example, 250 is shown as 000250.
 */
using UnityEngine;
public class Score : MonoBehaviour
{
	public exSpriteFont spFnt;
	void Update()
	{
		if(Data.score > 999999)
		{
			Data.score = 999999;
		}
		if(Data.score <= 9)
		{
			spFnt.text = "00000" + Data.score;
		}
		if(Data.score > 9 && Data.score <= 99)
		{
			spFnt.text = "0000" + Data.score;
		}
		if(Data.score > 99 && Data.score <= 999)
		{
			spFnt.text = "000" + Data.score;
		}
		if(Data.score > 999 && Data.score <= 9999)
		{
			spFnt.text = "00" + Data.score;
		}
		if(Data.score > 9999 && Data.score <= 99999)
		{
			spFnt.text = "0" + Data.score;
		}
		if(Data.score > 99999)
		{
			spFnt.text = "" + Data.score;
		}
	}
}
