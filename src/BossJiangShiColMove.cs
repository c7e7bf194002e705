/*
 * Keeps the airborne boss from passing through player border walls.
 */
using UnityEngine;

public class BossJiangShiColMove : MonoBehaviour
{
		public GameObject bossJiangShi;
		public BossJiangShi jiangShiScript;
		public RaycastHit hit;

		void Update ()
		{		
				
				// Sweeps the rigidbody 100 units forward looking for a PlayerBorder, and also
				// toward -z. If the forward sweep fails, hit holds the -z result, which must still
				// be tagged PlayerBorder below.
				if ((rigidbody.SweepTest (transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder")
						|| rigidbody.SweepTest (new Vector3 (0, 0, -1), out hit, 100)) {
						// Acts only during the airborne steps 1 to 3 of a forward hop.
						if (jiangShiScript.state == jiangShiScript.forward && 
								jiangShiScript.jumpStep >= 1 && 
								jiangShiScript.jumpStep <= 3	) {												
								if (hit.collider.gameObject.tag == "PlayerBorder") {
										float newX;
										// Snaps the boss just outside the border's parent box, on
										// the side it is already on. For example, a parent at 500
										// with width 40 and a boss width of 30 moves a boss at 510
										// to 500 + 20 + 15 = 535.
										if (bossJiangShi.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x) {
												newX = hit.collider.gameObject.transform.parent.transform.position.x +
														hit.collider.gameObject.transform.parent.GetComponent<BoxCollider> ().size.x / 2 + bossJiangShi.GetComponent<BoxCollider> ().size.x / 2;
												bossJiangShi.transform.position = new Vector3 (newX, bossJiangShi.transform.position.y, bossJiangShi.transform.position.z);
										}
										if (bossJiangShi.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x) {
												newX = hit.collider.gameObject.transform.parent.transform.position.x -
														hit.collider.gameObject.transform.parent.GetComponent<BoxCollider> ().size.x / 2 - bossJiangShi.GetComponent<BoxCollider> ().size.x / 2;
												bossJiangShi.transform.position = new Vector3 (newX, bossJiangShi.transform.position.y, bossJiangShi.transform.position.z);
										}
								}
						}
				}
		}
}
