/*
 * Fades a full-screen white sprite from its starting alpha down to zero at two units per second,
 * then sends FadeInFinish to the main camera and destroys itself.
 */
using UnityEngine;

public class FadeIn : GameSystem {
	public exSprite sp;

	bool fadeIned;

	void Start () {
		sp.scale = new Vector2 (Screen.width * 0.5f, Screen.height * 0.5f);
		
		GameObject mainCamera = GameObject.FindWithTag ("MainCamera");
		
		MoveX (mainCamera.transform.position.x - 0.5f);
	}

	void Update () {
		if (fadeIned == false) {
			if (sp.color.a > 0.0f) {
				sp.color = new Color (1.0f, 1.0f, 1.0f, sp.color.a - 2.0f * Time.deltaTime);
			} else {
				fadeIned = true;
				
				GameObject.FindWithTag ("MainCamera").SendMessage ("FadeInFinish");
				
				Destroy (gameObject);
			}
		}
	}
}
