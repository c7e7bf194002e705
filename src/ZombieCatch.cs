/*
 * Represents a zombie that has caught the player: it faces its given direction and each frame only
 * handles the stop and endDisappear states. It zeroes speeds, fades alpha by 4 per second before
 * destroying itself, and stops the animation once.
 */
using UnityEngine;
using ex2D;

public class ZombieCatch : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject zombieDie; // Die
	
	void  Start ()
	{
		FaceDirection(); // init
	}
	
	void  Update ()
	{
		StopEndAnim();
	}
	
	private void  Die ()
	{
		// Unlike Zombie, the corpse keeps this object's z instead of -5.
		GameObject zombieDie_clone = Instantiate(zombieDie, new Vector3(transform.position.x, transform.position.y + 8, transform.position.z), transform.rotation) as GameObject;
		zombieDie_clone.name = "ZombieDie";
		// Die direction same zombie
		zombieDie_clone.GetComponent<ManDie>().direction = direction;
		// end
		Destroy(gameObject);
	}
	
	private void  StopEndAnim ()
	{
		if (state == stop || state == endDisappear) {
			hspeed = 0;
			vspeed = 0;
			if (state == endDisappear) {
				if (sp.color.a > 0) {
					sp.color = new Color(1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				} else {
					Destroy(gameObject);
				}
			}
			if (!end) {
				end = true;
				spAnim.Stop();
			}
		}
	}
}
