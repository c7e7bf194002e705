/*
 * Moves the ball thrown by BossMagicClone along one of two paths and removes it when the path
 * ends. Path 0 flies forward for 1.39 s and path 1 arcs down until y -80; either path ends in
 * Disappear with no follow-up spawn. Touching the player deals 15 HP unless the player squats
 * under a path 0 ball, and a player attack scores 2000.
 */
using UnityEngine;

public class MagicBall2 : GameSystem
{
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject scoreGet;
    public GameObject disappearS;

    [System.NonSerialized]
    public int pathMode;

    private bool die;

    public GameObject sndAppDis;

    private int standard;

    private float score2000 = 2000f;

    private float forwardTimer = 1.39f;
    private float movehSpeed1 = 220f;
    private float movehSpeed2 = 260f;
    private float movehSpeed3 = 220f;
    private float movevSpeed1 = 60f;
    private float movevSpeed2 = 160f;

    private int mode1Path;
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

        // pathMode is set by the spawner right after Instantiate, before Start reads it.
        if (pathMode == 0)
        {
            movehSpeed = movehSpeed1;
        }
        else if (pathMode == 1)
        {
            // Equal chance of a shallow arc (260 across, 60 down) or a steep one (220 across, 160
            // down).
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
                // hspeed grows by 220 for each second of flight, in the facing direction.
                forwardTimer -= Time.deltaTime;

                hspeed += movehSpeed * Time.deltaTime * direction;
            }
            else
            {
                Disappear();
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
                vspeed -= movevSpeed * Time.deltaTime;
            }
            else
            {
                // Snapped to ground so the vanish effect is placed at y -80.
                transform.position = new Vector3(transform.position.x, ground, transform.position.z);

                Disappear();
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

                // && binds before ||, so only a path 0 ball can be ducked by squatting.
                if (pathMode == 0 && uncleState != uncleSquat || pathMode == 1)
                {
                    hited = true;

                    Data.playerHP -= 15f;

                    other.gameObject.SendMessage("Hit");
                    Disappear();
                }
            }
        }

        // Disappear sets die, so a ball that already hit the player in this call does not also
        // score.
        if (!die)
        {
            if (other.gameObject.tag == "PlayerAttack")
            {
                // Finds the player by object name here, not by tag; direction is set away from the
                // player and scorex takes the opposite sign.
                GameObject uncle = GameObject.Find("Uncle");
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

    private void Disappear()
    {
        die = true;

        Instantiate(disappearS, new Vector3(
            transform.position.x, transform.position.y, -5), transform.rotation).name = "DisappearS";

        Instantiate(sndAppDis).name = "SndAppDis";

        Destroy(gameObject);
    }

    /// <summary>
    /// Zeroes speeds in stop or endDisappear; endDisappear fades alpha by 4 per second and then
    /// destroys the ball.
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
