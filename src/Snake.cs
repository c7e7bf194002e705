/*
 * Moves a snake along the ground toward the player and damages the player once on contact. Start
 * aims it at the player, and its speed is 200 plus 10 per cycle. Each frame it speeds up while in
 * the standard state, then the stop/fade step, Move and OutScreen run.
 */
using UnityEngine;

public class Snake : GameSystem
{
   public exSprite sp;
   public exSpriteAnimation spAnim;
   
   public GameObject hit;
   
   private bool hited;
   
   private int standard;
      
   private float horSpeed = 200;
   
   // Use this for initialization
   void Start () 
   {
      horSpeed += 10*Data.cycle;
      
      DirToPlayer();
      FaceDirection();
   }
   
   // Update is called once per frame
   void Update () 
   {
      if (state == standard)
      {
         hspeed += horSpeed*Time.deltaTime*direction;
      }
      StopEndAnim();
      Move();
      OutScreen();
   }
   
   void OnTriggerStay(Collider other)
   {
      // Each snake deals damage once. The touched object must be named Uncle, and the player's
      // state fields are read from the Player-tagged object.
      if (!hited && other.gameObject.name == "Uncle")
      {
         GameObject player = GameObject.FindWithTag("Player");
         int pState = player.GetComponent<Uncle>().stateing;
         int pStanding = player.GetComponent<Uncle>().standing;
         int pSquating = player.GetComponent<Uncle>().squating;
         
         // Damage applies only while the player's stateing equals its standing or squating value;
         // in any other state, contact does nothing.
         if (pState == pStanding || pState == pSquating)
         {
            hited = true;
            // The snake takes 15 HP, spawns a Hit effect 12 units up at z -5, and sends Hit to the
            // touched object.
            Data.playerHP -= 15;
            Instantiate(hit,
                       new Vector3(transform.position.x, transform.position.y+12, -5),
                       transform.rotation).name = "Hit";
            other.gameObject.SendMessage("Hit");
         }
      }
   }
   
   void StopEndAnim()
   {
      if (state == stop || state == endDisappear)
      {
         hspeed = 0;
         vspeed = 0;
         if (state == endDisappear)
         {
            if (sp.color.a > 0)
            {
               sp.color = new Color(1, 1, 1, sp.color.a-4*Time.deltaTime);
            }
            else
               Destroy(gameObject);
         }
         if (!end)
         {
            end = true;
            spAnim.Stop();
         }
      }
   }
   
   void ToBackward()
   {
   }
}
