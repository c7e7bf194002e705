/*
 * Plays a full-screen flash: alpha rises at 6 per second, then at full opacity it spawns the
 * scanline, the border and two attack sounds. It holds for 0.1 seconds, fades out at the same
 * rate, waits 3 seconds, spawns the fade-out object and destroys itself.
 */
using UnityEngine;
using ex2D;

[RequireComponent(typeof(AudioSource))]
public class SlashFlash : GameSystem
{
	public exSprite sp;
	public GameObject fadeOut;
	public GameObject scanline;
	public GameObject slashBorder;
	public GameObject sndAttack; // Sound
	public GameObject sndAttackKick;
	
	private float delay1 = 0.1f;
	private float delay2 = 3.0f;
	
	void  Start ()
	{
		// Scale follows half the screen width and height, so the flash resizes with the
		// resolution.
		sp.scale = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
	}
	
	void  Update ()
	{
		Timer();
		
		if (step == 0) {
			if (sp.color.a < 1) {
				sp.color = new Color(1, 1, 1, sp.color.a + Time.deltaTime * 6);
			} else {
				step = 1;
				sp.color = new Color(1, 1, 1, 1);
				Instantiate(scanline).name = "Scanline";
				Instantiate(slashBorder).name = "SlashBorder";
				timer = delay1;
				Instantiate(sndAttack).name = "SndAttack";
				Instantiate(sndAttackKick).name = "SndAttackKick";
			}
		} else if (step == 1 && timer <= 0) {
			step = 2;
		} else if (step == 2) {
			if (sp.color.a > 0) {
				sp.color = new Color(1, 1, 1, sp.color.a - Time.deltaTime * 6);
			} else {
				step = 3;
				sp.color = new Color(1, 1, 1, 0);
				timer = delay2;
			}
		} else if (step == 3 && timer <= 0) {
			step = 4;
			Instantiate(fadeOut).name = "FadeOut";
			Destroy(gameObject);
		}
	}
}
