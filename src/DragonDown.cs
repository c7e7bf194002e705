/*
 * Drops a falling object that becomes a Dragon when it reaches the ground. Update runs Standard,
 * which adds downward speed and handles landing, then StopEnd, which zeroes speed, then Move. The
 * fall gets faster as Data.cycle rises. Touching the player costs 20 HP. A player attack awards a
 * random 100 to 400 points. Either contact removes it through Die.
 */
using UnityEngine;

public class DragonDown : GameSystem {
    public exSprite sp;
    public GameObject dragon;
    public GameObject scoreGet;
    public GameObject disappearS;
    public GameObject sndAppDis;

    private bool   grounded;
    private int    standard;
    private float  downSpeed = 200;

    private float  score100 = 100.0f;
    private float  score200 = 200.0f;
    private float  score300 = 300.0f;
    private float  score400 = 400.0f;

    private float  ground = -80;

    private void Start () //Just called one time when this GameObject is generated
    {
        // For example, a cycle of 3 gives 200 + 30 = 230 units per second of added downward speed
        // each second.
        downSpeed += 10 * Data.cycle;

        scorex = 32;
        scorey = 24;
    }

    private void Update () //Called frequently
    {
        Standard();

        StopEnd();

        Move();
    }

    private void Standard ()
    {
        if (state == standard)
        {
            if (!grounded)
            {
                if (transform.position.y > ground)
                {
                    // Subtracting every frame makes the fall speed up until the ground check
                    // succeeds.
                    vspeed -= downSpeed * Time.deltaTime;
                }
                else
                {
                    grounded = true;
                    // Snaps to y = -80 so the Dragon spawns exactly on the ground, at z 0.
                    MoveY(ground);

                    GameObject obj = Instantiate (dragon, new Vector3(transform.position.x, transform.position.y, 0), transform.rotation) as GameObject;
                    obj.name = "Dragon";
                    Destroy(gameObject);
                }
            }
        }
    }

    private void OnTriggerStay (Collider other)
    {
        // Body contact is checked first and sets hited, so the attack branch below cannot also
        // score in the same call.
        if (!hited && other.gameObject.tag == "Player")
        {
            hited = true;
            Data.playerHP -= 20;
            other.gameObject.SendMessage ("Hit");
            Die();
        }

        if (!hited)
        {
            if (other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColSquatKick")
            {
                hited = true;

                ScoreDirection();
                // The integer Range excludes its upper bound, so the value is 0 to 3 and picks one
                // of the four scores with equal chance.
                int random = Random.Range(0, 4);
                if (random == 0) Score (scoreGet, score100);
                else if (random == 1) Score (scoreGet, score200);
                else if (random == 2) Score (scoreGet, score300);
                else if (random == 3) Score (scoreGet, score400);

                Die();
            }
        }
    }

    private void Die ()
    {
        Instantiate(sndAppDis).name = "SndAppDis";
        // The vanish effect is placed 10 units higher, at z -5.
        GameObject obj = Instantiate(disappearS, new Vector3(transform.position.x, transform.position.y + 10, -5), transform.rotation) as GameObject;
        obj.name = "DisappearS";
        Destroy(gameObject);
    }

    private void StopEnd ()
    {
        // Unlike the other handlers, this one does not stop an animation here.
        if (state == stop || state == endDisappear)
        {
            hspeed = 0;
            vspeed = 0;
            
            if (state == endDisappear)
            {
                if (sp.color.a > 0.0f)
                {
                    sp.color = new Color(1, 1, 1, sp.color.a - 4.0f * Time.deltaTime);
                }
                else
                {
                    Destroy(gameObject);
                }
        
            }
        }
    }
}
