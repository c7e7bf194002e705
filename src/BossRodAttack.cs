/*
 * Deals the rod boss's strike damage. The first Player-tagged contact while hited is false sets
 * hited, takes 20 HP, sends Hit, and spawns a hit effect and a sound.
 */
using UnityEngine;

public class BossRodAttack : GameSystem {

    public BoxCollider Col;
    public GameObject hit;
    public GameObject sndHitLimb;

    void OnTriggerStay (Collider other){
        if (!hited && other.gameObject.tag == "Player"){

            hited = true;

            Data.playerHP -= 20;

            other.gameObject.SendMessage("Hit");

            // The effect's height is this object's y plus the collider's center y, so it follows
            // the hitbox instead of a fixed value.
            GameObject PlayerObj = GameObject.FindWithTag("Player");

            (Instantiate(hit, new Vector3(PlayerObj.transform.position.x + 10 * direction * -1, transform.position.y + Col.center.y, transform.position.z), transform.rotation) as GameObject).name="Hit";
            Instantiate(sndHitLimb).name="SndHitLimb";
        }
    }
}
