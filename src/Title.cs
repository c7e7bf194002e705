/*
 * Runs the title screen. On start it makes sure the saved "Clear" level exists, then spawns the
 * control guide for 0 or one or two hint panels for 1 or 2; any other value spawns nothing. Update
 * holds back the title music until TitleFadeIn sets active. Once FadeOutFinish has run and the
 * timer has expired, it resets the run data in Data and loads the Floor scene.
 */
using UnityEngine;

public class Title : GameSystem
{
	bool fadeOuted;

	public GameObject titleControl;
	public GameObject titleHints1;
	public GameObject titleHints2;

	public GameObject bgmTitle;

	[System.NonSerialized]
	public bool active;
	private bool bgmPlay;
	private float bgmPlayTimer;
	private float bgmPlayDelay1 = 2f;
	private float bgmPlayDelay2 = 1f;

	void Start()
	{
		delay = 0;

		// Music waits 2 s on a fresh launch and 1 s when Data.startGame is already set.
		if(!Data.startGame)
		{
			bgmPlayTimer = bgmPlayDelay1;
		}
		else
		{
			bgmPlayTimer = bgmPlayDelay2;
		}

		if(!PlayerPrefs.HasKey("Clear"))
		{
			PlayerPrefs.SetInt("Clear", 0);
			PlayerPrefs.Save();
		}

		if(PlayerPrefs.HasKey("Clear"))
		{
			int clear = PlayerPrefs.GetInt("Clear");

			if(clear == 0)
			{
				Instantiate(titleControl).name = "TitleControl";
			}
			else if(clear == 1)
			{
				Instantiate(titleHints1).name = "TitleHints1";
			}
			else if(clear == 2)
			{
				Instantiate(titleHints1).name = "TitleHints1";
				Instantiate(titleHints2).name = "TitleHints2";
			}
		}
	}

	void Update()
	{
		Timer();
		MyTimer();
		BgmPlay();
		NextScene();
	}

	void MyTimer()
	{
		if(active)
		{
			if(bgmPlayTimer > 0)
			{
				bgmPlayTimer -= Time.deltaTime;
			}
		}
	}

	void BgmPlay()
	{
		if(!bgmPlay)
		{
			if(bgmPlayTimer <= 0)
			{
				bgmPlay = true;
				Instantiate(bgmTitle).name = "BgmTitle";
			}
		}
	}

	void FadeOutFinish()
	{
		fadeOuted = true;
		timer = delay;
	}

	void NextScene()
	{
		if(fadeOuted)
		{
			if(timer <= 0)
			{
				Data.startGame = true;
				Data.opening = true;
				Data.score = 0;
				Data.lifeBonus = 0;
				Application.LoadLevel("Floor");
			}
		}
	}
}
