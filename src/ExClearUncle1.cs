/*
 * Directs the first stage of the clear scene. After two seconds it asks the camera for ToClear1,
 * and a CameraCorred message moves it on. Then it spawns the walking wife and son and waits until
 * both report arrival through wifeSon. Finally it spawns the second uncle, wife and son in their
 * places, sets disappear on the first wife and son, and fades itself out.
 */
using UnityEngine;

public class ExClearUncle1 : GameSystem
{
	public exSprite sp;
	public GameObject exClearWife1;
	public GameObject exClearSon1;
	public GameObject exClearUncle2;
	public GameObject exClearWife2;
	public GameObject exClearSon2;
	
	// other
	[System.NonSerialized] public int wifeSon;
	bool disappear = false;
	
	// delay
	float delay1 = 2f;
	float delay2 = 1f;
	float delay3 = 0.5f;
	
	// scene
	void Start()
	{
		timer = delay1;
		FaceDirection();
	}
	
	void Update ()
	{
		Timer();
		CorrCamera();
		WifeSon();
		Disappear();
	}
	
	// corr camera
	void CorrCamera()
	{
		if (step == 0 && timer <= 0)
		{
			step = 1;
			GameObject.FindWithTag("MainCamera").SendMessage("ToClear1");
		}
	}
	
	// wifeSon
	void CameraCorred()
	{
		// Step 2 starts from whatever step is current; the spawn follows one second later.
		step = 2;
		timer = delay2;
	}
	
	// wifeSon
	void WifeSon()
	{
		if (step == 2 && timer <= 0)
		{
			step = 3;
			// With the uncle at x 1000, the wife starts at 670 walking right to 956, and the son
			// starts at 1328 walking left to 1042.
			GameObject wife = Instantiate(exClearWife1, new Vector3(transform.position.x - 320 - 10, transform.position.y, transform.position.z), transform.rotation) as GameObject;
			// The names are set so that the second pair can later be found with GameObject.Find
			// and the wife and son can report arrival.
			wife.name = "ExClearWife1";
			wife.GetComponent<ExClearWife1>().direction = right;
			wife.GetComponent<ExClearWife1>().arrivePoint = transform.position.x - 44;
			GameObject son = Instantiate(exClearSon1, new Vector3(transform.position.x + 320 + 8, transform.position.y, transform.position.z), transform.rotation) as GameObject;
			son.name = "ExClearSon1";
			son.GetComponent<ExClearSon1>().direction = left;
			son.GetComponent<ExClearSon1>().arrivePoint = transform.position.x + 42;
		}
		else if (step == 3 && wifeSon == 2)
		{
			// wifeSon reaches 2 only after both the wife and son have arrived, since each
			// increments it once.
			step = 4;
			timer = delay3;
		}
		else if (step == 4 && timer <= 0)
		{
			step = 5;
			// The replacements are placed at z 0 and offsets -42 and +40, close to where the
			// walkers stopped at -44 and +42.
			Instantiate(exClearUncle2, new Vector3(transform.position.x, transform.position.y, 0), transform.rotation).name = "ExClearUncle2";
			Instantiate(exClearWife2, new Vector3(transform.position.x - 42, transform.position.y, 0), transform.rotation).name = "ExClearWife2";
			Instantiate(exClearSon2, new Vector3(transform.position.x + 40, transform.position.y, 0), transform.rotation).name = "ExClearSon2";
			GameObject.Find("ExClearWife1").GetComponent<ExClearWife1>().disappear = true;
			GameObject.Find("ExClearSon1").GetComponent<ExClearSon1>().disappear = true;
			disappear = true;
		}
	}
	
	// disappear
	void Disappear()
	{
		if (disappear)
		{
			if (sp.color.a > 0)
			{
				sp.color = new Color(1, 1, 1, sp.color.a - 2 * Time.deltaTime);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
