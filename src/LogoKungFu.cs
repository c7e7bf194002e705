/*
 * Runs the logo intro as a step machine: the sprite fades in over about half a second, holds for 2
 * seconds, rises with growing vspeed until y reaches 156, snaps there, waits 0.2 seconds and then
 * asks the main camera for the next scene.
 */
using UnityEngine;
using ex2D;

public class LogoKungFu : GameSystem
{
	public exSprite sp;
	
	float delay1 = 2.0f;
	float delay2 = 0.2f;
	float moveSpeed = 80;
	float targetY = 156;
	
	void  Start ()
	{
		sp.color = new Color(1, 1, 1, 0);
	}
	
	void  Update ()
	{
		Timer();
		Move();
		
		if (step == 0) {
			if (sp.color.a < 1) {
				sp.color = new Color(1, 1, 1, sp.color.a + Time.deltaTime * 2);
			} else {
				step = 1;
				sp.color = new Color(1, 1, 1, 1);
				timer = delay1;
			}
		} else if (step == 1 && timer <= 0) {
			step = 2;
		} else if (step == 2) {
			if (transform.position.y < targetY) {
				vspeed += moveSpeed * Time.deltaTime;
			} else {
				step = 3;
				timer = delay2;
				MoveY(targetY);
			}
		} else if (step == 3 && timer <= 0) {
			step = 4;
			GameObject.FindWithTag("MainCamera").SendMessage("NextScene"); // to next scene
		}
	}
}
