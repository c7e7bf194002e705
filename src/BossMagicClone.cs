/*
 * Drives a temporary boss clone that shadows the player and throws MagicBall2 projectiles. Each
 * frame Update ticks three countdowns and then runs the state handlers in a fixed order. Each
 * handler acts only when the shared state field matches its constant, so a change made by one
 * handler is seen by the later ones in the same frame. The clone keeps a fixed distance behind the
 * player and passes a border to MoveX whenever its x leaves a strip chosen in Start. It starts its
 * exit sequence after ten seconds, or as soon as no object named BossMagic is found.
 */
using UnityEngine;

public class BossMagicClone : GameSystem
{
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject magicBall2;
    public GameObject sndAppDis;

    /// <summary>
    /// State constants compared against the inherited state field; appear is left at 0, so a clone
    /// whose state is 0 plays the appear sequence first.
    /// </summary>
    [System.NonSerialized]
    public int coldDown = 1;
    [System.NonSerialized]
    public int throwMagicBall = 2;
    [System.NonSerialized]
    public int disappear = 3;
    [System.NonSerialized]
    public int appear;

    /// <summary>
    /// Seconds before the clone starts disappearing; Disappear zeroes it early when the main boss
    /// object is gone.
    /// </summary>
    private float existTimer = 10f;
    /// <summary>
    /// Horizontal gap kept between clone and player, applied against the facing direction.
    /// </summary>
    private float throwDistance = 160f;

    /// <summary>
    /// Pauses between the throw steps (wind-up, release, recover), about 0.6 s in total.
    /// </summary>
    private float throwDelay1 = 0.2f;
    private float throwDelay2 = 0.3f;
    private float throwDelay3 = 0.1f;
    /// <summary>
    /// Horizontal offset of the spawned ball from the clone, multiplied by direction so the ball
    /// appears on the facing side.
    /// </summary>
    private float magicBallx = 12f;

    private int cdMode = 1;

    /// <summary>
    /// Strip used by CorrPosition; Start overwrites it with one of the three pairs below.
    /// </summary>
    private float bordLeft = 2232f;
    private float bordRight = 3930f;
    private float bordLeft1 = 54f;
    private float bordRight1 = 1752f;
    private float bordLeft2 = 2232f;
    private float bordRight2 = 3930f;
    private float bordLeft3 = 54f;
    private float bordRight3 = 3032f;

    private bool forward;
    private bool backward;
    private int throwStep;
    private int throwMode;
    private float throwTimer;
    private float magicBally;
    private float cdTimer;
    private void Start()
    {
        // Facing right uses 2232 to 3930; facing left uses 54 to 1752, or 54 to 3032 on floor 15.
        if (direction == right)
        {
            FaceDirection();
            bordRight = bordRight2;
            bordLeft = bordLeft2;
        }
        else if (direction == left)
        {
            FaceDirection();
            if (Data.floor != 15)
            {
                bordRight = bordRight1;
                bordLeft = bordLeft1;
            }
            else
            {
                bordRight = bordRight3;
                bordLeft = bordLeft3;
            }
        }
    }

    private void Update()
    {
        // While stopped or in the end fade, no timers tick and no behaviour runs; StopEndAnim
        // handles those states.
        if (state != stop && state != endDisappear)
        {
            CloneTimer();

            // Order matters: Disappear repositions the clone behind the player and CorrPosition
            // runs after it, so the border pull is applied last each frame.
            Appear();
            ColdDown();
            ThrowMagicBall();
            Disappear();
            CorrPosition();
        }

        StopEndAnim();
    }

    /// <summary>
    /// Counts the three timers down by frame time; they end at or just below zero and are not
    /// clamped.
    /// </summary>
    private void CloneTimer()
    {
        if (cdTimer > 0)
        {
            cdTimer -= Time.deltaTime;
        }

        if (throwTimer > 0)
        {
            throwTimer -= Time.deltaTime;
        }

        if (existTimer > 0)
        {
            existTimer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Uses the shared step counter: AppearL, then BossMagicAppear, then the idle BossMagic loop
    /// and coldDown. Step is reset to 0 so the disappear sequence can reuse it.
    /// </summary>
    private void Appear()
    {
        if (state == appear)
        {
            if (step == 0)
            {
                step = 1;

                spAnim.Play("AppearL");

                // The sound object is spawned only once because step moves to 1 at once.
                Instantiate(sndAppDis).name = "SndAppDis";
            }
            if (step == 1 && !spAnim.IsPlaying("AppearL"))
            {
                step = 2;

                spAnim.Play("BossMagicAppear");
            }
            if (step == 2 && !spAnim.IsPlaying("BossMagicAppear"))
            {
                state = coldDown;
                step = 0;

                spAnim.Play("BossMagic");
            }
        }
    }

    private void ColdDown()
    {
        if (state == coldDown)
        {
            // Reads the player's state each frame; a throw starts only while the player is neither
            // walking nor jumping forward.
            GameObject uncle = GameObject.FindWithTag("Player");

            int uncleState = uncle.GetComponent<Uncle>().state;
            int uncleWalk = uncle.GetComponent<Uncle>().walk;
            bool uncleJump = uncle.GetComponent<Uncle>().jumpForward;

            if (uncleState != uncleWalk && !uncleJump)
            {
                if (spAnim.IsPlaying("BossMagicWalk"))
                {
                    spAnim.Stop();
                }

                // cdTimer starts at 0, so the first throw begins as soon as the player stands
                // still; later waits come from Throw4.
                if (cdTimer <= 0)
                {
                    state = throwMagicBall;
                }
            }
            else
            {
                // While the player moves, Disappear moves the clone along with them, so only the
                // walk animation is kept playing here.
                if (!spAnim.IsPlaying("BossMagicWalk"))
                {
                    spAnim.Play("BossMagicWalk");
                }
            }
        }
    }

    /// <summary>
    /// All four steps run each frame, each guarded by throwStep and throwTimer. Every step that
    /// fires sets a positive delay or ends the sequence, so at most one step advances per frame.
    /// </summary>
    private void ThrowMagicBall()
    {
        if (state == throwMagicBall)
        {
            Throw1();
            Throw2();
            Throw3();
            Throw4();
        }
    }

    private void Throw1()
    {
        if (throwStep == 0)
        {
            throwStep = 1;
            throwTimer = throwDelay1;

            spAnim.Stop();
            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"), false);
        }
    }

    private void Throw2()
    {
        if (throwStep == 1 && throwTimer <= 0)
        {
            throwStep = 2;
            throwTimer = throwDelay2;

            // Int Random.Range excludes 3. Modes 0 and 1 (two in three) give a high ball at +56 on
            // path 0; mode 2 (one in three) gives a lower ball at +40 on path 1.
            throwMode = Random.Range(0, 3);

            if (throwMode >= 0 && throwMode <= 1)
            {
                magicBally = 56f;

                GameObject magicBallClone = Instantiate(magicBall2, new Vector3(
                    base.transform.position.x + magicBallx * direction,
                    base.transform.position.y + magicBally,
                    -1f), base.transform.rotation) as GameObject;
                magicBallClone.name = "MagicBall";
                // Set right after Instantiate, before the ball's Start reads pathMode to pick its
                // speeds.
                magicBallClone.GetComponent<MagicBall2>().direction = direction;
                magicBallClone.GetComponent<MagicBall2>().pathMode = 0;
                sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackUp"), false);
            }
            else if (throwMode == 2)
            {
                magicBally = 40f;

                GameObject magicBallClone = Instantiate(magicBall2, new Vector3(
                    base.transform.position.x + magicBallx * direction,
                    base.transform.position.y + magicBally,
                    -1f), base.transform.rotation) as GameObject;
                magicBallClone.name = "MagicBall";
                magicBallClone.GetComponent<MagicBall2>().direction = direction;
                magicBallClone.GetComponent<MagicBall2>().pathMode = 1;
                sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackDown"), false);
            }
        }
    }

    private void Throw3()
    {
        if (throwStep == 2 && throwTimer <= 0)
        {
            throwStep = 3;
            throwTimer = throwDelay3;

            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"), false);
        }
    }

    private void Throw4()
    {
        if (throwStep == 3 && throwTimer <= 0)
        {
            state = coldDown;
            // Float Random.Range gives a wait of 2 to 3 seconds before the next throw.
            cdTimer = Random.Range(2f, 3f);

            throwStep = 0;
            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicWalk1"), false);
        }
    }

    /// <summary>
    /// Pulls the clone back to the nearer border when the player-follow placement has pushed it
    /// outside the strip.
    /// </summary>
    private void CorrPosition()
    {
        if (base.transform.position.x < bordLeft)
        {
            MoveX(bordLeft);
        }

        if (base.transform.position.x > bordRight)
        {
            MoveX(bordRight);
        }
    }

    private void Disappear()
    {
        if (state != disappear)
        {
            // If the main boss object is gone, the timer is expired so the clone leaves at once.
            if (!GameObject.Find("BossMagic"))
            {
                existTimer = 0f;
            }

            if (existTimer <= 0)
            {
                state = disappear;

                // Runs only once, since state becomes disappear and this branch is not entered
                // again.
                Destroy(transform.Find("BossMagicCloneColMove").gameObject);
            }

            // Runs every frame before leaving, including during appear. For example, with
            // direction 1 and the player at x 2500, the clone is placed at 2340.
            GameObject uncle = GameObject.FindWithTag("Player");
            MoveX(uncle.transform.position.x + throwDistance * direction * -1f);
        }
        else
        {
            // Reuses step: BossMagicDisappear, then DisappearL, then the object is destroyed; the
            // first pass happens the frame after state is set.
            if (step == 0)
            {
                step = 1;

                spAnim.Play("BossMagicDisappear");

                Instantiate(sndAppDis).name = "SndAppDis";
            }
            if (step == 1 && !spAnim.IsPlaying("BossMagicDisappear"))
            {
                step = 2;

                spAnim.Play("DisappearL");
            }
            if (step == 2 && !spAnim.IsPlaying("DisappearL"))
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// In stop or endDisappear, speeds are zeroed. endDisappear fades alpha by 4 per second, so
    /// from full opacity the clone is gone in about a quarter second. The end flag makes the
    /// animation stop only once.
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
