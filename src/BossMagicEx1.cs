/*
 * Runs a boss that waits to one side until the player comes near, then alternates between backing
 * off and closing in to throw bees. Start picks the side, trigger point and movement strip from
 * the floor number. Update runs the handlers in order only while a Player-tagged object exists,
 * and each handler acts on the shared state. A throw puts the boss back in coldDown with a random
 * wait, during which it retreats. Once the floor's main boss object is gone, it turns round,
 * speeds away and is destroyed off camera.
 */
using UnityEngine;

public class BossMagicEx1 : GameSystem
{
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject bossMagicExBee;

    /// <summary>
    /// State constants; standBy is left at 0, so a state of 0 means waiting for the player.
    /// </summary>
    [System.NonSerialized]
    public int coldDown = 1;
    [System.NonSerialized]
    public int throwBee = 2;
    [System.NonSerialized]
    public int runAway = 3;
    [System.NonSerialized]
    public int standBy;

    private float cdTimer;

    /// <summary>
    /// Horizontal distance to the player at which the boss stops advancing and throws.
    /// </summary>
    private float throwDistance = 288f;

    private float throwDelay1 = 0.2f;
    private float throwDelay2 = 0.3f;
    private float throwDelay3 = 0.1f;
    private float magicBeeX = 12f;

    private float distanceBordBack;

    private float up = 1;
    private float down = -1;

    /// <summary>
    /// Added to hspeed per second of frame time, so hspeed grows by 80 each second while the boss
    /// is moving.
    /// </summary>
    private float moveSpeed = 80f;

    /// <summary>
    /// Player x that wakes the boss; Start sets it to 792 or 3192.
    /// </summary>
    private float activePoint = 792f;
    private float activePoint1 = 792f;
    private float activePoint2 = 3192f;

    /// <summary>
    /// Strip the boss moves within; the back border is bordLeft when facing right and bordRight
    /// when facing left.
    /// </summary>
    private float bordRight = 1064f;
    private float bordLeft = 54f;
    private float bordRight1 = 1064f;
    private float bordLeft1 = 54f;
    private float bordRight2 = 3930f;
    private float bordLeft2 = 2920f;

    private int throwStep;
    private int throwMode;
    private float throwTimer;
    private float magicBeeY;

    private void Start()
    {
        // Floors 8, 10 and 12 put the boss on the left facing right; floors 9 and 11 put it on the
        // right facing left. Any other floor keeps the field defaults and the inherited direction.
        if (Data.floor == 8 || Data.floor == 10 || Data.floor == 12)
        {
            direction = right;
            activePoint = activePoint1;
            bordRight = bordRight1;
            bordLeft = bordLeft1;
        }
        else if (Data.floor == 9 || Data.floor == 11)
        {
            direction = left;
            activePoint = activePoint2;
            bordRight = bordRight2;
            bordLeft = bordLeft2;
        }

        FaceDirection();
    }

    private void Update()
    {
        if (GameObject.FindWithTag("Player"))
        {
            // Order matters: when a throw ends, ThrowBee sets cdTimer, which ColdDown reads on the
            // next frame to retreat.
            BeeDelay();
            StandBy();
            ColdDown();
            ThrowBee();
            RunAway();
            Move();
            CorrPosition();
        }

        StopEndAnim();
        OutScene();
    }

    private void BeeDelay()
    {
        if (cdTimer > 0)
        {
            cdTimer -= Time.deltaTime;
        }

        if (throwTimer > 0)
        {
            throwTimer -= Time.deltaTime;
        }
    }

    private void StandBy()
    {
        // Facing right, the boss wakes when the player is at x 792 or less; facing left, at 3192
        // or more.
        if (state == standBy)
        {
            GameObject uncle = GameObject.FindWithTag("Player");

            if (direction == right && uncle.transform.position.x <= activePoint ||
                direction == left && uncle.transform.position.x >= activePoint)
            {
                state = coldDown;
            }
        }
    }

    private void ToBackward()
    {
    }

    private void ColdDown()
    {
        if (state == coldDown)
        {
            // While the wait runs, the boss pushes against its facing direction toward its back
            // border and stops there.
            if (cdTimer > 0)
            {
                if ((direction == right && base.transform.position.x > bordLeft) ||
                    (direction == left && base.transform.position.x < bordRight))
                {
                    hspeed += moveSpeed * Time.deltaTime * direction * -1f;

                    if (!spAnim.IsPlaying("BossMagicWalk"))
                    {
                        spAnim.Play("BossMagicWalk");
                    }
                }
                else
                {
                    if (hspeed != 0)
                    {
                        hspeed = 0;
                    }

                    if (spAnim.IsPlaying("BossMagicWalk"))
                    {
                        spAnim.Stop();
                    }
                }
            }
            else
            {
                // The distance uses x only, so height differences between boss and player are
                // ignored.
                GameObject uncle = GameObject.Find("Uncle");
                float distanceToUncle = Vector2.Distance(new Vector2(base.transform.position.x, 0f),
                    new Vector2(uncle.transform.position.x, 0f));

                // Short of the front border, the boss advances until within 288 units and then
                // throws. At the border it stands still and throws only when the player comes
                // within range.
                if ((direction == right && transform.position.x < bordRight) ||
                    (direction == left && base.transform.position.x > bordLeft))
                {
                    if (distanceToUncle > throwDistance)
                    {
                        hspeed += moveSpeed * Time.deltaTime * direction;

                        if (!spAnim.IsPlaying("BossMagicWalk"))
                        {
                            spAnim.Play("BossMagicWalk");
                        }
                    }
                    else
                    {
                        if (hspeed != 0)
                        {
                            hspeed = 0;
                        }

                        if (spAnim.IsPlaying("BossMagicWalk"))
                        {
                            spAnim.Stop();
                        }

                        ToThrowBee();
                    }
                }
                else
                {
                    hspeed = 0;
                    spAnim.Stop();

                    if (distanceToUncle <= throwDistance)
                    {
                        ToThrowBee();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts the wind-up: the attack sprite shows for throwDelay1 before step 0 of ThrowBee
    /// releases.
    /// </summary>
    private void ToThrowBee()
    {
        state = throwBee;
        throwStep = 0;
        throwTimer = throwDelay1;

        spAnim.Stop();
        sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"), false);
    }

    private void ThrowBee()
    {
        if (state == throwBee)
        {
            if (throwStep == 0 && throwTimer <= 0)
            {
                throwStep = 1;
                throwTimer = throwDelay2;

                // Int Random.Range excludes 2, so the high throw at +56 and the low throw at +40
                // are equally likely.
                throwMode = Random.Range(0, 2);

                if (throwMode == 0)
                {
                    magicBeeY = 56f;

                    // The bee is spawned on the facing side, 12 units out, at z -1.
                    GameObject bossMagicExBeeClone = Instantiate(bossMagicExBee, new Vector3(
                        transform.position.x + magicBeeX * direction,
                        transform.position.y + magicBeeY,
                        -1f), transform.rotation) as GameObject;
                    bossMagicExBeeClone.name = "BossMagicExBee";
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackUp"), false);
                }
                else if (throwMode == 1)
                {
                    magicBeeY = 40f;

                    GameObject bossMagicExBeeClone = Instantiate(bossMagicExBee, new Vector3(
                        transform.position.x + magicBeeX * direction,
                        transform.position.y + magicBeeY,
                        -1f), transform.rotation) as GameObject;
                    bossMagicExBeeClone.name = "BossMagicExBee";
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttackDown"), false);
                }
            }
            if (throwStep == 1 && throwTimer <= 0)
            {
                throwStep = 2;
                throwTimer = throwDelay3;

                sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicAttack"), false);
            }
            if (throwStep == 2 && throwTimer <= 0)
            {
                state = coldDown;
                throwStep = 0;

                sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossMagicWalk1"), false);

                // A 0.5 to 2 second wait, during which ColdDown retreats before closing in again.
                cdTimer = Random.Range(0.5f, 2f);
            }
        }
    }

    private void RunAway()
    {
        // Each floor from 8 to 11 is tied to one boss object; when no object with that name is
        // found, the boss flees. Floor 12 has no such check.
        if (state != runAway)
        {
            if (Data.floor == 8 && !GameObject.Find("BossRod"))
            {
                ToRunAway();
            }
            else if (Data.floor == 9 && !GameObject.Find("BossBoomerang"))
            {
                ToRunAway();
            }
            else if (Data.floor == 10 && !GameObject.Find("BossStrongMan"))
            {
                ToRunAway();
            }
            else if (Data.floor == 11 && !GameObject.Find("BossMaster"))
            {
                ToRunAway();
            }
        }

        if (state == runAway)
        {
            // Flees at twice moveSpeed, so hspeed grows by 160 per second in the direction
            // TurnAround set.
            hspeed += moveSpeed * 2 * Time.deltaTime * direction;
        }
    }

    private void ToRunAway()
    {
        state = runAway;

        TurnAround();
        spAnim.Play("BossMagicWalk");
    }

    /// <summary>
    /// Flips direction, resets hspeed so the old momentum does not carry over, and refaces the
    /// sprite.
    /// </summary>
    private void TurnAround()
    {
        if (direction == right)
        {
            direction = left;
            hspeed = 0;

            FaceDirection();
        }
        else if (direction == left)
        {
            direction = right;
            hspeed = 0;

            FaceDirection();
        }
    }

    private void CorrPosition()
    {
        // Skipped while fleeing so the boss can leave its strip.
        if (state != runAway)
        {
            if (transform.position.x < bordLeft)
            {
                MoveX(bordLeft);
            }

            if (base.transform.position.x > bordRight)
            {
                MoveX(bordRight);
            }
        }
    }

    /// <summary>
    /// Zeroes speeds in stop or endDisappear. endDisappear drops alpha by 4 per second and then
    /// destroys the object; the animation is stopped only once.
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

    /// <summary>
    /// Runs even without a player; once fleeing, the boss is destroyed when more than 340 units
    /// from the camera's x.
    /// </summary>
    private void OutScene()
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");

        if (state == runAway)
        {
            if (transform.position.x < camera.transform.position.x - 340 ||
            transform.position.x > camera.transform.position.x + 340)
            {
                Destroy(gameObject);
            }
        }
    }
}
