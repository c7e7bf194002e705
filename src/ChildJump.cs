/*
 * Drives an enemy that leaps in an arc and then turns back into a ground-walking Child. Each
 * frame, Update pushes it sideways and then runs three state handlers in order: rise (jump), hang
 * (jumpStay) and fall (jumpFall). A handler that changes state lets the next handler act in the
 * same frame. On landing it spawns a Child that keeps its direction, and removes itself. Touching
 * the player either bounces it back up, hurting the player, or kills it with a score and a
 * ChildDie object.
 */
using UnityEngine;

public class ChildJump : GameSystem
{
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject child;
    public GameObject childDie;
    public GameObject scoreGet;
    public GameObject hit;
    public GameObject sndHitLimb;
    /// <summary>
    /// Kept out of serialization so these state codes stay 0, 1 and 2 whatever the scene holds;
    /// they are compared with the inherited state field.
    /// </summary>
    [System.NonSerialized]
    public int jump;
    [System.NonSerialized]
    public int jumpStay = 1;
    [System.NonSerialized]
    public int jumpFall = 2;

    private bool  jumped;
    /// <summary>
    /// Points awarded by Die through Score.
    /// </summary>
    private float score400 = 400.0f;

    /// <summary>
    /// Time, in seconds, spent hanging at the top of the arc before the fall starts.
    /// </summary>
    private float jumpStayDelay = 0.175f;
    private float jumpStayTimer;

    private float horSpeed = 135;
    private float verSpeed = 340;

    private float ground = -80;
    private bool  jumpHited;
    /// <summary>
    /// Never assigned here, so it stays 0: the rise ends once y reaches 0, which is 80 units above
    /// ground.
    /// </summary>
    private float ceiling;

    private void Start () //Just called one time when this GameObject is generated
    {
        scorex = 40;
        scorey = 16;
    }

    private void Update () //Called frequently
    {
        // Runs before StopEndAnim, which zeroes hspeed again in the stop and endDisappear states,
        // so Move sees no drift there.
        hspeed += horSpeed * Time.deltaTime * direction;

        Jump();
        JumpStay();
        JumpFall();

        StopEndAnim();

        Move();
        OutScreen();
    }

    private void Jump ()
    {
        // While below the ceiling, vspeed grows by 340 per second each frame; at the ceiling the
        // hang timer is armed.
        if (state == jump)
        {
            if (transform.position.y >= ceiling)
            {
                state = jumpStay;
                jumpStayTimer = jumpStayDelay;
            }
            else
            {
                vspeed += verSpeed * Time.deltaTime;
            }
        }
    }

    private void JumpStay ()
    {
        if (state == jumpStay)
        {
            // At 60 frames per second the 0.175 s hang lasts about 11 frames.
            if (jumpStayTimer > 0) jumpStayTimer -= 1 * Time.deltaTime;
            else
            {
                state = jumpFall;
                jumpStayTimer = 0;
            }
        }
    }

    private void JumpFall ()
    {
        if (state == jumpFall)
        {
            // Snaps to ground so the spawned Child starts exactly at y = -80, even if this frame
            // overshot.
            if (transform.position.y <= ground)
            {
                MoveY(ground);
                GameObject obj = Instantiate(child, new Vector3(transform.position.x, transform.position.y, 0), transform.rotation) as GameObject;
                obj.name = "Child";
                obj.GetComponent<Child>().direction = direction;
                // The replacement Child is told it has already jumped, and it walks on in the same
                // direction.
                obj.GetComponent<Child>().jumped = true;
                Destroy (gameObject);
            }
            else
            {
                vspeed -= verSpeed * Time.deltaTime;
            }
        }
    }
    
    private void OnTriggerStay(Collider other)
    {
        // A falling child that lands on a squatting player bounces back into the rising state and
        // takes 7.5 HP from the player.
        if (state == jumpFall)
        {
            if (other.gameObject.tag == "Player")
            {
                int playerState = other.gameObject.GetComponent<Uncle>().stateing;
                int squat = other.gameObject.GetComponent<Uncle>().squating;
                if (playerState == squat)
                {
                    state = jump;
                    jumpHited = true;
                    Data.playerHP -= 7.5f;
                    hitx = 0;
                    hity = 8;
                    HitEff (hit);
                    other.gameObject.SendMessage ("Hit");
                    Instantiate (sndHitLimb).name = "SndHitLimb";
                }
            }
        }

        // The hited flag makes the kill resolve once. The attack colliders are matched by object
        // name, while a plain body contact only kills when the player is not squatting. That is
        // the opposite condition from the bounce above, so one contact cannot both bounce and
        // kill.
        if (!hited)
        {
            if (other.gameObject.name == "UncleColKick")
            {
                if (!jumpHited) hity = 12; else hity = 12;

                Die ();
            }
            else if (other.gameObject.name == "UncleColPunch")
            {
                hity = 12;
                Die ();
            }
            else if (other.gameObject.name == "UncleColJumpKick")
            {
                hity = 12;
                Die ();
            }
            else if (other.gameObject.tag == "Player")
            {
                int playerState = other.gameObject.GetComponent<Uncle>().stateing;
                int squat = other.gameObject.GetComponent<Uncle>().squating;

                if (playerState != squat)
                {
                    hitx = 0;
                    hity = 16;
                    Die ();
                }
            }
        }
    }

    private void Die ()
    {
        hited = true;

        // Mirrors the knockback offset to the side the child faces. For example, hitx 4 with
        // direction -1 becomes -4.
        hitx *= direction;

        HitEff (hit);

        ScoreDirection();
        Score (scoreGet, score400);

        Instantiate (sndHitLimb).name = "SndHitLimb";
        // Spawns the death object 8 units higher, at z -5, and gives ManDie the same facing.
        GameObject obj = Instantiate (childDie, new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
        obj.name = "ChildDie";
        obj.GetComponent<ManDie>().direction = direction;
        Destroy (gameObject);
    }

    private void StopEndAnim ()
    {
        if (state == stop || state == endDisappear)
        {
            hspeed = 0;
            vspeed = 0;
            
            if (state == endDisappear)
            {
                if (sp.color.a > 0.0f)
                {
                    // Alpha drops by 4 per second, so a fully opaque sprite fades out in about
                    // 0.25 s before the object is destroyed.
                    sp.color = new Color(1, 1, 1, sp.color.a - 4.0f * Time.deltaTime);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            
            // The end flag makes spAnim.Stop run only once.
            if (!end)
            {
                end = true;
                spAnim.Stop();
            }
        }
    }
}
