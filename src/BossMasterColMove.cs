/*
 * Each frame the rigidbody sweeps 100 units forward for a PlayerBorder, falling back to a sweep
 * along -z that overwrites hit. If the result is a PlayerBorder and the boss is idle, the boss's x
 * is set just outside the box of the border's parent.
 */
using UnityEngine;

public class BossMasterColMove : MonoBehaviour
{
	//武神通天教	移动碰撞体
	
	//武神通天教
	public GameObject master;
	public BossMaster masterScript;
	
	//测试射线
	public RaycastHit hit;

	void Update()
	{
		//射线测试碰撞体前方同时监测
		if((rigidbody.SweepTest(transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") || rigidbody.SweepTest(new Vector3(0,0,-1), out hit, 100))
		{
			//站立等待状态监测
			if(masterScript.state == masterScript.idle)
			{
				//监测到玩家
				if(hit.collider.gameObject.tag == "PlayerBorder")
				{			
					if(master.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x)
					{
						// Offset is half of each BoxCollider size.x. Example: parent at 200 with
						// size 16 and boss size 24 gives 220 on the right or 180 on the left.
						float col = hit.collider.gameObject.transform.parent.transform.position.x + hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2
													+ master.GetComponent<BoxCollider>().size.x/2;
						master.transform.position = new Vector3(col, master.transform.position.y, master.transform.position.z);
					}
					else if(master.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x)
					{
						float col = hit.collider.gameObject.transform.parent.transform.position.x - hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2
													- master.GetComponent<BoxCollider>().size.x/2;
						master.transform.position = new Vector3(col, master.transform.position.y, master.transform.position.z);
					}
				}
			}
		}
	}
}
