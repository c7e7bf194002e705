using UnityEngine;

public class Hit : GameSystem {
    private void Start () //Just called one time when this GameObject is generated
    {
        delay = 0.1f;
        timer = delay;

        // Integer Range(-1, 2) returns -1, 0 or 1, so each axis shifts by -2, 0 or 2 units.
        transform.position = new Vector3(transform.position.x + Random.Range(-1, 2) * 2, transform.position.y + Random.Range(-1, 2) * 2, transform.position.z);
    }
    
    private void Update () //Called frequently
    {
        Timer();
        
        if (timer <= 0)
            Destroy(gameObject);

    }
}
