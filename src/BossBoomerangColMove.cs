/*
 * Keeps the boss from walking through a PlayerBorder. Each frame its rigidbody sweeps 100 units.
 * When the hit is a PlayerBorder while the boss is in its forward state, the boss's x is snapped
 * just outside that border's parent box, on the side the boss is already on.
 */
using UnityEngine;

public class BossBoomerangColMove : MonoBehaviour 
{

	public GameObject boom;
	public BossBoomerang boomScript;

	public RaycastHit hit;
	
	void Update () 
	{
		// Sweeps ahead and, unless a border lies ahead, along negative z, 100 units each.
		if((rigidbody.SweepTest(transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") ||
		   rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100))
		{

			// The hit checked here comes from whichever sweep succeeded.
			if(boomScript.state == boomScript.forward && hit.collider.gameObject.tag == "PlayerBorder")
			{
				if(boom.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x)
				{
					// For example, a parent at x 500 with box width 20 and a boss box width 16
					// gives 500 + 10 + 8 = 518.
					float xValue = hit.collider.gameObject.transform.parent.transform.position.x +
						(hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2) +
							(boom.GetComponent<BoxCollider>().size.x/2);
					boom.transform.position = new Vector3(xValue, boom.transform.position.y, boom.transform.position.z);
				}
	
				if(boom.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x)
				{
					float xValue = hit.collider.gameObject.transform.parent.transform.position.x -
						(hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2) -
							(boom.GetComponent<BoxCollider>().size.x/2);
					boom.transform.position = new Vector3(xValue, boom.transform.position.y, boom.transform.position.z);
				}
			}
		}
	}
}
