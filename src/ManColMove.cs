/*
 * Turns a man into a catcher when his body reaches the player's border: counts him on the left or
 * right side, sends ToCatch and sets the player's arrest flag.
 */
using UnityEngine;

public class ManColMove : MonoBehaviour
{
   public GameObject man;
   public Man manScript;
   
   public RaycastHit hit;
   
   private bool catching;
   
   void Update()
   {
      // If the forward sweep hits a PlayerBorder, the -z sweep is skipped; otherwise that sweep
      // overwrites hit, so the tag is checked again below.
      if (!catching && ((rigidbody.SweepTest(transform.forward, out hit, 100) && hit.collider.gameObject.tag == "PlayerBorder") ||
          rigidbody.SweepTest(new Vector3(0, 0, -1), out hit, 100)))
      {
         if (hit.collider.gameObject.tag == "PlayerBorder")
         {
            // Set once, so neither sweep is tested again by this component.
            catching = true;
            GameObject player;
            // The counter is raised before ToCatch is sent, because ToCatch reads it to place the
            // catcher.
            if (man.transform.position.x >= hit.collider.gameObject.transform.parent.transform.position.x)
            {
               hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherRightMan ++;
            }
            else
            {
               hit.collider.gameObject.transform.parent.GetComponent<Uncle>().catcherLeftMan ++;
            }
            man.SendMessage("ToCatch");
            
            player = GameObject.FindWithTag("Player");
            if (!player.GetComponent<Uncle>().arrest)
            {
               player.GetComponent<Uncle>().arrest = true;
            }
         }
      }
   }
}
