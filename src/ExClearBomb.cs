/*
 * Drops a bomb straight down until y reaches arrivePoint, snaps it to 14 and sends Active to its
 * bombImage so the image starts shaking.
 */
using UnityEngine;

public class ExClearBomb : GameSystem
{
	public GameObject bombImage;
	
	// other
	bool arrive = false;
	
	// speed
	float downSpeed = 160f;
	
	// point
	float arrivePoint = 14;
	
	void Update()
	{
		// to down
		if (!arrive)
		{
			if (transform.position.y > arrivePoint)
			{
				// Adds this frame's downward amount to vspeed until arrival; after that vspeed
				// stays 0.
				vspeed -= downSpeed * Time.deltaTime;
			}
			else
			{
				arrive = true;
				vspeed = 0;
				MoveY(arrivePoint);
				bombImage.SendMessage("Active");
			}
		}
		Move();
	}
}
