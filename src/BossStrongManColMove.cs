/*
 * Keeps the boss from passing through the player. It sweeps this object's rigidbody forward and
 * toward negative z. While the boss advances and the sweep meets a PlayerBorder collider, it snaps
 * the boss beside the box of that collider's parent.
 */
using UnityEngine;

public class BossStrongManColMove : MonoBehaviour {
	
	public GameObject strong;
	public BossStrongMan strongScript;
	public RaycastHit hit;
	
	void Update () {
		// 버릇 처럼 rigidbody를 넣어줬는데 객체에 BoxCollider가 없으면
		// 이 객체에도 rigidbody를 꼭 넣어줘야 한다는 뜻
		// SweepTest는 객체의 충돌체를 앞으로 미는 수단
		if ((rigidbody.SweepTest (transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") || 
			rigidbody.SweepTest (new Vector3(0, 0, -1), out hit, 100)){
			
			// 양쪽 테투리에 부딪히면 맵밖에서 멈추는 현상 방지
			if (strongScript.state == strongScript.forward && hit.collider.gameObject.tag == "PlayerBorder"){
				// hit holds the last sweep made: the forward one when it met a PlayerBorder, else
				// the negative-z one. The boss stays on its side of the parent's centre; a parent
				// at x 500 with box width 20 and boss width 30 moves a boss at 510 to 525.
				if (strong.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x){
					float posx;
					posx = hit.collider.gameObject.transform.parent.transform.position.x 
							+ hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2
							+ strong.GetComponent<BoxCollider>().size.x/2;
					strong.transform.position = new Vector3(posx, strong.transform.position.y, strong.transform.position.z);
				}
				if (strong.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x){
					float posx;
					posx = hit.collider.gameObject.transform.parent.transform.position.x 
							- hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x/2
							- strong.GetComponent<BoxCollider>().size.x/2;
					strong.transform.position = new Vector3(posx, strong.transform.position.y, strong.transform.position.z);
				}
			}
		}
	}
}
