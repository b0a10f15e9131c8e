/*
 * Opens the game controller's boss warning every time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class zBossIn : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            zGameController.instance.f_OpenBossWarning();
        }
    }
}
