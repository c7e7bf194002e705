/*
 * Sets the enemy HP maximum to 100 plus 10 per loop and fills it; for example, loop 2 gives 120.
 * Each frame it clamps HP, scales the bar by the HP ratio and regenerates 0.5 HP per second while
 * damaged.
 */
using UnityEngine;
public class UIEnemyHP : MonoBehaviour
{
	[System.NonSerialized]
	public bool recover;
	void Start()
	{
		//ボス(Boss)，ジエンド(26)
		Data.enemyHPMax = 100;
		Data.enemyHPMax += 10 * Data.cycle;
		Data.enemyHP = Data.enemyHPMax;
	}
	void Update()
	{
		if(Data.enemyHP > Data.enemyHPMax)
		{
			Data.enemyHP = Data.enemyHPMax;
		}
		if(Data.enemyHP < 0)
		{
			Data.enemyHP = 0;
		}
		transform.localScale= new Vector3(Data.enemyHP / Data.enemyHPMax,
										1, 1);
		//回復(Boss)，
		if(Data.enemyHP > 0 && Data.enemyHP < Data.enemyHPMax)
		{
			Data.enemyHP += 0.5f * Time.deltaTime;
		}
		//回復(EX2)
		Recover();
	}
	void Recover()
	{
		//回復(EX2)
		if(recover)
		{
			if(Data.enemyHP < Data.enemyHPMax)
			{
				// Refills three quarters of the maximum per second, so a full refill from empty
				// takes about 1.3 seconds.
				Data.enemyHP += (Data.enemyHPMax * 0.75f) * Time.deltaTime;
			}
			else
			{
				recover = false;
				Data.enemyHP = Data.enemyHPMax;
			}
		}
	}
}
