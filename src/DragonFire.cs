/*
 * Deals the dragon's fire damage: the first contact with the object named Uncle takes 20 HP and
 * sends it a Hit message.
 */
using UnityEngine;

public class DragonFire : MonoBehaviour {
    /// <summary>
    /// Never reset, so it holds while the owner toggles this object on and off.
    /// </summary>
    private bool hited;
    
    private void OnTriggerStay (Collider other)
    {
        if (!hited)
        {
            if (other.gameObject.name == "Uncle")
            {
                hited = true;
                Data.playerHP -= 20;
                other.gameObject.SendMessage ("Hit");
            }
        }
    }
}
