/*
 * Holds a caught man beside the player, facing the direction set at spawn; each frame only the
 * stop/fade step runs, and Die swaps it for a ManDie 8 units higher at the same z.
 */
using UnityEngine;

public class ManCatch : GameSystem
{
   public exSprite sp;
   public GameObject manDie;
   
   void Start()
   {
      FaceDirection();
   }
   
   void Update()
   {
      StopEndAnim();
   }
   
   void Die()
   {
      GameObject mD = Instantiate(manDie, new Vector3(transform.position.x, 
                                                      transform.position.y+8f, 
                                                      transform.position.z),
                                                      transform.rotation) as GameObject;
      mD.name = "ManDie";
      
      mD.GetComponent<ManDie>().direction = direction;
      Destroy(gameObject);
   }
   
   void StopEndAnim()
   {
      // Both states zero the speeds each frame; endDisappear also fades alpha by 4 per second,
      // then destroys the object.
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
      }
   }
}
