/*
 * Copies the run's seconds into the best time and shows them padded to two digits when TopTimeM
 * sends Refresh.
 */
using UnityEngine;
public class TopTimeS : MonoBehaviour
{
	public exSpriteFont spFnt;
	bool clear;
	void Refresh()
	{
		Data.topTimeS = Data.timeS;
		if(Data.topTimeS < 10)
		{
			spFnt.text = "0" + Data.topTimeS;
		}
		else if(Data.topTimeS < 100)
		{
			spFnt.text = "" + Data.topTimeS;
		}
	}
}
