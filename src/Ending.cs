/*
 * Runs the ending scene. On start it plays the ending sound, shows the family for floor 5 or 12
 * and records the clear level in PlayerPrefs. After FadeInFinish it cycles five hearts and steps
 * through the texts: the first texts fade, EndText3's WaitToEnd starts a second wait, and then
 * FadeOut is spawned. FadeOutFinish arms a 1 s exit that advances cycle, rewinds floor to the
 * start of its loop and reloads the Floor scene.
 */
using UnityEngine;

public class Ending : MonoBehaviour
{
	
	public GameObject endFamily;
	public GameObject exEndFamily;
	public GameObject endHeart1;
	public GameObject endHeart2;
	public GameObject endHeart3;
	public GameObject endHeart4;
	public GameObject endHeart5;
	public GameObject fadeOut;
	public GameObject sndEnding;
	public GameObject sndUnlock;
	private bool heart;
	private float heartDelay = 0.25f;
	private int heartStep;
	private int textStep;
	private bool exit;
	
	private float heartTimer;
	private float textTimer;
	private float textDelay = 3.75f;
	private float exitTimer;
	private float exitDelay = 1f;

	void Start ()
	{
		GameObject.Instantiate(sndEnding).name = "SndEnding";
		if(Data.floor == 5)
		{
			GameObject.Instantiate(endFamily).name = "EndFamily";
			// Clear 1 unlocks the Ex level; the unlock sound plays only when a stored 0 is raised,
			// not on the first save.
			if(PlayerPrefs.HasKey("Clear"))
			{
				int Clear = PlayerPrefs.GetInt("Clear");
				// Unlock Ex Level
				if(Clear == 0)
				{
					PlayerPrefs.SetInt("Clear", 1);
					PlayerPrefs.Save();
					GameObject.Instantiate(sndUnlock).name = "SndUnlock";
				}
			}
			else // First Case
			{
				PlayerPrefs.SetInt("Clear", 1);
				PlayerPrefs.Save();
			}
		}
		else if(Data.floor == 12)
		{
			GameObject.Instantiate(exEndFamily).name = "ExEndFamily";
			if(PlayerPrefs.HasKey("Clear"))
			{
				int Clear = PlayerPrefs.GetInt("Clear");
				// Unlock Ex+ Level
				if(Clear < 2)
				{
					PlayerPrefs.SetInt("Clear", 2);
					PlayerPrefs.Save();
					GameObject.Instantiate(sndUnlock).name = "SndUnlock";
				}
			}
			else // First Case
			{
				PlayerPrefs.SetInt("Clear", 2);
				PlayerPrefs.Save();
			}
		}
	}
	
	void Update()
	{
		EndingTimer();
		if(heart) Heart();
		Text();
		NextScene();
	}
	
	private void EndingTimer()
	{
		// Each timer counts down only while positive, so it stops just below 0 until it is set
		// again.
		if(heartTimer > 0)
			heartTimer -= Time.deltaTime;
		if(textTimer > 0)
			textTimer -= Time.deltaTime;
		if(exitTimer > 0)
			exitTimer -= Time.deltaTime;
	}
	
	private void Heart()
	{
		// Heart icon animation
		if(heartStep == 0 && heartTimer <= 0) // 1 -> 2
		{
			heartStep += 1;
			heartTimer = heartDelay;
			endHeart5.transform.localScale = new Vector3(1, 1, 1);
			endHeart2.transform.localScale = new Vector3(0, 1, 1);
		}
		else if(heartStep == 1 && heartTimer <= 0) // 2 -> 3
		{
			heartStep += 1;
			heartTimer = heartDelay;
			endHeart2.transform.localScale = new Vector3(1, 1, 1);
			endHeart4.transform.localScale = new Vector3(0, 1, 1);
		}
		else if(heartStep == 2 && heartTimer <= 0) // 3 -> 4
		{
			heartStep += 1;
			heartTimer = heartDelay;
			endHeart4.transform.localScale = new Vector3(1, 1, 1);
			endHeart1.transform.localScale = new Vector3(0, 1, 1);
		}
		else if(heartStep == 3 && heartTimer <= 0) // 4 -> 5
		{
			heartStep += 1;
			heartTimer = heartDelay;
			endHeart1.transform.localScale = new Vector3(1, 1, 1);
			endHeart3.transform.localScale = new Vector3(0, 1, 1);
		}
		else if(heartStep == 4 && heartTimer <= 0) // 5 -> 1
		{
			heartStep = 0;
			heartTimer = heartDelay;
			endHeart3.transform.localScale = new Vector3(1, 1, 1);
			endHeart5.transform.localScale = new Vector3(0, 1, 1);
		}
	}
	
	private void Text()
	{
		// Text animation
		if(textStep == 1 && textTimer <= 0) // EndText1, 2 go away
		{
			textStep += 1;
			// Each EndText1 that receives Disappear spawns EndText3 and EndText4 once it has faded
			// out.
			GameObject[] endText = GameObject.FindGameObjectsWithTag("EndText");// EndText1, 2
			foreach(GameObject GameObj in endText)
				GameObj.SendMessage("Disappear");
		}
		else if(textStep == 3 && textTimer <= 0) // Fade out
		{
			textStep += 1;
			GameObject.Instantiate(fadeOut).name = "FadeOut";
		}
	}
	
	private void FadeInFinish()
	{// Message as FadeIn's finish
		// Starts the hearts and the text sequence: after 3.75 s the first two texts fade away.
		heart = true;
		textStep = 1;
		textTimer = textDelay;
	}
	
	private void WaitToEnd()
	{
		// Called after EndText3 has fully appeared, which moves textStep from 2 to 3.
		textStep += 1;
		textTimer = textDelay;
	}
	
	private void FadeOutFinish()
	{// Message as FadeOut's finish
		exit = true;
		exitTimer = exitDelay;
	}
	
	private void NextScene()
	{
		if(exit && exitTimer<= 0)
		{
			// Cycle stops rising at 9, which also caps the per-cycle speed-ups of the spawners and
			// bombs.
			if(Data.cycle < 9) // Next cycle
				Data.cycle += 1;
			if(Data.floor == 5) // Back to first floor of loop
				Data.floor = 1;
			else if(Data.floor == 12)
				Data.floor = 8;// Back to first floor of loop
			Application.LoadLevel("Floor");
		}
	}
}
