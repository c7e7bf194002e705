/*
 * Keeps uncle out of obstacles: its rigidbody sweeps 100 units forward and, if that finds nothing,
 * along negative z. A hit on a Solid or on PileBorder moves uncle flush against the obstacle's box
 * collider. Pushes from a Solid happen only in walking or jumping states, and outside the Title
 * scene they also refresh the camera.
 */
using UnityEngine;
using ex2D;

public class UncleColMove : MonoBehaviour
{
	public GameObject uncle;
	public Uncle uncleScript;
	public RaycastHit hit;
	
	void  Update ()
	{
		if (rigidbody.SweepTest(transform.forward, out hit, 100.0f) || rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100.0f)) {
			// PushPileMan
			if (hit.collider.gameObject.tag == "Solid") {
				// A Solid whose parent is named Child pushes only while stateing differs from
				// jumping; any other Solid pushes regardless.
				if (hit.collider.gameObject.transform.parent.name != "Child" || uncleScript.stateing != uncleScript.jumping) {
					if (uncleScript.state == uncleScript.walk || uncleScript.state == uncleScript.jump || uncleScript.state == uncleScript.jumpStay || uncleScript.state == uncleScript.jumpFall || uncleScript.state == uncleScript.jumpAttack) {
						if (uncle.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x) {
							// For example, a parent at x 200 with width 32 and an uncle of width
							// 24 put uncle at 200 + 16 + 12 = 228, just clear of the parent's
							// right edge.
							float push = hit.collider.gameObject.transform.parent.transform.position.x + hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2 + uncle.GetComponent<BoxCollider>().size.x / 2;
							uncle.transform.position = new Vector3(push, uncle.transform.position.y, uncle.transform.position.z);
							// Camera: refresh
							if (Application.loadedLevelName != "Title") {
								GameObject.Find("Main Camera").SendMessage("Refresh");
							}
						}
						// After a right push uncle's x is past the parent's, so only one of the
						// two pushes runs per frame.
						if (uncle.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x) {
							float push = hit.collider.gameObject.transform.parent.transform.position.x - hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2 - uncle.GetComponent<BoxCollider>().size.x / 2;
							uncle.transform.position = new Vector3(push, uncle.transform.position.y, uncle.transform.position.z);
							// Camera: refresh
							if (Application.loadedLevelName != "Title") {
								GameObject.Find("Main Camera").SendMessage("Refresh");
							}
						}
					}
				}
			}
			
			// PushPileBorder
			if (hit.collider.gameObject.name == "PileBorder") {
				float push = hit.collider.gameObject.transform.position.x + hit.collider.gameObject.GetComponent<BoxCollider>().size.x / 2 + uncle.GetComponent<BoxCollider>().size.x / 2;
				uncle.transform.position = new Vector3(push, uncle.transform.position.y, uncle.transform.position.z);
			}
		}
	}
}
