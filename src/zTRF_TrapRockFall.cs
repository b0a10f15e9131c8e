/*
 * Keeps the first Rigidbody2D found on this object or its children out of physics until a
 * Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class zTRF_TrapRockFall : MonoBehaviour {
    private void Start()
    {
        GetComponentInChildren<Rigidbody2D>().simulated = false;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag=="Player") {
            GetComponentInChildren<Rigidbody2D>().simulated = true;
        }
    }
}
