/*
 * Shows the shared life count and caps it at 9. It grants one extra life at each score threshold:
 * 20000, 50000, 100000 and 200000, in that order.
 */
using UnityEngine;
public class Life : MonoBehaviour
{
	public exSpriteFont spFnt;
	public GameObject sndLifeBonus;
	void Start()
	{
		spFnt.text = "" + Data.life;
	}
	void Update()
	{
		if(Data.life > 9)
		{
			Data.life = 9;
			spFnt.text = "" + Data.life;
		}
		//LifeBonus
		if(Data.lifeBonus == 0 && Data.score >= 20000)
		{
			LifeBonus();
		}
		else if(Data.lifeBonus == 1 && Data.score >= 50000)
		{
			LifeBonus();
		}
		else if(Data.lifeBonus == 2 && Data.score >= 100000)
		{
			LifeBonus();
		}
		else if(Data.lifeBonus == 3 && Data.score >= 200000)
		{
			LifeBonus();
		}
	}
	/// <summary>
	/// Raising lifeBonus makes each threshold fire only once. From a value of 4 no branch matches,
	/// so no more bonuses are given.
	/// </summary>
	void LifeBonus()
	{
		Data.lifeBonus ++;
		Data.life ++;
		spFnt.text = "" + Data.life;
		Instantiate(sndLifeBonus).name = "SndLifeBonus";
	}
}
