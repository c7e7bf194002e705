/*
 * Runs a dragon that appears, breathes fire once and vanishes, stepping through a numbered
 * sequence gated by animations and the inherited timer. Steps 0 to 1 wait for appear clips and
 * turn it to face the player. Steps 2 to 4 show it for 0.4 s, fire for 0.5 s, then show it for 0.4
 * s more. Steps 5 to 6 play the disappear clips and destroy it. A player hit during that visible
 * window awards 2000 points once and cuts the sequence short.
 */
using UnityEngine;

public class Dragon : GameSystem {
    public exSprite sp;
    public exSpriteAnimation spAnim;
    public GameObject dragonFire;
    public GameObject scoreGet;
    public GameObject sndAppDis;

    /// <summary>
    /// Never assigned, so it stays 0; Standard runs only while the inherited state equals 0.
    /// </summary>
    private int    standard;

    private float  score2000 = 2000.0f;

    private float  delay1 = 0.4f;
    private float  delay2 = 0.5f;

    private float  firex = 36;
    private float  firey = -26;

    private bool   appeared;
    private bool   damage;

    private void Start () //Just called one time when this GameObject is generated
    {
        scorex = 28;
        scorey = 76;

        Instantiate(sndAppDis).name = "SndAppDis";
    }

    private void Update () //Called frequently
    {
        Timer();

        Standard();

        Die();

        StopEndAnim();

        OutScreen();
    }

    private void Standard ()
    {
        if (state == standard)
        {
            if (step == 0 && !spAnim.IsPlaying("AppearL"))
            {
                step = 1;
                
                DirToPlayer();
                // Flips the x scale to match direction, so the sprite faces the player.
                transform.localScale = new Vector3 (direction, transform.localScale.y, transform.localScale.z);
                spAnim.Play("DragonAppear");
            }
            
            if (step == 1 && !spAnim.IsPlaying("DragonAppear"))
            {
                step = 2;
                // The appeared flag gates damage in OnTriggerStay, so hits land only in steps 2 to
                // 4.
                appeared = true;
                
                sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Dragon"), false);

                timer = delay1;
            }
            
            if (step == 2 && timer <= 0)
            {
                step = 3;
                // The fire child object is enabled only for step 3, which lasts 0.5 s.
                dragonFire.SetActive(true);
                timer = delay2;
            }
            
            if (step == 3 && timer <= 0)
            {
                step = 4;
                dragonFire.SetActive(false);
                timer = delay1;
            }
            
            if (step == 4 && timer <= 0)
            {
                step = 5;
                appeared = false;
                spAnim.Play("DragonDisappear");
                Instantiate(sndAppDis).name = "SndAppDis";
            }
            
            if (step == 5 && !spAnim.IsPlaying("DragonDisappear"))
            {
                step = 6;
                spAnim.Play("DisappearL");
            }
            
            if (step == 6 && !spAnim.IsPlaying("DisappearL"))
            {
                step = 7;
                Destroy(gameObject);
            }
        }
    }
    
    private void OnTriggerStay (Collider other)
    {
        if (!damage && appeared)
        {
            // Squatting kick and punch colliders are ignored, so only the other player attacks can
            // hurt the dragon.
            if (other.gameObject.tag == "PlayerAttack" && other.gameObject.name != "UncleColSquatKick" && other.gameObject.name != "UncleColSquatPunch")
            {
                // The damage flag stays set, so the 2000 points can be awarded only once.
                damage = true;

                ScoreDirection();
                Score (scoreGet, score2000);
            }
        }
    }

    private void Die ()
    {
        if (damage)
        {
            // Die runs after Standard in each frame. A hit during step 3 lets the fire burst end
            // first: Standard moves to step 4, and Die then cuts the sequence to step 5 in that
            // same frame.
            if (step == 2 || step == 4)
            {
                step = 5;
                appeared = false;
                spAnim.Play("DragonDisappear");
                Instantiate(sndAppDis).name = "SndAppDis";
            }
        }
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
                    // Fades out at 4 alpha per second, about 0.25 s from full opacity.
                    sp.color = new Color(1, 1, 1, sp.color.a - 4.0f * Time.deltaTime);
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

    private void ToBackward ()
    {
    }
}
