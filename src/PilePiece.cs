/*
 * Moves one debris piece along a randomized arc. Forward speed decays to a floor, vertical speed
 * turns from rising to falling, and the piece is destroyed once it falls below y = -200.
 */
using UnityEngine;

public class PilePiece : GameSystem
{	
	private float forwardSpeed = 300f;
	private float forwardSpeedDown = 100f;
	private float forwardSpeedDD = 500f;
	private float forwardSpeedLimit = 100f;

	private float fallSpeed = 50f;
	private float fallSpeedUp = -400f;
	private float fallSpeedUU = -3000f;
	private float fallSpeedLimit = -3000f;

	void Start()
	{
		direction = right;
		forwardSpeed = Random.Range(200f, 400f);
		fallSpeed = Random.Range(50f, 200f);
	}

	void Update()
	{
		// Move forward
		forwardSpeedDown += forwardSpeedDD*Time.deltaTime;
		if(forwardSpeed > forwardSpeedLimit)
		{
			forwardSpeed -= forwardSpeedDown*Time.deltaTime;
		}
		if(forwardSpeed < forwardSpeedLimit)
		{
			forwardSpeed = forwardSpeedLimit;
		}
		hspeed -= forwardSpeed*Time.deltaTime*direction;

		// Fall
		fallSpeedUp += fallSpeedUU*Time.deltaTime;
		if(fallSpeed > fallSpeedLimit)
		{
			fallSpeed += fallSpeedUp*Time.deltaTime;
		}
		if(fallSpeed < fallSpeedLimit)
		{
			fallSpeed = fallSpeedLimit;
		}
		vspeed += fallSpeed*Time.deltaTime;
		Move();

		// Destroy
		if(transform.position.y < -200)
		{
			Destroy(gameObject);
		}
	}
}
