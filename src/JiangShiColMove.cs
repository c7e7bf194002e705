/*
 * Stops a JiangShi from hopping through a PlayerBorder. Each frame a rigidbody sweep runs ahead
 * and toward -z, and while the JiangShi is in jump steps 1 to 3, it is placed just outside the
 * border's parent box on the side it is already on.
 */
using UnityEngine;

public class JiangShiColMove : MonoBehaviour {

	public GameObject jiangShi;
	public JiangShi jiangShiScript;

	public RaycastHit hit;

	void Update(){
		// If the forward sweep fails or hits another tag, the second sweep runs and overwrites
		// hit, so the tag checks below use whichever sweep ran last.
		if((GetComponent<Rigidbody>().SweepTest(transform.forward, out hit, 100.0f) && hit.collider.gameObject.tag == "PlayerBorder") || 
		   GetComponent<Rigidbody>().SweepTest(new Vector3(0.0f, 0.0f, -1.0f), out hit, 100.0f)){
			
			if(jiangShiScript.state == jiangShiScript.jump && 
			   jiangShiScript.jumpStep >= 1 && jiangShiScript.jumpStep <= 3 && 
			   hit.collider.gameObject.tag == "PlayerBorder") {

				if(jiangShi.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x) {

					// Example: a border parent at x 100 with box width 40 and a JiangShi box width
					// of 20 gives 100 + 20 + 10 = 130.
					float pos = hit.collider.gameObject.transform.parent.transform.position.x + 
							hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2 + 
							jiangShi.GetComponent<BoxCollider>().size.x/2;

					jiangShi.transform.position = new Vector3(pos, jiangShi.transform.position.y, jiangShi.transform.position.z);
				}

				if(jiangShi.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x) {

					float pos = hit.collider.gameObject.transform.parent.transform.position.x - 
							hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2 - 
							jiangShi.GetComponent<BoxCollider>().size.x/2;

					jiangShi.transform.position = new Vector3(pos, jiangShi.transform.position.y, jiangShi.transform.position.z);
				}
			}
		}
	}
}
