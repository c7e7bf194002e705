/*
 * Fades out a full-screen cover sprite over the title after a 0.1 s wait. On the first visit it
 * plays the title sound once the cover is half faded. When the fade ends it activates Title, Uncle
 * and TitleStart and removes itself.
 */
using UnityEngine;

public class TitleFadeIn : GameSystem
{
	public exSprite sp;

	public Title title;
	public Uncle uncle;
	public TitleStart titleStart;

	bool fadeIned;

	public GameObject sndTitle;

	bool fadeInStarted;

	void Start()
	{
		delay = 0.1f;
		timer = delay;

		sp.scale = new Vector2(Screen.width*0.5f, Screen.height*0.5f);
		GameObject camera = GameObject.FindWithTag("MainCamera");
		MoveX(camera.transform.position.x - 0.5f);

		if(Data.startGame)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, -50f);
		}
	}

	void Update()
	{
		Timer();

		if(!Data.startGame)
		{
			if(!fadeInStarted)
			{
				if( sp.color.a < 0.5)
				{
					fadeInStarted = true;
					Instantiate(sndTitle).name = "SndTitle";
				}
			}
		}

		if(!fadeIned)
		{
			if(timer <= 0)
			{
				if( sp.color.a > 0)
				{
					// Alpha falls by 1 per second, so a fully opaque cover clears in about one
					// second.
					sp.color = new Color(1, 1, 1, sp.color.a - Time.deltaTime);
				}
				else
				{
					fadeIned = true;
					sp.color = new Color(1, 1, 1, 0);
					title.active = true;
					uncle.active = true;
					titleStart.active = true;
					Destroy(gameObject);
				}
			}
		}
	}
}
