/*
 * Walks the son toward arrivePoint, then stops him on the ExF5Son sprite and raises
 * ExClearUncle1.wifeSon by one so the uncle knows he has arrived. When the uncle later sets
 * disappear, he fades out at 2 alpha per second and is destroyed.
 */
using UnityEngine;

public class ExClearSon1 : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	
	// other
	bool arrive = false;
	[System.NonSerialized] public float arrivePoint;
	[System.NonSerialized] public bool disappear = false;
	
	// speed
	float moveSpeed = 160f;
	
	void Start()
	{
		FaceDirection();
	}
	
	void Update()
	{
		ToArrive();
		Move();
		Disappear();
	}
	
	// to arrive
	void ToArrive()
	{
		if (!arrive)
		{
			// Only the x > arrivePoint check stops him, so he must start right of arrivePoint and
			// face left, as ExClearUncle1 spawns him.
			if (transform.position.x > arrivePoint)
			{
				hspeed += moveSpeed * Time.deltaTime * direction;
			}
			else
			{
				arrive = true;
				hspeed = 0;
				MoveX(arrivePoint);
				// Needs an object named exactly ExClearUncle1 in the scene.
				GameObject.Find("ExClearUncle1").GetComponent<ExClearUncle1>().wifeSon++;
				spAnim.Stop();
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ExF5Son"), false);
			}
		}
	}
	
	// disappear
	void Disappear()
	{
		if (disappear)
		{
			if (sp.color.a > 0)
			{
				sp.color = new Color(1, 1, 1, sp.color.a - 2 * Time.deltaTime);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
