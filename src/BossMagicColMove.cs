/*
 * Keeps a boss from overlapping a player border while the boss is cooling down. Each frame it
 * sweeps the rigidbody forward and toward negative z, up to 100 units each. On a PlayerBorder hit
 * it moves the boss to just outside that border's parent box, on whichever side the boss centre
 * lies.
 */
using UnityEngine;

public class BossMagicColMove : MonoBehaviour
{
    public GameObject magic;
    public BossMagic magicScript;

    public RaycastHit hit;

    private void Update()
    {
        // If the forward sweep hits something without the tag, the second sweep overwrites hit, so
        // the tag is checked again below.
        if ((rigidbody.SweepTest(transform.forward, out hit, 100f) && hit.collider.gameObject.tag == "PlayerBorder") ||
            rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100f))
        {
            if (magicScript.state == magicScript.coldDown &&
                hit.collider.gameObject.tag == "PlayerBorder")
            {
                if (magic.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x)
                {
                    // Right side: parent x plus half of each box width. For example, a parent at
                    // 1000 with width 40 and a boss width of 20 gives 1030.
                    float X = (hit.collider.gameObject.transform.parent.transform.position.x +
                        hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2) +
                        magic.GetComponent<BoxCollider>().size.x / 2;

                    magic.transform.position = new Vector3(X, magic.transform.position.y, magic.transform.position.z);
                }

                // After a move to the right the boss is already past the parent's x, so this
                // branch does not also fire.
                if (magic.transform.position.x < hit.collider.gameObject.transform.parent.transform.position.x)
                {
                    float X = (hit.collider.gameObject.transform.parent.transform.position.x -
                        hit.collider.gameObject.transform.parent.GetComponent<BoxCollider>().size.x / 2) -
                        magic.GetComponent<BoxCollider>().size.x / 2;

                    magic.transform.position = new Vector3(X, magic.transform.position.y, magic.transform.position.z);
                }
            }
        }
    }
}
