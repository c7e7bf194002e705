/*
 * Drives a walking enemy that heads for the player and switches to a second walk cycle once within
 * 160 units horizontally. The state field holds one of three codes: walk1, walk2 or backward.
 * hspeed builds up each frame in the facing direction. A hit from one of the player's named attack
 * colliders calls Die, which puts a ManDie in its place. A ToCatch message instead puts a ManCatch
 * beside the player and removes this object.
 */
using UnityEngine;

public class Man : GameSystem
{
   public GameObject sndHitLimb;
   
   public GameObject manCatch;
   public GameObject manDie;
   
   public GameObject scoreGet;
   public GameObject hit;
   
   private float score;
   
   /// <summary>
   /// Kicks and the squat kick give score100; punches, the squat punch and the jump kick give
   /// score200.
   /// </summary>
   private float score100 = 100;
   private float score200 = 200;
   
   public exSprite sp;
   public exSpriteAnimation spAnim;
   
   /// <summary>
   /// State codes compared against the inherited state field: 0 for the first walk cycle, 1 for the
   /// second, 2 for walking back.
   /// </summary>
   [System.NonSerialized]public int walk1;
   private int walkIndex;
   [System.NonSerialized]public int walk2 = 1;
   [System.NonSerialized]public int backward = 2;
            
   /// <summary>
   /// Latches true once the player comes within range during walk1; Walk1 then moves to walk2 at
   /// the next clip boundary.
   /// </summary>
   private bool toCatch;
   
   private float horSpeed = 160;
   
   private float catcherx;
   private float catcherz;
   
   void Start()
   {
      // Speed rises by 10 per cycle, e.g. 160 at cycle 0 and 180 at cycle 2.
      horSpeed += 10*Data.cycle;
      
      pHitx = 4;
      
      FaceDirection();
   }
   
   void Update()
   {
      // Walking and movement pause while no Player-tagged object exists, but fading and OutScreen
      // still run.
      if (GameObject.FindWithTag("Player"))
      {
         Walk();
         Walk1();
         Walk2();
         Backward();
         GoBack();
         Move();
      }
      
      StopEndAnim();
      
      OutScreen();
   }
   
   void Walk()
   {
      if (state == walk1)
      {
         GameObject player = GameObject.FindWithTag("Player");
         // Both points are flattened to y 0, so only the horizontal gap counts toward the 160-unit
         // trigger.
         float dis = Vector2.Distance(new Vector2(transform.position.x, 0),
                                      new Vector2(player.transform.position.x, 0));
         if (!toCatch && dis <= 160)
         {                                          
            toCatch = true;
         }
      }
      if (state == walk1 || state == walk2)
      {
         hspeed += horSpeed*Time.deltaTime*direction;
      }
   }
   
   void Walk1()
   {
      if (state == walk1)
      {
         // A clip changes only after the current one finishes, so the switch to the B cycle waits
         // for the A clip in progress; walkIndex names the clip just started.
         if (walkIndex == 0 && !spAnim.IsPlaying("ManWalkA1"))
         {
            walkIndex = 1;
            if (!toCatch)
               spAnim.Play("ManWalkA2");
            else
            {  
               state = walk2;
               spAnim.Play("ManWalkB2");
            }
         }
         if (walkIndex == 1 && !spAnim.IsPlaying("ManWalkA2"))
         {
            walkIndex = 0;
            if (!toCatch)
               spAnim.Play("ManWalkA1");
            else
            {  
               state = walk2;
               spAnim.Play("ManWalkB1");
            }
         }
      }
   }
   
   void Walk2()
   {
      if (state == walk2)
      {
         if (walkIndex == 0 && !spAnim.IsPlaying("ManWalkB1"))
         {
            walkIndex = 1;
            spAnim.Play("ManWalkB2");
         }
         if (walkIndex == 1 && !spAnim.IsPlaying("ManWalkB2"))
         {
            walkIndex = 0;
            spAnim.Play("ManWalkB1");
         }
      }
   }
   
   void ToBackward()
   {
      // Only at cycle 0, and then with odds of one half (integer Random.Range excludes 2), does
      // the man turn around; otherwise the call does nothing.
      if (Data.cycle == 0)
      {
         int ran = Random.Range(0, 2);
         
         if (ran == 0)
         {
            state = backward;
            // hspeed is reset so speed built up in the old direction does not carry over after the
            // turn.
            hspeed = 0;
            if (direction == right)
               direction = left;
            else if (direction == left)
               direction = right;
            FaceDirection();
            spAnim.Play("ManWalkA");
         }
      }
   }
   void Backward()
   {
      if (state == backward)
      {
         hspeed += horSpeed*Time.deltaTime*direction;
      }
   }
   
   void GoBack()
   {
      // On floor 5, while a BossMaster exists, a man walking left turns right at x 1112 or less;
      // once direction is right the check stops firing.
      if (Data.floor == 5 && GameObject.Find("BossMaster") && direction == left)
      {
         if (transform.position.x <= 1112)
         {
            state = backward;
            hspeed = 0;
            direction = right;
            FaceDirection();
            spAnim.Play("ManWalkA");
         }
      }
   }
   
   void OnTriggerStay(Collider other)
   {
      // Die sets hited first, so later trigger calls for the same hit are ignored.
      if (!hited)
      {
         if (other.gameObject.name == "UncleColKick")
         {
            hity = 40;
            score = score100;
               
            Die();
         }
         else if (other.gameObject.name == "UncleColPunch")
         {
            hity = 36;
            score = score200;
            
            Die();
         }
         else if (other.gameObject.name == "UncleColSquatKick")
         {
            hity = 8;
            score = score100;
               
            Die();
         }
         else if (other.gameObject.name == "UncleColSquatPunch")
         {
            hity = 28;
            score = score200;
            
            Die();
         }
         else if (other.gameObject.name == "UncleColJumpKick")
         {
            hity = 52;
            score = score200;
            
            Die();
         }
      }
   }
   
   void Die()
   {
      hited = true;
      
      // hitx and scorex take their sign from direction, and scorex is negated; e.g. a scorex of 16
      // with a direction of 1 becomes -16.
      hitx = pHitx*direction;
      HitEff(hit);
      
      scorex = scorex*direction*-1;
      Score(scoreGet, score);
      
      Instantiate(sndHitLimb).name = "SndHitLimb";
      
      GameObject mD = Instantiate(manDie,
                                  new Vector3(transform.position.x,
                                              transform.position.y+8,
                                              -5),
                                  transform.rotation) as GameObject;
      mD.name = "ManDie";
      
      mD.GetComponent<ManDie>().direction = direction;
      
      Destroy(gameObject);
   }
   
   void ToCatch()
   {
      if (direction == left)
      {
         GameObject player = GameObject.FindWithTag("Player");
         float px = player.transform.position.x;
         float catchRightMan = player.GetComponent<Uncle>().catcherRightMan;
         float catchRightChild = player.GetComponent<Uncle>().catcherRightChild;
         
         // Each catching man on that side adds 16, each child 12, plus 4. ManColMove raises the
         // count before sending ToCatch, so it includes this man: one man, no children gives x =
         // px + 20 and z = -1.
         catcherx = px + catchRightMan*16 + catchRightChild*12 + 4;
         catcherz = (catchRightMan+catchRightChild)*-1;
      }
      else if (direction == right)
      {
         GameObject player = GameObject.FindWithTag("Player");
         float px = player.transform.position.x;
         float catchLeftMan = player.GetComponent<Uncle>().catcherLeftMan;
         float catchLeftChild = player.GetComponent<Uncle>().catcherLeftChild;
         
         catcherx = px - catchLeftMan*16 - catchLeftChild*12 - 4;
         catcherz = (catchLeftMan+catchLeftChild)*-1;
      }
      
      GameObject catcher = Instantiate(manCatch,
                                  new Vector3(catcherx,
                                              transform.position.y,
                                              catcherz),
                                  transform.rotation) as GameObject;
      catcher.name = "ManCatch";
      
      catcher.GetComponent<ManCatch>().direction = direction;
      Destroy(gameObject);
   }
   
   void StopEndAnim()
   {
      // In endDisappear, alpha falls 4 per second, so it goes from 1 to 0 in about a quarter
      // second before the object is destroyed.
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
         // The end flag makes spAnim.Stop run once rather than every frame.
         if (!end)
         {
            end = true;
            spAnim.Stop();
         }
      }
   }
}
