/*
 * Flies a knocked-out man backward in an arc, then destroys him once he drops below y -300.
 */
using UnityEngine;

public class ManDie : GameSystem
{
   private bool fall;
   
   private float forwardSpeed    = 300f;
   private float forwardSpeedDown= 100f;
   private float forwardSpeedDD  = 500f;
   private float forwardSpeedLimit=300;
   private float fallSpeed       = 50f;
   private float fallSpeedUp     = -400;
   private float fallSpeedUU     = -3000;
   private float fallSpeedLimit  = -3000;
   
   void Start()
   {
      delay = 0.25f;
      timer = delay;
      
      FaceDirection();
   }
   
   void Update()
   {
      if (!fall)
      {
         Timer();
         if (timer <= 0)
         {
            fall = true;
            // After the 0.25 s delay, fallSpeed drops once by an extra 100 on top of its per-frame
            // change.
            fallSpeed -= 100;
         }
      }      
      forwardSpeedDown += forwardSpeedDD * Time.deltaTime;
      
      // forwardSpeed starts equal to its 300 limit, so it stays at 300 and hspeed shifts against
      // direction by 300 per second.
      if (forwardSpeed > forwardSpeedLimit)
      {
         forwardSpeed -= forwardSpeedDown * Time.deltaTime;
      }
      if (forwardSpeed < forwardSpeedLimit)
      {
         forwardSpeed = forwardSpeedLimit;
      }
      
      hspeed -= forwardSpeed * Time.deltaTime * direction;
      
      // The downward pull grows by 3000 per second from -400; fallSpeed stops changing once it
      // reaches -3000.
      fallSpeedUp += fallSpeedUU * Time.deltaTime;
      
      if (fallSpeed > fallSpeedLimit)
      {
         fallSpeed += fallSpeedUp * Time.deltaTime;                        
      }
      
      if (fallSpeed < fallSpeedLimit)
      {
         fallSpeed = fallSpeedLimit;
      }
      vspeed += fallSpeed * Time.deltaTime;
      
      Move();
      
      if (transform.position.y < -300)
      {
         Destroy(gameObject);
      }
   }
}
