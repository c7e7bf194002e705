/*
 * Shows the floor caption and runs the start-of-floor sequence. Start picks the caption and
 * centres it on the camera. On floor 1 or 8 of loop 0, with openinged cleared, the caption starts
 * transparent; Appear fades it in and then asks the camera to start the uncle. When the uncle
 * arrives, ToReady shows Ready. Two seconds later, Ready activates the uncle, the respawn object,
 * the floor music and the matching floor indicator, then destroys this object.
 */
using UnityEngine;
public class TextFloor : GameSystem
{
	public exSprite sp;
	[System.NonSerialized]
	public bool openinged = true;
	/// <summary>
	/// True means no fade-in is pending. Start clears it only for the opening case.
	/// </summary>
	bool appeared = true;
	bool ready;
	float textY = 14;
	public GameObject bgmFloor;
	public GameObject sndOpeningEnd;
	void Start()
	{
		delay = 2.0f;
		GameObject mainCamera = GameObject.FindWithTag("MainCamera");
		// Each offset is half the caption width, so the caption is centred on the camera x minus
		// 0.5. For example, an 80-wide caption is shifted 40 left. Floors outside these groups
		// keep their default sprite and position.
		if(Data.floor == 1 || Data.floor == 8)
		{
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloor1"), false);
			//80f
			transform.position = new Vector3(mainCamera.transform.position.x -
							0.5f - 40, textY, transform.position.z);
			//オープニング
			if(Data.cycle == 0 && !openinged)
			{
				sp.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
				appeared = false;
			}
		}
		else if((Data.floor >= 2 && Data.floor <= 5) ||
			(Data.floor >= 9 && Data.floor <= 12))
		{
			//84f
			transform.position = new Vector3(mainCamera.transform.position.x -
							0.5f - 42, textY, transform.position.z);
			if(Data.floor == 2 || Data.floor == 9)
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloor2"), false);
			}
			else if(Data.floor == 3 || Data.floor == 10)
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloor3"), false);
			}
			else if(Data.floor == 4 || Data.floor == 11)
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloor4"), false);
			}
			else if(Data.floor == 5 || Data.floor == 12)
			{
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloor5"), false);
			}
		}
		else if(Data.floor == 15)
		{
			//96f
			transform.position = new Vector3(mainCamera.transform.position.x -
							0.5f - 48, textY, transform.position.z);
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextFloorEx"), false);
		}
	}
	void Update()
	{
		Timer();
		Ready();
		Appear();
	}
	//オープニング
	void Appear()
	{
		if(!appeared)
		{
			if(sp.color.a < 1.0f)
			{
				sp.color = new Color(1.0f, 1.0f, 1.0f, sp.color.a +
														Time.deltaTime);
			}
			else
			{
				appeared = true;
				sp.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				// The uncle starts only after the caption is fully visible, and at that point the
				// opening music is replaced by its ending sound.
				GameObject.FindWithTag("MainCamera").SendMessage("StartUncle");
				Destroy(GameObject.Find("SndOpening"));
				Instantiate(sndOpeningEnd).name = "SndOpeningEnd";
			}
		}
	}
	/// <summary>
	/// Called by StartUncle when it arrives. The offset of 30 centres the 60-wide Ready text; for
	/// example, a camera at x = 100 puts it at 69.5.
	/// </summary>
	void ToReady()
	{
		ready = true;
		// delay was set to 2 seconds in Start, so Ready fires two seconds after this call.
		timer = delay;
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("TextReady"), false);
		GameObject mainCamera = GameObject.FindWithTag("MainCamera");
		transform.position = new Vector3(mainCamera.transform.position.x -
							0.5f - 30, transform.position.y,
							transform.position.z);
		mainCamera.SendMessage("Active");
	}
	void Ready()
	{
		if(ready && timer <= 0.0f)
		{
			// These objects are looked up by name or tag, so each one must exist when this runs,
			// or the call on the null result throws.
			GameObject.Find("StartUncle").SendMessage("Active");
			GameObject.FindWithTag("Respawn").SendMessage("Active");
			Instantiate(bgmFloor).name = "BgmFloor";
			if(Data.floor == 1 || Data.floor == 8)
			{
				GameObject.Find("UIFloor1").SendMessage("Active");
			}
			else if(Data.floor == 2 || Data.floor == 9)
			{
				GameObject.Find("UIFloor2").SendMessage("Active");
			}
			else if(Data.floor == 3 || Data.floor == 10)
			{
				GameObject.Find("UIFloor3").SendMessage("Active");
			}
			else if(Data.floor == 4 || Data.floor == 11)
			{
				GameObject.Find("UIFloor4").SendMessage("Active");
			}
			else if(Data.floor == 5 || Data.floor == 12)
			{
				GameObject.Find("UIFloor5").SendMessage("Active");
			}
			else if(Data.floor == 15)
			{
				GameObject.Find("UIBoss1").SendMessage("Active");
				//秘技、BOSSにてTIMEが早く加算されてしまうバグ。
				//TimeFを呼び出せば直ります。
				GameObject.Find("TimeF").SendMessage("Active");
			}
			// Destroying itself ensures the sequence runs only once per floor.
			Destroy(gameObject);
		}
	}
}
