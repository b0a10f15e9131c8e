/*
 * Moves the object each frame along direction at speed in its local space. After destroyTime it
 * stops hits and particle emission, then destroys itself timeWaitForPSEnd seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zHypnosicBullet : MonoBehaviour {
    public Vector3 direction = Vector3.up;
    public float destroyTime = 1;   //销毁时间
    public float timeWaitForPSEnd = 1;   //停止后，等到粒子结束的时间
    public float speed = 10;

    private void Start()
    {
        StartCoroutine(destroy());
    }
    void Update () {
        transform.Translate(direction * speed * Time.deltaTime);
    }
    IEnumerator destroy() {
        yield return new WaitForSeconds(destroyTime);
        // The collider goes off before the second wait, so already emitted particles can fade out
        // without the bullet hitting anything.
        GetComponent<CircleCollider2D>().enabled = false;
        var emission = GetComponentInChildren<ParticleSystem>().emission;
        emission.enabled = false;
        yield return new WaitForSeconds(timeWaitForPSEnd);
        Destroy(gameObject);
    }
}
