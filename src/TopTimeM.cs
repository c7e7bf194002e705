/*
 * When clear is set, compares the run time against the stored best, minutes first, then seconds,
 * then hundredths. If there is no best yet, or the new time is faster, it stores and shows the
 * minutes. It also tells its siblings TopTimeS and TopTimeF to refresh their parts. clear is reset
 * at once, so each set triggers one comparison.
 */
using UnityEngine;
public class TopTimeM : MonoBehaviour
{
	public exSpriteFont spFnt;
	/// <summary>
	/// Set from outside; it is read once, on the next Update.
	/// </summary>
	[System.NonSerialized]
	public bool clear;
	void Update()
	{
		if(clear)
		{
			clear = false;
			//一番最初は基準値が0'00. 00で登録されているので、
			//どのタイムも越えてしまっているので書き換える。
			if(Data.topTimeM == 0 && Data.topTimeS == 0 && Data.topTimeF == 0)
			{
				// The siblings must sit under the same parent with exactly these names. For
				// example, 1'05.00 beats 1'10.00 regardless of hundredths.
				Refresh();
				transform.parent.Find("TopTimeS").
					gameObject.SendMessage("Refresh");
				transform.parent.Find("TopTimeF").
					gameObject.SendMessage("Refresh");
			}
			//分
			else if(Data.timeM < Data.topTimeM)
			{
				Refresh();
				transform.parent.Find("TopTimeS").
					gameObject.SendMessage("Refresh");
				transform.parent.Find("TopTimeF").
					gameObject.SendMessage("Refresh");
			}
			//秒
			else if(Data.timeM == Data.topTimeM &&
				Data.timeS < Data.topTimeS)
			{
				Refresh();
				transform.parent.Find("TopTimeS").
					gameObject.SendMessage("Refresh");
				transform.parent.Find("TopTimeF").
					gameObject.SendMessage("Refresh");
			}
			//秒1/100
			else if(Data.timeM == Data.topTimeM &&
				Data.timeS == Data.topTimeS &&
				Data.timeF < Data.topTimeF)
			{
				Refresh();
				transform.parent.Find("TopTimeS").
					gameObject.SendMessage("Refresh");
				transform.parent.Find("TopTimeF").
					gameObject.SendMessage("Refresh");
			}
		}
	}
	void Refresh()
	{
		Data.topTimeM = Data.timeM;
		// Pads to two digits, so 7 is shown as 07. Values of 100 or more leave the text unchanged.
		if(Data.topTimeM < 10)
		{
			spFnt.text = "0" + Data.topTimeM;
		}
		else if(Data.topTimeM < 100)
		{
			spFnt.text = "" + Data.topTimeM;
		}
	}
}
