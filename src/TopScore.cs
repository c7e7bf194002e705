/*
 * Raises the shared top score whenever the score exceeds it and caps it at 999999. It shows the
 * top score zero-padded to six digits every frame; for example, 42 is shown as 000042.
 */
using UnityEngine;
public class TopScore : MonoBehaviour
{
	public exSpriteFont spFnt;
	void Update()
	{
		if(Data.score > Data.topScore)
		{
			Data.topScore = Data.score;
		}
		if(Data.topScore > 999999)
		{
			Data.topScore = 999999;
		}
		if(Data.topScore <= 9)
		{
			spFnt.text = "00000" + Data.topScore;
		}
		if(Data.topScore > 9 && Data.topScore <= 99)
		{
			spFnt.text = "0000" + Data.topScore;
		}
		if(Data.topScore > 99 && Data.topScore <= 999)
		{
			spFnt.text = "000" + Data.topScore;
		}
		if(Data.topScore > 999 && Data.topScore <= 9999)
		{
			spFnt.text = "00" + Data.topScore;
		}
		if(Data.topScore > 9999 && Data.topScore <= 99999)
		{
			spFnt.text = "0" + Data.topScore;
		}
		if(Data.topScore > 99999)
		{
			spFnt.text = "" + Data.topScore;
		}
	}
}
