/*
 * Drives a rod-carrying boss as a per-frame state machine. It waits until the player passes an
 * activation x, walks toward them, runs chains of one to three standing or squatting strikes, then
 * backs off toward its rear border. While a Player exists, each Update ticks the timers first and
 * then calls every state handler in turn, so a transition made by one handler can be acted on by a
 * later one in the same frame. Strike hitboxes are child objects that live only during the active
 * phase, incoming hits are recognised by player collider names, and death spawns a score, a corpse
 * and a sound.
 */
using UnityEngine;

public class BossRod : GameSystem {

    public exSprite sp;
    public exSpriteAnimation spAnim;

    public GameObject colAttack, colSquatAttack;
    public GameObject bossRodDie;
    public GameObject scoreGet;
    public GameObject hit;

    private float score2000 = 2000;

    private bool die=false;

    /// <summary>
    /// standBy has no initializer, so it is 0 unless set elsewhere, which keeps it distinct from
    /// the codes 1 to 4 below.
    /// </summary>
    [System.NonSerialized]
    public int standBy;

    /// <summary>
    /// These codes are compared with the inherited state. NonSerialized keeps inspector data from
    /// replacing them.
    /// </summary>
    [System.NonSerialized]
    public int forward = 1, backward = 2, attack = 3, squatAttack = 4;

    /// <summary>
    /// attackNumber counts the strikes left in the current chain. attackStep is the phase of the
    /// current strike: 0 wind-up, 1 active, 2 recovery.
    /// </summary>
    private int attackNumber, attackStep;

    private float attackDist = 60;
    /// <summary>
    /// Phase lengths in seconds, so one strike takes about 0.5 s.
    /// </summary>
    private float attackDelay1 = 0.25f, attackDelay2 = 0.15f, attackDelay3 = 0.1f;
    private float attackTimer, backTimer;

    private float backDelay = 1.2f;

    /// <summary>
    /// Player hits register only when the player is more than this far away along x.
    /// </summary>
    private float hitDist = 20;

    private bool canHit = true;
    private float hitDelay = 0.175f;
    private float hitTimer;

    /// <summary>
    /// A second hit within hitComboDelay seconds of the previous one pushes the boss by hitBack
    /// along its local x.
    /// </summary>
    private bool hitCombo = false;
    private float hitComboDelay = 0.3f;
    private float hitComboTimer;
    private float hitBack = -16;

    private float moveSpeed = 100,
                  colAttackx = 42;

    /// <summary>
    /// activePoint is the player x that wakes the boss. Start copies one of the numbered variants
    /// into it according to the floor.
    /// </summary>
    private float activePoint= 792,
                  activePoint1 = 792,
                  activePoint2 = 3192,
                  activePoint3 = 3950;

    /// <summary>
    /// These are the current walk limits, also chosen by floor. CorrPosition clamps x to them.
    /// </summary>
    private float bordRight = 1112, bordLeft = 54;

    private float bordRight1 = 1112, bordLeft1 = 54;
    private float bordRight2 = 3930, bordLeft2 = 2872;
    private float bordRight3 = 1112, bordLeft3 = 102;
    private float bordRight4 = 3882, bordLeft4 = 2872;
    private float bordRight5 = 3672, bordLeft5 = 3032;

    public GameObject sndRodAttack, sndHitLimb, sndManDie;

    void Start(){
        // pHitx becomes the knockback hitx, scaled by direction, when the boss is struck.
        pHitx = 4;
    
        // Each listed floor group gets a facing, an activation point and a border pair. Any other
        // floor keeps the field defaults and the inherited direction.
        if (Data.floor == 1 || Data.floor == 3 || Data.floor == 5){
            direction = right;
            activePoint = activePoint1;
            bordRight = bordRight1;
            bordLeft = bordLeft1;
        }
        else if (Data.floor == 2 || Data.floor == 4){
            direction = left;
            activePoint = activePoint2; 
            bordRight = bordRight2;
            bordLeft = bordLeft2;
        }
        else if (Data.floor == 8 || Data.floor == 10 || Data.floor == 12){
            direction = right;
            activePoint = activePoint1; 
            bordRight = bordRight3;
            bordLeft = bordLeft3;
        }
        else if (Data.floor == 9 || Data.floor == 11){
            direction = left;
            activePoint = activePoint2; 
            bordRight = bordRight4;
            bordLeft = bordLeft4;
        }
        else if (Data.floor == 15){
            direction = right;
            activePoint = activePoint3; 
            bordRight = bordRight5;
            bordLeft = bordLeft5;
        }
        FaceDirection();
    }

    // Update is called once per frame
    void Update (){

        // Several handlers read the player's position, so they are skipped when no player exists.
        // StopEndAnim still runs.
        if (GameObject.FindWithTag("Player")){

            // Timers tick before the handlers, so a phase whose timer ran out this frame advances
            // in the same frame.
            AttackHitTimer();

            StandBy();
            Forward();
            Attack();
            Backward();

            Move();

            CorrPosition();

            // This runs after Attack, so a hitbox spawned this frame survives while attackStep is
            // 1.
            DestroyAttCol();

            Die();
        }

        StopEndAnim();
    }

    void AttackHitTimer(){

        if (attackTimer > 0){
            attackTimer -= Time.deltaTime;
        }
        
        // canHit comes back once hitTimer runs out, which gives 0.175 s of immunity after each
        // hit.
        if (!canHit){
            if (hitTimer > 0){
                hitTimer -= 1 * Time.deltaTime;
            } else {
                canHit = true;
                hitTimer = 0;
            }
        }
        if (hitCombo){
            if (hitComboTimer > 0){
                hitComboTimer -= Time.deltaTime;
            } else {
                hitCombo = false;
                hitComboTimer = 0;
            }
        }
    }

    void StandBy(){

        if (state == standBy){
            GameObject PlayerObj = GameObject.FindWithTag("Player");

            // A right-facing boss waits for the player to come to x at or below activePoint, and a
            // left-facing one for x at or above it. For example, on floor 1 the boss starts once
            // player x is 792 or less.
            if (direction == right && PlayerObj.transform.position.x <= activePoint||
                direction == left && PlayerObj.transform.position.x >= activePoint){
                state = forward;
                spAnim.Play("BossRodWalk");

                // Every Enemy-tagged object is sent ToBackward. SendMessage by default needs a
                // receiver on the target, which the empty handler below supplies for this object.
                GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");

                foreach (GameObject Enemy in Enemys){
                    Enemy.SendMessage("ToBackward");
                }
            }
        }
    }

    void ToBackward(){
    }

    void Forward(){
        if (state == forward){

            GameObject PlayerObj = GameObject.FindWithTag("Player");

            // distx is the absolute horizontal gap, and y is ignored.
            float distx = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(PlayerObj.transform.position.x, 0));

            // The boss may advance only while short of the border it faces. hspeed is added to
            // each frame rather than set.
            if (direction == right && transform.position.x < bordRight || 
                direction == left && transform.position.x > bordLeft){
                if (distx <= attackDist){
                    toAttack1();
                } else {
                    hspeed += moveSpeed * Time.deltaTime * direction;
                }
            } 
            else {
                // At the facing border the walk is paused and speed zeroed, but a player within
                // attackDist is still attacked.
                spAnim.Pause();   
                hspeed = 0; 
                if (distx <= attackDist){
                    toAttack1();
                }
            }
        }
    }

    void toAttack1(){
        // Integer Random.Range excludes its upper bound, so attackNumber is 1, 2 or 3.
        attackNumber = Random.Range(0, 3) + 1;
        toAttack2();
    }

    /// <summary>
    /// Starts one strike: it resets to wind-up, picks standing or squatting with equal odds, shows
    /// the first frame and uses up one strike. Starting from attackNumber 3, strikes run with 2, 1
    /// and 0 left, so three land before the retreat check.
    /// </summary>
    void toAttack2(){
        attackStep = 0;
        attackTimer = attackDelay1;
        // The walk animation is stopped so the hand-set strike frames stay visible.
        spAnim.Stop();
        int attackType = Random.Range(0, 2);
        if (attackType == 0){
            state = attack;
            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodAttack1"), false);
        } else {
            state = squatAttack;
            sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodSquatAttack1"), false);
        }
        attackNumber--;
    }

    void Attack(){
        if (state == attack || state == squatAttack){
            // When wind-up ends, the hitbox is spawned 42 units ahead in the facing direction. It
            // is parented to the boss so it follows it and so DestroyAttCol can find it by this
            // exact name.
            if (attackStep == 0 && attackTimer <= 0){
                attackStep = 1;
                attackTimer = attackDelay2;
                Instantiate(sndRodAttack).name="SndRodAttack";
                if (state == attack){
                    GameObject ColAttack = 
                        Instantiate(colAttack, 
                                    new Vector3(transform.position.x + colAttackx * direction,
                                                transform.position.y, 
                                                transform.position.z),
                                    transform.rotation) as GameObject;
                    ColAttack.name="BossRodColAttack";
                    // The hitbox gets the boss's direction, which BossRodAttack uses to place its
                    // hit effect.
                    ColAttack.GetComponent<BossRodAttack>().direction = direction;
                    ColAttack.transform.parent = gameObject.transform;
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodAttack2"), false);
                } else if (state == squatAttack){
                    GameObject ColSquatAttack = 
                        Instantiate(colSquatAttack, 
                                    new Vector3(transform.position.x + colAttackx * direction,
                                                transform.position.y, 
                                                transform.position.z),
                                    transform.rotation) as GameObject;
                    ColSquatAttack.name="BossRodColSquatAttack";
                    ColSquatAttack.GetComponent<BossRodAttack>().direction = direction;
                    ColSquatAttack.transform.parent = gameObject.transform;
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodSquatAttack2"), false);
                }
            } 
            else if (attackStep == 1 && attackTimer <= 0){
                attackStep = 2;
                attackTimer = attackDelay3;
                if (state == attack){
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodAttack1"), false);
                } else if (state == squatAttack){
                    sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("BossRodSquatAttack1"), false);
                }
            }
            else if (attackStep == 2 && attackTimer <= 0){
                if (attackNumber >= 1){
                    toAttack2(); 
                } else {
                    // With no strikes left, the boss backs off if it has room behind it (for a
                    // right-facing boss, x above bordLeft). If it is already at the rear border,
                    // it walks again when the player is beyond attackDist and otherwise starts a
                    // new chain.
                    if (direction == right && transform.position.x > bordLeft||
                        direction == left && transform.position.x < bordRight){
                        state = backward;
                        backTimer = backDelay;
                        spAnim.Play("BossRodWalk");
                    }
                    else {
                        GameObject PlayerObj = GameObject.FindWithTag("Player");

                        float distx = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(PlayerObj.transform.position.x, 0));
                        if (distx > attackDist){
                            state = forward;
                            spAnim.Play("BossRodWalk");
                        }
                        else {
                            toAttack1();
                        }
                    }
                }
            }
        }
    }

    void Backward(){
        if (state == backward){
            // The retreat ends at the rear border or after backDelay (1.2 s), whichever comes
            // first.
            if (direction == right && transform.position.x <= bordLeft||
                direction == left && transform.position.x >= bordRight ||
                backTimer <= 0){
                state = forward;
                backTimer = 0;
            }
            else {
                backTimer -= Time.deltaTime;
                // Speed is pushed against direction without changing direction itself.
                hspeed += moveSpeed * Time.deltaTime * direction * -1;
            }
        }
    }

    void CorrPosition(){
        if (transform.position.x < bordLeft){
            MoveX(bordLeft);
        }
        if (transform.position.x > bordRight){
            MoveX(bordRight);
        }
    }

    void DestroyAttCol(){
        // Any hitbox outside the active phase is removed. This includes one cut short when Hit
        // restarts a chain and resets attackStep to 0.
        if (attackStep != 1 && transform.Find("BossRodColAttack")){
            Destroy(transform.Find("BossRodColAttack").gameObject);
        }
        if (attackStep != 1 && transform.Find("BossRodColSquatAttack")){
            Destroy(transform.Find("BossRodColSquatAttack").gameObject); 
        } 
    }
	
	/// <summary>
	/// Hits count only while canHit is true and the player is more than 20 units away along x.
	/// Standing kick, punch and jump kick miss a squatting boss, while squat kick and squat punch
	/// always land. Kicks deal 17.5, punches 25.5 and the jump kick 51, and hity differs per move
	/// before HitEff.
	/// </summary>
	void OnTriggerStay (Collider other){
        if (GameObject.FindWithTag("Player")){

            GameObject PlayerObj = GameObject.FindWithTag("Player");

            float distx = Vector2.Distance(new Vector2(transform.position.x, 0), new Vector2(PlayerObj.transform.position.x, 0));

            if (canHit && distx > hitDist) {
                if (state != squatAttack && other.gameObject.name == "UncleColKick"){
                    Data.enemyHP -= 17.5f;
                    Hit();
                    hitx = pHitx * direction;
                    hity = 40;
                    HitEff(hit);
                }
                if (state != squatAttack && other.gameObject.name == "UncleColPunch"){
                    Data.enemyHP -= 25.5f;
                    Hit();
                    hitx = pHitx * direction;
                    hity = 36;
                    HitEff(hit);
                }
                if (other.gameObject.name == "UncleColSquatKick"){
                    Data.enemyHP -= 17.5f;
                    Hit();
                    hitx = pHitx * direction;
                    hity = 8;
                    HitEff(hit);
                }
                if (other.gameObject.name == "UncleColSquatPunch"){
                    Data.enemyHP -= 25.5f;
                    Hit();
                    hitx = pHitx * direction;
                    hity = 28;
                    HitEff(hit);
                }
                if (state != squatAttack && other.gameObject.name == "UncleColJumpKick"){
                    Data.enemyHP -= 51;
                    Hit();
                    hitx = pHitx * direction;
                    hity = 52;
                    HitEff(hit);
                }
            }
        } 
    }

    /// <summary>
    /// Starts 0.175 s of immunity and plays the hit sound. The first hit only arms hitCombo, and
    /// another hit within 0.3 s moves the boss by -16 on its local x. Every hit restarts the combo
    /// window and calls toAttack1, so the boss answers with a new chain.
    /// </summary>
    void Hit(){
        canHit = false;
        hitTimer = hitDelay;

        Instantiate(sndHitLimb).name="SndHitLimb";

        if (!hitCombo){
            hitCombo = true;
        } else {
            transform.Translate(hitBack, 0, 0);
        }
        hitComboTimer = hitComboDelay;
        toAttack1();
    }

    void Die(){
        // Destroy takes effect at the end of the frame, so this block does not run again for the
        // same boss.
        if (Data.enemyHP <= 0){

            die=true;

            scorex = scorex * direction * -1;
            Score(scoreGet, score2000);

            // On floor 15, death also lowers the camera Floor's exBossNum, lets the enemy HP bar
            // recover and activates BossBoomerang.
            if (Data.floor == 15){
                GameObject.FindWithTag("MainCamera").GetComponent<Floor>().exBossNum--;
                GameObject.Find("UIEnemyHP").GetComponent<UIEnemyHP>().recover = true;

                GameObject.Find("BossBoomerang").SendMessage("ToActive");
            }

            // The corpse spawns 8 units higher at z -5 and takes the boss's direction.
            GameObject BossRodDie = Instantiate(bossRodDie, new Vector3(transform.position.x, transform.position.y + 8, -5), transform.rotation) as GameObject;
            BossRodDie.name = "BossRodDie";
            BossRodDie.GetComponent<ManDie>().direction = direction;

            Instantiate(sndManDie).name="SndManDie";

            Destroy (gameObject);
        }
    }

    void StopEndAnim(){
        // In stop and endDisappear, movement is zeroed every frame. endDisappear also forces the
        // colour to white and fades alpha by 4 per second, so an opaque sprite is gone in about
        // 0.25 s and then destroyed.
        if (state == stop || state == endDisappear){
            hspeed = 0;
            vspeed = 0;
            if (state == endDisappear){
                if (sp.color.a > 0){
                    sp.color = new Color (1, 1, 1, sp.color.a - 4 * Time.deltaTime);
                } else {
                    Destroy (gameObject);
                }
            }
            // end makes spAnim.Stop run only on the first such frame.
            if (!end){
                end = true;
                spAnim.Stop();
            }
        }
    }
}
