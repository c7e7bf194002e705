/*
 * Moves a magic ball along one of two paths and turns it into something else when the path ends.
 * Start reads pathMode to pick speeds. Path 0 flies forward for a fixed time and may release a
 * BeeB; path 1 arcs down to the ground and may leave a Snake or a Dragon. Touching the player
 * deals 25 HP unless the player squats under a path 0 ball, and a player attack scores 2000. Every
 * ending goes through Disappear.
 */
using UnityEngine;

public class MagicBall1 : GameSystem
{
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject scoreGet;
    public GameObject disappearS;

    public GameObject beeB;
    public GameObject snake;
    public GameObject dragon;
    public GameObject bossMagicClone;

    [System.NonSerialized]
    public int pathMode;

    private bool die;

    public GameObject sndAppDis;

    private int standard;

    private float score2000 = 2000f;

    /// <summary>
    /// Flight time of path 0; Start copies its starting value to beeBforwardTimer before it counts
    /// down.
    /// </summary>
    private float forwardTimer = 1.39f;
    private float movehSpeed1 = 220f;
    private float movehSpeed2 = 260f;
    private float movehSpeed3 = 220f;
    private float movevSpeed1 = 60f;
    private float movevSpeed2 = 160f;

    private int mode1Path;
    /// <summary>
    /// y at which a path 1 ball lands.
    /// </summary>
    private float ground = -80f;

    private float beeBforwardTimer;
    private int changeResult;
    private float movehSpeed;
    private float movevSpeed;

    private void Start()
    {
        scorex = 28f;
        scorey = 20f;
        beeBforwardTimer = forwardTimer;

        FaceDirection();

        if (pathMode == 0)
        {
            movehSpeed = movehSpeed1;
        }
        else if (pathMode == 1)
        {
            // Picks a shallow arc (260 across, 60 down) or a steep one (220 across, 160 down) with
            // equal chance.
            mode1Path = Random.Range(0, 2);

            if (mode1Path == 0)
            {
                movehSpeed = movehSpeed2;
                movevSpeed = movevSpeed1;
            }
            else
            {
                movehSpeed = movehSpeed3;
                movevSpeed = movevSpeed2;
            }
        }
    }

    private void Update()
    {
        if (GameObject.FindWithTag("Player"))
        {
            PathMode0();
            PathMode1();
            Move();
        }

        StopEndAnim();
    }

    private void PathMode0()
    {
        if (pathMode == 0)
        {
            if (forwardTimer > 0)
            {
                forwardTimer -= Time.deltaTime;

                hspeed += movehSpeed * Time.deltaTime * direction;
            }
            else
            {
                // Values 0 and 1 (two in three) release a BeeB carrying this ball's direction and
                // full flight time; 2 only vanishes.
                changeResult = Random.Range(0, 3);

                if (changeResult >= 0 && changeResult <= 1)
                {
                    GameObject i = Instantiate(beeB, new Vector3(
                        transform.position.x,
                        transform.position.y,
                        0), transform.rotation) as GameObject;
                    i.name = "BeeB";
                    i.GetComponent<BeeB>().direction = direction;
                    i.GetComponent<BeeB>().forwardTimer = beeBforwardTimer;

                    Disappear();
                }
                else if (changeResult == 2)
                {
                    Disappear();
                }
            }
        }
    }

    private void PathMode1()
    {
        if (pathMode == 1)
        {
            if (transform.position.y > ground)
            {
                hspeed += movehSpeed * Time.deltaTime * direction;
                // vspeed falls by movevSpeed each second, bending the path downward until the ball
                // reaches ground.
                vspeed -= movevSpeed * Time.deltaTime;
            }
            else
            {
                // Snapped to ground so spawns land at y -80 even if the frame overshot.
                transform.position = new Vector3(transform.position.x, ground, transform.position.z);

                // Half the time the ball just vanishes; a Snake and a Dragon each come one time in
                // four.
                changeResult = Random.Range(0, 4);

                if (changeResult >= 0 && changeResult <= 1)
                {
                    Disappear();
                }
                else if (changeResult == 2)
                {
                    GameObject i = Instantiate(snake, new Vector3(
                        transform.position.x,
                        ground,
                        0), transform.rotation) as GameObject;
                    i.name = "Snake";

                    Disappear();
                }
                else if (changeResult == 3)
                {
                    GameObject i = Instantiate(dragon, new Vector3(
                        transform.position.x,
                        ground,
                        0), transform.rotation) as GameObject;
                    i.name = "Dragon";

                    Disappear();
                }
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (!hited)
        {
            if (other.gameObject.tag == "Player")
            {
                GameObject uncle = GameObject.FindWithTag("Player");

                int uncleState = uncle.GetComponent<Uncle>().stateing;
                int uncleSquat = uncle.GetComponent<Uncle>().squating;

                // && binds before ||, so a path 0 ball misses a squatting player while a path 1
                // ball always hits.
                if (pathMode == 0 && uncleState != uncleSquat || pathMode == 1)
                {
                    // hited blocks further damage on later frames while the destroyed object still
                    // exists.
                    hited = true;

                    Data.playerHP -= 25f;

                    other.gameObject.SendMessage("Hit");
                    Disappear();
                }
            }
        }


        // Disappear sets die, so after a player hit the attack branch in the same call is skipped,
        // even though Destroy takes effect only after the frame.
        if (!die)
        {
            if (other.gameObject.tag == "PlayerAttack")
            {
                GameObject uncle = GameObject.FindWithTag("Player");
                // direction ends up pointing away from the player, and scorex takes the opposite
                // sign to it.
                if (uncle.transform.position.x <= transform.position.x)
                {
                    direction = left;
                }
                else
                {
                    direction = right;
                }
                scorex = scorex * direction * -1f;

                Score(scoreGet, score2000);
                Disappear();
            }
        }
    }

    /// <summary>
    /// Common ending: an effect at z -5, a sound, then destruction of the ball.
    /// </summary>
    private void Disappear()
    {
        die = true;

        Instantiate(disappearS, new Vector3(
            transform.position.x, transform.position.y, -5), transform.rotation).name = "DisappearS";

        Instantiate(sndAppDis).name = "SndAppDis";

        Destroy(gameObject);
    }

    /// <summary>
    /// Zeroes speeds in stop or endDisappear. endDisappear fades alpha by 4 per second before
    /// destruction, and the animation is stopped only once.
    /// </summary>
    private void StopEndAnim()
    {
        if (state == stop || state == endDisappear)
        {
            hspeed = 0;
            vspeed = 0;

            if (state == endDisappear)
            {
                if (sp.color.a > 0)
                {
                    sp.color = new Color(1f, 1f, 1f, sp.color.a - 4f * Time.deltaTime);
                }
                else
                {
                    Destroy(gameObject);
                }
            }

            if (!end)
            {
                end = true;

                spAnim.Stop();
            }
        }
    }
}
