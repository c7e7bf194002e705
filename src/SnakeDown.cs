/*
 * Drops a snake from above; when it lands, it waits briefly and is then replaced by a walking
 * Snake. Update runs Timer before Standard. While falling, a player attack scores it at random.
 * Touching the player costs 20 HP. Either way Die plays a sound, leaves a disappear effect and
 * removes the object.
 */
using UnityEngine;

public class SnakeDown : GameSystem
{
   public exSprite sp;
   
   public GameObject snake;
   
   public GameObject scoreGet;
   public GameObject disappearS;
   public GameObject sndAppDis;
   public GameObject sndSnake;

   private bool grounded;
   
   private int standard;
   
   private float score100 = 100;
   private float score200 = 200;
   private float score300 = 300;
   private float score400 = 400;
   
   private float downSpeed = 200;
   private float ground = -80;
   
   void Start()
   {
      // Fall acceleration is 200 plus 10 per cycle, e.g. 230 at cycle 3.
      downSpeed += 10*Data.cycle;
      
      scorex = 32;
      scorey = 24;
      
      delay = 0.2f;
   }
   
   void Update()
   {
      Timer();
      Standard();
      StopEnd();
      Move();
   }
   
   void Standard()
   {
      if (state == standard)
      {
         if (!grounded)
         {
            // Above y -80, vspeed gains downSpeed per second. On the first frame at or below that
            // line, MoveY snaps to the ground, the sprite changes and the 0.2 s timer starts.
            if (transform.position.y > ground)
            {
               vspeed -= downSpeed*Time.deltaTime;
            }
            else
            {
               grounded = true;
               MoveY(ground);
               sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("SnakeDown2"), false);
               timer = delay;
               Instantiate(sndSnake).name = "SndSnake";
            }
         }
         else if (timer <= 0)
         {
            // The walking Snake spawns at this spot with z 0, replacing this object.
            GameObject newSnake = Instantiate(snake, 
                                              new Vector3(transform.position.x, transform.position.y, 0), 
                                              transform.rotation) as GameObject;
            newSnake.name = "Snake";
            Destroy(gameObject);
         }
      }
   }
   
   void OnTriggerStay(Collider other)
   {
      if (!hited && other.gameObject.tag == "Player")
      {
         hited = true;
         Data.playerHP -= 20;
         other.gameObject.SendMessage("Hit");
         
         Die();
      }
      
      // Only a falling snake can be scored, so grounded snakes ignore attacks. Both branches check
      // hited, so one contact cannot fire both.
      if (!hited && !grounded && other.gameObject.tag == "PlayerAttack")
      {
         hited = true;
         
         ScoreDirection();
         // Integer Random.Range excludes 4, so 100, 200, 300 and 400 each have a one-in-four
         // chance.
         int ran = Random.Range(0, 4);
         if (ran == 0)
         {
            Score(scoreGet, score100);
         }
         else if (ran == 1)
         {
            Score(scoreGet, score200);
         }
         else if (ran == 2)
         {
            Score(scoreGet, score300);
         }
         else if (ran == 3)
         {
            Score(scoreGet, score400);
         }
         
         Die();
      }
   }
   
   void Die()
   {
      Instantiate(sndAppDis).name = "SndAppDis";
   
      Instantiate(disappearS,  
                  new Vector3(transform.position.x, transform.position.y+10, -5), 
                  transform.rotation).name = "DisappearS";               
      Destroy(gameObject);
   }
   
   void StopEnd()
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
      }
   }
   
   void ToBackward()
   {
   }
}
