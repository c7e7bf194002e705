/*
 * Drops a bomb that speeds up as it falls until it reaches arrivePoint, then sets its BombImage
 * shaking and starts a 4 s fuse. When the fuse runs out it plays a sound, spawns an effect, throws
 * three BombPiece objects and removes itself. Touching Uncle costs 20 HP, while any
 * PlayerAttack-tagged collider destroys the bomb for 1000 points.
 */
using UnityEngine;

public class Bomb : GameSystem
{

	public GameObject bombImage;
	public GameObject bombPiece;
	public GameObject disappearS;
	public GameObject scoreGet;
	public GameObject sndAppDis;
	private float score1000 = 1000;// Score for player attack
	/// <summary>
	/// Never assigned, so the standard state is the value 0.
	/// </summary>
	private int standard;
	private bool arrive;
	private bool bombStart;
	private float bombTimer;
	private float bombDelay = 4;
	/// <summary>
	/// Not assigned in this class, so the bomb stops at y 0.
	/// </summary>
	private float arrivePoint;
	private float piecex = 4;
	private float piecey = 10;
	private float piecez = -4;
	private float piecehspeed = 500;
	private float piecevspeed = -300;
	private float downSpeed = 200;

	void Start()
	{
		// Fall acceleration grows by 10 per cycle, for example 290 at cycle 9.
		downSpeed += 10*Data.cycle;
		scorex = 40;
		scorey = 4;
	}
	
	void Update ()
	{
		if(GameObject.FindWithTag("Player"))
		{
			Standard();
			Move();
		}
		StopEnd();
		OutScreen();
	}
	
	private void Standard()
	{
		if(state == standard)
		{
			if(!arrive)
			{
				if(transform.position.y > arrivePoint)
					vspeed -= downSpeed * Time.deltaTime;
				else
				{
					arrive = true;
					vspeed = 0;
					// Snap onto arrivePoint, because the last frame's movement may have gone past
					// it.
					MoveY(arrivePoint);
					// The BombImage Active handler starts the shake and its 0.02 s timer.
					bombImage.SendMessage("Active");
					bombTimer = bombDelay;
					bombStart = true;
				}
			}
			if(bombStart)
			{
				if(bombTimer > 0)
					bombTimer -= Time.deltaTime;
				else
				{
					GameObject.Instantiate(sndAppDis).name = "SndAppDis";
					GameObject.Instantiate(disappearS, new Vector3(transform.position.x, transform.position.y+10, -5), transform.rotation).name = "DisappearS";
					// Left piece at x-4 thrown with -500, centre piece at x and 4 lower with 0,
					// right piece at x+4 with 500; each gets verSpeed -300 at z -4.
					GameObject spawn = Instantiate(bombPiece, new Vector3(transform.position.x-piecex, transform.position.y+piecey, piecez), transform.rotation) as GameObject;
					spawn.name = "BombPiece";
					spawn.GetComponent<BombPiece>().horSpeed = piecehspeed*-1;
					spawn.GetComponent<BombPiece>().verSpeed = piecevspeed;
					GameObject spawn2 = Instantiate(bombPiece, new Vector3(transform.position.x, transform.position.y+piecey-4, piecez), transform.rotation) as GameObject;
					spawn2.name = "BombPiece";
					spawn2.GetComponent<BombPiece>().horSpeed = 0;
					spawn2.GetComponent<BombPiece>().verSpeed = piecevspeed;
					GameObject spawn3 = Instantiate(bombPiece, new Vector3(transform.position.x+piecex, transform.position.y+piecey, piecez), transform.rotation) as GameObject;
					spawn3.name = "BombPiece";
					spawn3.GetComponent<BombPiece>().horSpeed = piecehspeed;
					spawn3.GetComponent<BombPiece>().verSpeed = piecevspeed;
					Destroy(gameObject);
				}
			}
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if(!hited && other.gameObject.name == "Uncle")
		{	// Uncle hit
			hited = true;
			Data.playerHP -= 20;
			other.gameObject.SendMessage("Hit");
			Die();
		}
		// Player hit
		if(!hited && other.gameObject.tag == "PlayerAttack")
		{
			hited = true;
			ScoreDirection();
			Score(scoreGet, score1000);
			Die();
		}
	}
	
	private void Die()
	{
		GameObject.Instantiate(sndAppDis).name = "SndAppDis";
		GameObject.Instantiate(disappearS, new Vector3(transform.position.x, transform.position.y+10, -5), transform.rotation).name = "DisappearS";
		Destroy(gameObject);
	}
	
	private void StopEnd()
	{
		// Only freezes the bomb; it does not fade it.
		if(state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
		}
	}
	
	private void ToBackward()
	{}
}
