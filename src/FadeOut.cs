/*
 * Raises a full-screen white sprite's alpha to one, four times as fast on floors 1 through 5 as on
 * other floors, then fixes it at exactly one and sends FadeOutFinish to the main camera.
 */
using UnityEngine;

public class FadeOut : GameSystem {
	public exSprite sp;

	bool fadeOuted;

	void Start () {
		sp.scale = new Vector2 (Screen.width * 0.5f, Screen.height * 0.5f);
		
		GameObject mainCamera = GameObject.FindWithTag ("MainCamera");
		
		MoveX (mainCamera.transform.position.x - 0.5f);
	}

	void Update () {
		if (fadeOuted == false) {
			if (sp.color.a < 1.0f) {
				if (Data.floor >= 1 && Data.floor <= 5) {
					sp.color = new Color (1.0f, 1.0f, 1.0f, sp.color.a + 4.0f * Time.deltaTime);
				} else {
					sp.color = new Color (1.0f, 1.0f, 1.0f, sp.color.a + 1.0f * Time.deltaTime);
				}
			} else {
				// The flag makes the message go out once, while the object stays alive.
				fadeOuted = true;
				
				sp.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				
				GameObject.FindWithTag ("MainCamera").SendMessage ("FadeOutFinish");
			}
		}
	}
}
