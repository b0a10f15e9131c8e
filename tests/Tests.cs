/*
 * Drives the scripts through the stub engine: it builds objects, runs frames and sends trigger,
 * collision and purchase messages. It then checks positions, flags, PlayerPrefs and the activity's
 * recorded calls. The scene, PlayerPrefs and recorded calls are static and outlive each test, so
 * counts and lives are compared with values read at the start.
 */
using System.Linq;
using AssemblyCSharp.Assets.Scripts;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

// One class: xunit runs its tests one at a time, and the scripts share static instances.
public class Tests
{
    /// <summary>
    /// Each call adds a new object to the static scene, with the given tag as both its name and its
    /// tag, and returns its collider to pass as a trigger argument.
    /// </summary>
    static Collider2D Tagged(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();

    /// <summary>
    /// The revival panel starts inactive, so a test can tell when a death shows it. zPlayer's Awake
    /// replaces the static instance on each call.
    /// </summary>
    static zPlayer NewPlayer()
    {
        var revivalPanel = new GameObject("RevivalPanel");
        revivalPanel.SetActive(false);
        var player = new GameObject("Player") { tag = "Player" }.AddComponent<zPlayer>();
        player.revivalPanel = revivalPanel;
        return player;
    }

    [Fact]
    public void HypnosicBulletMovesThenStopsThenIsDestroyed()
    {
        var bullet = new GameObject("HypnosicBullet");
        var collider = bullet.AddComponent<CircleCollider2D>();
        bullet.AddComponent<zHypnosicBullet>();
        var particles = new GameObject("Particles").AddComponent<ParticleSystem>();
        particles.transform.SetParent(bullet.transform);

        // After one half-second frame the bullet is expected at (0, 5, 0). Later frames check that
        // the collider and particles are off by the third frame and that the object is gone by the
        // fifth.
        Time.Frame(0.5f);
        Assert.Equal(new Vector3(0, 5, 0), bullet.transform.position);
        Time.Frame(0.5f);
        Assert.True(collider.enabled);
        Time.Frame(0.5f);
        Assert.False(collider.enabled);
        Assert.False(particles.emission.enabled);
        Assert.NotNull(GameObject.Find("HypnosicBullet"));
        Time.Frame(0.5f);
        Time.Frame(0.5f);
        Assert.Null(GameObject.Find("HypnosicBullet"));
    }

    [Fact]
    public void BuyingLivesReachesTheActivityAndOnlyAPaidAnswerAddsLives()
    {
        Application.platform = RuntimePlatform.Android;
        NewPlayer();
        var iap = new GameObject(Constants.callbackobj);
        iap.AddComponent<IAPManager>();
        // The frame runs Start on the player and the purchase manager before any payment is made.
        Time.Frame(0.5f);
        // Lives default to init_life when unset and may carry over from other tests, so changes
        // are measured from this reading.
        int Lives() => PlayerPrefs.GetInt(Constants.k_life, Constants.init_life);
        int lives = Lives();

        IAPManager.instance.StartPay("coin0");
        // The stub activity records each call; the last one is startPay, with the JSON payment
        // info as its first argument.
        var (method, arg) = AndroidJavaObject.calls.Last();
        var info = JsonConvert.DeserializeObject<MyPayInfo>(arg);
        // coin0 is expected to map to price "2" and 4 lives. Because the activity never answers,
        // the lives stay put.
        Assert.Equal(("startPay", "coin0", "2", 4), (method, info.id, info.price, info.amount));
        Assert.Equal((Constants.callbackobj, Constants.callbackfun), (info.callbackobj, info.callbackfun));
        Assert.Equal(lives, Lives());

        // Sending callbackfun by hand plays the paid answer: coin1 adds 10 lives, while an unknown
        // id changes nothing.
        GameObject.Find(Constants.callbackobj).SendMessage(Constants.callbackfun, "coin1");
        Assert.Equal(lives + 10, Lives());
        iap.SendMessage(Constants.callbackfun, "unknown");
        Assert.Equal(lives + 10, Lives());
    }

    [Fact]
    public void TheBridgeReachesTheActivityOnlyOnAndroid()
    {
        // On any platform but Android the bridge makes no activity call, so the number of recorded
        // calls stays the same.
        Application.platform = RuntimePlatform.LinuxPlayer;
        int calls = AndroidJavaObject.calls.Count;
        BillingAndroid.Instance.Share("shot.png");
        Assert.Equal(calls, AndroidJavaObject.calls.Count);

        Application.platform = RuntimePlatform.Android;
        BillingAndroid.Instance.Share("shot.png");
        Assert.Equal(("share", "shot.png"), AndroidJavaObject.calls.Last());
    }

    [Fact]
    public void FallingRockKillsThePlayerOnceAndEveryThirdDeathShowsAnInterstitial()
    {
        Application.platform = RuntimePlatform.Android;
        // The ad counter is reset, so this test's deaths count from zero.
        PlayerPrefs.SetInt(Constants.k_count_ads, 0);
        int interstitials = AndroidJavaObject.calls.Count(c => c.method == "showInstl");
        var player = NewPlayer();
        var trap = new GameObject("TrapRockFall");
        trap.AddComponent<zTRF_TrapRockFall>();
        var rock = new GameObject("Rock");
        rock.transform.SetParent(trap.transform);
        var body = rock.AddComponent<Rigidbody2D>();
        rock.AddComponent<zTRF_Rock>();
        var hit = new Collision2D { gameObject = player.gameObject };
        Time.Frame(0.5f);

        // A collider tagged Enemy leaves the rock unsimulated; only a Player-tagged one releases
        // it.
        trap.SendMessage("OnTriggerEnter2D", Tagged("Enemy"));
        Assert.False(body.simulated);
        trap.SendMessage("OnTriggerEnter2D", Tagged("Player"));
        Assert.True(body.simulated);

        // In test mode the hit kills nobody and leaves the ad counter alone.
        player.isTestMode = true;
        rock.SendMessage("OnCollisionEnter2D", hit);
        Assert.False(player.isDead);
        player.isTestMode = false;
        rock.SendMessage("OnCollisionEnter2D", hit);
        Assert.True(player.isDead);
        Assert.True(player.revivalPanel.activeSelf);
        // A hit on a player who is already dead is ignored, so the ad counter stays at 1 from the
        // single death.
        rock.SendMessage("OnCollisionEnter2D", hit);
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.k_count_ads));

        // Clearing isDead lets the rock kill again. These two deaths take the counter to 2 and
        // then to the threshold, which shows one interstitial and resets the counter.
        for (int i = 0; i < 2; i++) {
            player.isDead = false;
            rock.SendMessage("OnCollisionEnter2D", hit);
        }
        Assert.Equal(interstitials + 1, AndroidJavaObject.calls.Count(c => c.method == "showInstl"));
    }

    [Fact]
    public void PlayerEnteringBossInOpensTheWarning()
    {
        var bossWarning = new GameObject("BossWarning");
        bossWarning.SetActive(false);
        new GameObject("GameController").AddComponent<zGameController>().bossWarning = bossWarning;
        var bossIn = new GameObject("BossIn");
        bossIn.AddComponent<zBossIn>();

        // Only a Player-tagged collider entering BossIn opens the warning, through
        // zGameController.
        bossIn.SendMessage("OnTriggerEnter2D", Tagged("Enemy"));
        Assert.False(bossWarning.activeSelf);
        bossIn.SendMessage("OnTriggerEnter2D", Tagged("Player"));
        Assert.True(bossWarning.activeSelf);
    }
}
