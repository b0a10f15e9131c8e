// Plays Unity's part: runs as the Android player, builds the scene in code, then runs frames and
// delivers the player's trigger and collision messages so that each job runs once.
using AssemblyCSharp.Assets.Scripts;
using UnityEngine;

// This is set before any script runs, so calls through the Android bridge reach the stub activity.
// On other platforms they are dropped.
Application.platform = RuntimePlatform.Android;

var bossWarning = new GameObject("BossWarning");
bossWarning.SetActive(false);
// The warning is assigned after AddComponent, which has already run the controller's Awake.
new GameObject("GameController").AddComponent<zGameController>().bossWarning = bossWarning;

var revivalPanel = new GameObject("RevivalPanel");
revivalPanel.SetActive(false);
var player = new GameObject("Player") { tag = "Player" };
var playerCollider = player.AddComponent<Collider2D>();
player.AddComponent<zPlayer>().revivalPanel = revivalPanel;

// The purchase manager sits on the object named callbackobj, the name a purchase answer is sent
// to.
new GameObject(Constants.callbackobj).AddComponent<IAPManager>();

var bossIn = new GameObject("BossIn");
bossIn.AddComponent<zBossIn>();

var trap = new GameObject("TrapRockFall");
trap.AddComponent<zTRF_TrapRockFall>();
var rock = new GameObject("Rock");
rock.transform.SetParent(trap.transform);
var rockBody = rock.AddComponent<Rigidbody2D>();
rock.AddComponent<zTRF_Rock>();

var bullet = new GameObject("HypnosicBullet");
var bulletCollider = bullet.AddComponent<CircleCollider2D>();
bullet.AddComponent<zHypnosicBullet>();
var particles = new GameObject("Particles").AddComponent<ParticleSystem>();
particles.transform.SetParent(bullet.transform);

// One half-second frame runs Start on every behaviour before any message is sent.
Time.Frame(0.5f);

bossIn.SendMessage("OnTriggerEnter2D", playerCollider);
Debug.Log("Boss warning open: " + bossWarning.activeSelf);

Debug.Log("Rock falling: " + rockBody.simulated);
// The trap releases the rock only for a Player-tagged collider.
trap.SendMessage("OnTriggerEnter2D", playerCollider);
Debug.Log("Player entered the trap, rock falling: " + rockBody.simulated);
// The collision carries the player's GameObject. The player is not in test mode, so it dies and
// the revival panel opens.
rock.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
Debug.Log("Rock hit the player, dead: " + zPlayer.instance.isDead + ", revival shown: " + revivalPanel.activeSelf);

// Each half-second frame moves the bullet and later switches off its collider and particles. The
// loop ends once the bullet has removed itself from the scene, which takes five frames in the
// tests.
while (GameObject.Find("HypnosicBullet") != null) {
    Debug.Log("Bullet at " + bullet.transform.position + ", collider on: " + bulletCollider.enabled + ", emitting: " + particles.emission.enabled);
    Time.Frame(0.5f);
}
Debug.Log("Bullet destroyed");

// The stub activity never answers startPay, so the stored lives stay unchanged.
IAPManager.instance.StartPay("coin0");
Debug.Log("Lives after the unpaid answer: " + PlayerPrefs.GetInt(Constants.k_life, Constants.init_life));
