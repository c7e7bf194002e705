/*
 * Grows its object's x and y scale by 2 per second until both reach 1, clamps them to 1, and, only
 * for the object named SlashImageFront, spawns one SlashFlash.
 */
using UnityEngine;

public class SlashImage : MonoBehaviour
{
	public GameObject slashFlash;
	
	bool appeared;

	void  Update ()
	{
		if (!appeared) {
			if (transform.localScale.x < 1 || transform.localScale.y < 1) {
				transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 2, transform.localScale.y + Time.deltaTime * 2, transform.localScale.z);
			} else {
				appeared = true;
				transform.localScale = new Vector3(1, 1, transform.localScale.z);
				if (gameObject.name == "SlashImageFront") {
					SlashFlash();
				}
			}
		}
	}
	
	void  SlashFlash ()
	{
		Instantiate(slashFlash).name = "SlashFlash";
	}
}
