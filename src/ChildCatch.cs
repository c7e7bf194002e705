/*
 * Fixed form of a child gripping the player: it faces its direction, fades out in endDisappear,
 * and on Die becomes a ChildDie.
 */
using UnityEngine;

public class ChildCatch : GameSystem {

	public exSprite sp;
	public GameObject childDie;

	void Start () {
		FaceDirection();
	}
	
	void Update () {
		StopEndAnim();
	}

	void Die(){
		// Unlike Child's death, the ChildDie object keeps this object's z.
		GameObject obj = Instantiate(childDie, 
				new Vector3(transform.position.x, transform.position.y + 8, transform.position.z), transform.rotation) as GameObject;
		obj.name = "ChildDie";
		obj.GetComponent<ManDie>().direction = direction;
		Destroy(gameObject);
	}
	
	// 정지 애니메이션
	void StopEndAnim() {
		if (state == stop || state == endDisappear) {
			hspeed = 0;
			vspeed = 0;
			if (state == endDisappear){
				if (sp.color.a > 0){
					sp.color = new Color(1, 1, 1, sp.color.a - 4 * Time.deltaTime);
				}
				else {
					Destroy(gameObject);
				}
			}
		}
	}
}
