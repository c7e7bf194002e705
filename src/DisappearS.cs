/*
 * Plays a short vanish effect: it waits 0.1 s on the inherited timer, plays the DisappearS clip
 * once, and destroys itself when that clip stops playing.
 */
using UnityEngine;

public class DisappearS : GameSystem {
    public exSpriteAnimation spAnim;
    
    private bool   disappear;

    private void Start () //Just called one time when this GameObject is generated
    {
        delay = 0.1f;
        timer = delay;
    }
    
    private void Update () //Called frequently
    {
        Timer();
        
        if (!disappear)
        {
            if (timer <= 0)
            {
                disappear = true;
                spAnim.Play ("DisappearS");
            }
        }

        if (disappear)
        {
            if (!spAnim.IsPlaying ("DisappearS"))
                Destroy (gameObject);
        }
    }
}
