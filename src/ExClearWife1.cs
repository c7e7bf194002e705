/*
 * Walks the first wife toward arrivePoint with a footstep sound attached as a child. On arrival
 * she switches to the ExOpWife1 still, removes the sound and raises ExClearUncle1.wifeSon by one.
 * Once disappear is set, she fades out at 2 alpha per second and is destroyed.
 */
using UnityEngine;

public class ExClearWife1 : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	
	// other
	bool arrive = false;
	[System.NonSerialized] public float arrivePoint;
	[System.NonSerialized] public bool disappear = false;
	public GameObject sndOpFootStep;
	
	// speed
	float moveSpeed = 160f;
	
	void Start()
	{
		FaceDirection();
		
		// sndOpFootStep
		GameObject go = Instantiate(sndOpFootStep) as GameObject;
		go.name = "SndOpFootStep";
		// Parenting lets ToArrive find the sound by name, and it also means the sound is removed
		// along with the wife.
		go.transform.parent = gameObject.transform;
	}
	
	void Update()
	{
		ToArrive();
		Move();
		Disappear();
	}
	
	// to arrive
	void ToArrive()
	{
		if (!arrive)
		{
			// Only the x < arrivePoint check stops her, so she must start left of arrivePoint and
			// face right, as ExClearUncle1 spawns her.
			if (transform.position.x < arrivePoint)
			{
				hspeed += moveSpeed * Time.deltaTime * direction;
			}
			else
			{
				arrive = true;
				hspeed = 0;
				MoveX(arrivePoint);
				// Needs an object named exactly ExClearUncle1 in the scene.
				GameObject.Find("ExClearUncle1").GetComponent<ExClearUncle1>().wifeSon++;
				spAnim.Stop();
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ExOpWife1"), false);
				
				// sndOpFootStep
				Destroy(transform.Find("SndOpFootStep").gameObject);
			}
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
