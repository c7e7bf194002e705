/*
 * Applies a boss squat kick to the player. It works like the punch but costs 4 HP, and one hit
 * lands each time hited is false.
 */
using UnityEngine;

public class BossMasterColSquatKick : GameSystem {

    public GameObject hit;
    public GameObject sndHitLimb;

    private float coly = -72;

    void OnTriggerStay (Collider other){
        if (!hited && other.gameObject.tag == "Player"){

            hited = true;

            Data.playerHP -= 4;

            other.gameObject.SendMessage("Hit");

            // The effect is placed at player x minus 10 × direction, at the low fixed height coly
            // (-72).
            GameObject PlayerObj = GameObject.FindWithTag("Player");

            (Instantiate(hit, new Vector3(PlayerObj.transform.position.x + 10 * direction * -1, coly, transform.position.z), transform.rotation) as GameObject).name="Hit";
            Instantiate(sndHitLimb).name="SndHitLimb";
        }
    }
}
