/*
 * Plays the player's death fall: fallSpeed starts at 50 and drops by 100 after a 0.25 second
 * pause. Meanwhile fallSpeedUp keeps growing more negative, so the fall speeds up, capped at
 * -3000. Below y -300 it tells the camera ToPlayerDie and destroys itself.
 */
using UnityEngine;

public class UncleDie : GameSystem
{
	private bool fall = false;
	
	private float fallSpeed = 50;
	private float fallSpeedUp = -400;
	private float fallSpeedUU = -2000;
	private float fallSpeedLimit = -3000;
	
	void  Start ()
	{
		delay = 0.25f;
		timer = delay;
		FaceDirection(); // init
	}
	
	void  Update ()
	{
		if (!fall) {
			Timer();
			if (timer <= 0) {
				fall = true;
				fallSpeed -= 100;
			}
		}
		
		// Acceleration
		fallSpeedUp += fallSpeedUU * Time.deltaTime;
		if (fallSpeed > fallSpeedLimit) {
			fallSpeed += fallSpeedUp * Time.deltaTime;
		}
		if (fallSpeed < fallSpeedLimit) {
			fallSpeed = fallSpeedLimit;
		}
		vspeed += fallSpeed * Time.deltaTime;
		
		Move();
		
		if (transform.position.y < -300) {
			GameObject cam = GameObject.FindWithTag("MainCamera");
			cam.SendMessage("ToPlayerDie");
			Destroy(gameObject);
		}
	}
}
