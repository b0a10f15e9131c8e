/*
 * Kills the player on contact with a Player-tagged object, unless test mode is on or the player
 * has already won or died.
 */
using UnityEngine;

public class zTRF_Rock : MonoBehaviour {
    void OnCollisionEnter2D(Collision2D collision ) {
        if (collision.gameObject.CompareTag("Player")) {
            if (zPlayer.instance.isTestMode == false && zPlayer.instance.isWin == false && zPlayer.instance.isDead==false) {
                // Setting isDead first makes later collisions skip the revival prompt.
                zPlayer.instance.isDead = true;
                zPlayer.instance.Dead_ShowRevival();
            }
        }
    }
}
