/*
 * Walks a snake toward arrivePoint in its facing direction and snaps it there on arrival. The
 * spawner must set direction and arrivePoint before the first Update.
 */
using UnityEngine;

public class ExClearSnake : GameSystem
{
	// other
	bool arrive = false;
	[System.NonSerialized] public float arrivePoint;
	
	// speed
	float moveSpeed = 160f;
	void Start()
	{
		FaceDirection();
	}
	
	void Update ()
	{
		if (!arrive)
		{
			// The test depends on direction, so a left-facing snake stops once x is no longer
			// above arrivePoint.
			if ((direction == right && transform.position.x < arrivePoint) ||
				(direction == left && transform.position.x > arrivePoint))
			{
				hspeed += moveSpeed * Time.deltaTime * direction;
			}
			else
			{
				arrive = true;
				hspeed = 0;
				MoveX(arrivePoint);
			}
		}
		
		Move();
	}
}
