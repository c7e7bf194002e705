/*
 * Keeps the rod boss from walking through a player border. Each frame the rigidbody is swept
 * forward and along -z. When the boss is in its forward state and the hit object is tagged
 * PlayerBorder, the boss is snapped just outside the border's parent box, on the side it is
 * already on.
 */
using UnityEngine;

public class BossRodColMove : MonoBehaviour {

    public GameObject rod;
    public BossRod rodScript;
    public RaycastHit hit;

    void Update () {

	    // If the forward sweep hits something not tagged PlayerBorder, the -z sweep runs and
	    // overwrites hit, which is why the tag is checked again below.
	    if ((rigidbody.SweepTest(transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") ||
            rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100)){
            if (rodScript.state == rodScript.forward && hit.collider.gameObject.tag == "PlayerBorder") {
                if (rod.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x) {
                    // For example, a parent at x 500 with width 40 and a rod width of 30 gives 500
                    // + 20 + 15 = 535.
                    float borderPosRight = hit.collider.gameObject.transform.parent.transform.position.x 
                        + hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2 
                        + rod.GetComponent<BoxCollider>().size.x/2;
                    rod.transform.position = new Vector3(borderPosRight, rod.transform.position.y, rod.transform.position.z);
                }
                // After a right snap the rod is no longer left of the parent, so only one branch
                // applies per frame.
                if (rod.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x) {
                    float borderPosLeft = hit.collider.gameObject.transform.parent.transform.position.x 
                        - hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2
                        - rod.GetComponent<BoxCollider>().size.x/2;
                    rod.transform.position = new Vector3(borderPosLeft, rod.transform.position.y, rod.transform.position.z);
                }
            }
	    }
    }
}
