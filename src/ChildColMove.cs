/*
 * Detects a child reaching the player by sweeping forward and toward negative z. A PlayerBorder
 * hit while the player is not jumping counts as a grab: it raises the player's left or right
 * catcher count, sends ToCatch and sets arrest.
 */
using UnityEngine;

public class ChildColMove : MonoBehaviour {
	
	
	public GameObject child;
	public Child childScript;
	public RaycastHit hit;
	
	private bool catching;
	
	void Update () {
		// 버릇 처럼 rigidbody를 넣어줬는데 객체에 BoxCollider가 없으면
		// 이 객체에도 rigidbody를 꼭 넣어줘야 한다는 뜻
		// SweepTest는 객체의 충돌체를 앞으로 미는 수단
		if (!catching && ((rigidbody.SweepTest (transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") || 
			rigidbody.SweepTest (new Vector3(0, 0, -1), out hit, 100))){
			// hit comes from the forward sweep when that found a PlayerBorder, else from the
			// negative-z sweep.
			GameObject uncle = GameObject.FindWithTag("Player");
			int stateing = uncle.GetComponent<Uncle>().stateing;
			int jumping = uncle.GetComponent<Uncle>().jumping;
			if (hit.collider.gameObject.tag == "PlayerBorder" && stateing != jumping){
				// The catching latch counts each child once; the count is raised before ToCatch
				// reads it for placement.
				catching = true;
				if (child.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x){
					hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherRightChild += 1;
				}
				else {
					hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherLeftChild += 1;
				}
				child.SendMessage("ToCatch");
				if (!uncle.GetComponent<Uncle>().arrest){
					uncle.GetComponent<Uncle>().arrest = true;
				}
			}
		}
	}
}
