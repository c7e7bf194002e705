/*
 * Animates a hopping figure that makes at most four hops, each after a 0.9 second stand: it rises
 * to y -56, pauses, drops to y -80 and shows two short landing frames. Stand() starts a hop,
 * Jump() walks jumpStep from 0 to 5 and hands back to stand, and Move() then applies the vspeed
 * they set.
 */
using UnityEngine;
using ex2D;

public class RunJiangShi : GameSystem
{
	public exSprite sp;
	
	[System.NonSerialized]
	public int stand = 0; // state
	[System.NonSerialized]
	public int jump = 1;
	private float standTimer;
	[System.NonSerialized]
	public int jumpStep; // 0:ready jump 1:rise 2:top 3:fall 4:buffer 5:buffer
	private int jumpNum;
	private float jumpTimer;
	
	private float standDelay = 0.9f;
	private float jumpDelay1 = 0.2f;
	private float jumpDelay2 = 0.12f;
	private float jumpDelay3 = 0.1f;
	
	private float verSpeed = 140;
	private float ceiling = -56;
	private float ground = -80;
	
	void  Start ()
	{
		standTimer = standDelay;
		// Recomputed as 0.2 * 0.5 = 0.1, so each of the two landing frames lasts 0.1 seconds.
		jumpDelay3 = jumpDelay1 * 0.5f;
	}
	
	void  Update ()
	{
		MyTimer();
		Stand();
		Jump();

		Move();
	}
	
	private void  MyTimer ()
	{
		if (standTimer > 0) {
			standTimer -= Time.deltaTime;
		}
		if (jumpTimer > 0) {
			jumpTimer -= Time.deltaTime;
		}
	}
	
	private void  Stand ()
	{
		// jumpNum counts started hops, so after the fourth landing the figure stays in stand for
		// good.
		if (state == stand && standTimer <= 0 && jumpNum < 4) {
			state = jump;
			jumpStep = 0;
			jumpNum ++;
			jumpTimer = jumpDelay1;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump2"), false);
		}
	}
	
	private void  Jump ()
	{
		// buffer ... rise ... fall ... buffer ... buffer
		if (state == jump) {
			// The step checks are not exclusive, so a step whose timer has run out passes straight
			// into the next one in the same frame.
			if (jumpStep == 0 && jumpTimer <= 0) {
				jumpStep = 1;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"), false);
			}
			if (jumpStep == 1) {
				if (transform.position.y >= ceiling) {
					jumpStep = 2;
					jumpTimer = jumpDelay2;
					vspeed = 0;
					MoveY(ceiling);
				} else {
					vspeed += verSpeed * Time.deltaTime;
				}
			}
			if (jumpStep == 2 && jumpTimer <= 0) {
				jumpStep = 3;
			}
			if (jumpStep == 3) {
				if (transform.position.y <= ground) {
					jumpStep = 4;
					jumpTimer = jumpDelay3;
					vspeed = 0;
					MoveY(ground);
					sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump4"), false);
				} else {
					vspeed -= verSpeed * Time.deltaTime;
				}
			}
			if (jumpStep == 4 && jumpTimer <= 0) {
				jumpStep = 5;
				jumpTimer = jumpDelay3;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump5"), false);
			}
			if (jumpStep == 5 && jumpTimer <= 0) {
				state = stand;
				standTimer = standDelay;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("JiangShiJump1"), false);
			}
		}
	}
}
