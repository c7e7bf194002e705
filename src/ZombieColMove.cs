/*
 * Detects a zombie reaching the player: a forward sweep that hits PlayerBorder, or a negative-z
 * sweep that hits it, sets catching and adds the zombie to the Uncle's right or left catcher
 * count. It then sends ToCatch and marks the player arrested.
 */
using UnityEngine;

public class ZombieColMove : MonoBehaviour
{
	public GameObject zombie;
	public Zombie zombieScript;
	public RaycastHit hit;
	private bool catching;

	void  Update ()
	{
		// Once catching, neither sweep runs again.
		if (!catching && ((rigidbody.SweepTest(transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") || rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100))) {
			// ToCatch ( in Zombie.cs )
			if (hit.collider.gameObject.tag == "PlayerBorder") {
				catching = true;
				if (zombie.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x) {
					// The count rises before ToCatch runs, so the catch placement already includes
					// this zombie.
					hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherRightMan ++;
				} else {
					hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherLeftMan ++;
				}
				zombie.SendMessage("ToCatch");
				GameObject player = GameObject.FindWithTag("Player");
				if (!player.GetComponent<Uncle>().arrest) {
					player.GetComponent<Uncle>().arrest = true;
				}
			}
		}
	}
}
