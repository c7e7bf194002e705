using UnityEngine;

/// <summary>
/// Runs one of three intro stages picked by Data.standard: 0 slash, 1 sign, 2 logo; the same scene
/// reloads itself to advance.
/// </summary>
public class Standard : GameSystem
{
	public GameObject fadeIn;
	public GameObject fadeOut;
	bool fadeIned = false;
	bool fadeOuted = false;
	
	// for slash
	public GameObject slashImageFront;
	public GameObject slashImageBack;
	bool slash = false;
	
	// for sign
	public GameObject presentBy;
	public GameObject draviLin;
	bool sign = false;
	public GameObject sndSign;
	
	// for logo
	public GameObject logoKungFu;
	bool logo = false;
	public GameObject sndGameLogo;
	
	// delay
	float fadeOutDelay = 0.5f;
	float slashDelay = 0.5f;
	float signDelay1 = 0.5f;
	float signDelay2 = 2f;
	float logoDelay1 = 1f;
	float logoDelay2 = 2f;
	
	// scene
	void Start()
	{
		// Any other Data.standard value starts no stage, so the scene idles with no way forward.
		if (Data.standard == 0)
		{
			slash = true;
			timer = slashDelay;
		}
		else if (Data.standard == 1)
		{
			sign = true;
			timer = signDelay1;
		}
		else if (Data.standard == 2)
		{
			logo = true;
			timer = logoDelay1;
		}
	}
	
	void Update()
	{
		Timer();
		if (Data.standard == 0)
		{
			Slash();
		}
		else if (Data.standard == 1)
		{
			Sign();
		}
		else if (Data.standard == 2)
		{
			Logo();
		}
		
		// input key
		InputKey();
		
		// to next scene
		ToNextScene();
	}
	
	// timer
	void Timer()
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}
	}
	
	// input key
	void InputKey()
	{
		// Slash cannot be skipped; sign and logo jump ahead on any key press, so a key still held
		// from the sign does not skip the logo.
		if (Data.standard == 1 || Data.standard == 2)
		{
			if (Input.anyKeyDown)
			{
				// to title & start game
				if (Data.standard == 2)
				{
					// Only skipping the logo flags the game to start on the title.
					Data.startGame = true;
				}
				
				NextScene();
			}
		}
	}
	
	// slash effect
	void Slash()
	{
		// Timer stops at or below zero, so this fires exactly once after slashDelay.
		if (step == 0 && timer <= 0)
		{
			step = 1;
			Instantiate(slashImageFront).name = "SlashImageFront";
			Instantiate(slashImageBack).name = "SlashImageBack";
		}
	}
	
	// sign effect
	void Sign()
	{
		// process
		if (step == 0 && timer <= 0)
		{
			step = 1;
			Instantiate(fadeIn).name = "FadeIn";
			Instantiate(presentBy).name = "PresentBy";
			Instantiate(draviLin).name = "DraviLin";
		}
		
		// fadeIned is set by the FadeInFinish message, so the sign holds until the fade-in object
		// reports back.
		if (step == 1 && fadeIned)
		{
			step = 2;
			timer = signDelay2;
		}
		
		if (step == 2 && timer <= 0)
		{
			step = 3;
			Instantiate(fadeOut).name = "FadeOut";
		}
	}
	
	// logo effect
	void Logo()
	{
		if (step == 0 && timer <= 0)
		{
			step = 1;
			Instantiate(logoKungFu).name = "LogoKungFu";
			Instantiate(sndGameLogo).name = "SndGameLogo";
		}
	}
	
	// fade in finish
	void FadeInFinish()
	{
		fadeIned = true;
		
		if (Data.standard == 1) Instantiate(sndSign).name = "SndSign";
	}
	
	// fade out finish
	void FadeOutFinish()
	{
		// Waits fadeOutDelay more after the fade finishes so the last frame of black shows before
		// loading.
		fadeOuted = true;
		timer = fadeOutDelay;
	}
	
	// to next scene
	void ToNextScene()
	{
		if (fadeOuted && timer <= 0)
		{
			// Cleared before loading so the next frame cannot call NextScene twice.
			fadeOuted = false;
			NextScene();
		}
	}
	
	// next scene
	void NextScene()
	{
		// slash & sign
		if (Data.standard == 0 || Data.standard == 1)
		{
			// Increments before reload so the reloaded scene picks the next stage in Start.
			Data.standard++;
			Application.LoadLevel("Standard");
		}
		// logo
		else if (Data.standard == 2)
		{
			Application.LoadLevel("Title");
		}
	}
}
