/*
 * Starts the player at 100 of 100 HP. Each frame it clamps HP to between zero and the maximum and
 * sizes the bar by the HP ratio.
 */
using UnityEngine;
public class UIPlayerHP : MonoBehaviour
{
	void Start()
	{
		Data.playerHPMax = 100;
		Data.playerHP = Data.playerHPMax;
	}
	void Update()
	{
		if(Data.playerHP > Data.playerHPMax)
		{
			Data.playerHP = Data.playerHPMax;
		}
		if(Data.playerHP < 0)
		{
			Data.playerHP = 0;
		}
		transform.localScale = new Vector3(Data.playerHP / Data.playerHPMax,
											1, 1);
	}
}
