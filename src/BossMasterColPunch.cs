/*
 * Applies a boss punch to the player. The first Player-tagged trigger contact while hited is false
 * sets hited, takes 6.5 HP, sends Hit, and spawns a hit effect and a sound.
 */
using UnityEngine;

public class BossMasterColPunch : GameSystem {

    public GameObject hit;
    public GameObject sndHitLimb;

    private float coly = -40;

    void OnTriggerStay (Collider other){
        if (!hited && other.gameObject.tag == "Player"){

            hited = true;

            Data.playerHP -= 6.5f;

            other.gameObject.SendMessage("Hit");
           
            // The effect goes at player x minus 10 × direction, at the fixed height coly (-40).
            GameObject PlayerObj = GameObject.FindWithTag("Player");

            (Instantiate(hit, new Vector3(PlayerObj.transform.position.x + 10 * direction * -1, coly, transform.position.z), transform.rotation) as GameObject).name="Hit";
            Instantiate(sndHitLimb).name="SndHitLimb";
        }
    }
}
