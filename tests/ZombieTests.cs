/*
 * Plays zombie behaviour inside a level: batch spawning at spawn points, each approach ending in
 * the chase, obstacle demolition, attacks, hit reactions by body part and facing, deaths,
 * ragdolls, drops and the off-camera indicator. Spawn builds a tagged point and takes a zombie
 * from a FastPoolManager pool, so a body that has died and run deathEnd can come back as the same
 * object on a later Spawn, as two tests assert. ShootAt aims the player's camera and fires.
 * Results are read from Animator triggers, H counters and the active state of objects.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ZombieTests
{
    /// <summary>
    /// Inside this class, Game names this manager and hides the Game type that World uses.
    /// </summary>
    static GameManager Game => StaticManager.instance.gameManager;

    /// <summary>A zombie at a spawn point the test makes: the point's tag picks its approach.</summary>
    static ZombieBehavior Spawn(Vector3 at, float yaw, string tag = "Untagged", float reach = 0, int pool = 4692)
    {
        // The point's tag picks the approach; its first child, Reach, sits reach units ahead along
        // the point's facing.
        GameObject point = new GameObject("TestPoint") { tag = tag };
        point.transform.position = at;
        point.transform.rotation = Quaternion.Euler(0, yaw, 0);
        new GameObject("Reach").transform.SetParent(point.transform, false);
        point.transform.GetChild(0).localPosition = new Vector3(0, 0, reach);
        // The zombie starts on the point with the point's facing and keeps it as Target until its
        // approach ends.
        GameObject z = FastPoolManager.GetPool(pool).FastInstantiate(at, Quaternion.Euler(0, yaw, 0));
        z.GetComponent<ZombieBehavior>().Target = point.transform;
        return z.GetComponent<ZombieBehavior>();
    }

    /// <summary>Turns the player's view onto the point and fires one shot.</summary>
    static void ShootAt(Vector3 point)
    {
        Vector3 d = point - vp_LocalPlayer.Camera.transform.position;
        // Yaw from atan2(x, z) is 0 straight along +z, and pitch is negated, so a point below the
        // camera gives a positive pitch; for example, 4 ahead and 1 below gives yaw 0 and pitch
        // about 14 degrees.
        float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = -Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
        vp_LocalPlayer.Camera.SetRotation(new Vector2(pitch, yaw));
        // Pressed for a single frame; the 0.55 s afterwards lets the hit and its reaction play out
        // before the caller checks.
        Engine.Press("FireRight");
        Engine.Frame();
        Engine.Release("FireRight");
        Engine.Run(0.55f);
    }

    /// <summary>
    /// World position of a named child such as Head or Hips, used as an aim point.
    /// </summary>
    static Vector3 Part(ZombieBehavior z, string part) => z.transform.Find(part).position;

    /// <summary>
    /// Passed to EnterLevel so that Normal is tapped in the menu before the mission is picked.
    /// </summary>
    static void Normal() => Engine.Click("Normal");

    [Fact]
    public void BatchesSpawnAtPointsAndTheCountFollows()
    {
        World.EnterLevel("Defend");
        // The first batch retries its draws of held points, so it takes a while to be placed.
        Engine.Run(20);
        // The count taken once the first batch is placed must match the live ZombieBehavior
        // objects.
        int before = H.zombieAmountInGame;
        Assert.Equal(Object.FindObjectsOfType<ZombieBehavior>().Length, before);
        // Held points: a zombie already there makes every draw of them a miss.
        var held = new[] { "Obstacle", "Crawl2", "Door2" }.Select(n => Engine.Find("SpawnPositions/" + n).transform).ToArray();
        held[0].GetComponent<ConnectedObstacle>().Spawned = true;
        held[1].GetComponent<Crawl2>().SetSpawned(true);
        held[2].GetComponent<Door2>().SetSpawned(true);
        var earlier = new HashSet<ZombieBehavior>(Object.FindObjectsOfType<ZombieBehavior>());
        // Thirty more arrive in one batch; the loop allows up to 3600 frames, a minute at the 60
        // frames a second that World.RunUntilScene assumes.
        Game.StartCoroutine(Game.SpawnZombie(30));
        for (int f = 0; f < 3600 && H.zombieAmountInGame < before + 30; f++)
            Engine.Frame();
        // No zombie placed in this batch may target a held point.
        Assert.DoesNotContain(Object.FindObjectsOfType<ZombieBehavior>(), z => !earlier.Contains(z) && held.Contains(z.Target));
        Assert.Equal(before + 30, H.zombieAmountInGame);
        Assert.Equal(H.zombieAmountInGame, Object.FindObjectsOfType<ZombieBehavior>().Length);

        ZombieBehavior one = Object.FindObjectsOfType<ZombieBehavior>()[0];
        // deathEnd lowers the count at once and deactivates the body.
        one.GetComponent<ZombieHealth>().deathEnd();
        Assert.Equal(before + 29, H.zombieAmountInGame);
        Assert.False(one.gameObject.activeSelf);

        // Every point sends its zombie in by one of the approaches (or it already chases); the batch
        // killed, the next comes.
        string[] approaches = { "Obstacle", "Vault", "Crawl", "Door", "Crawl2", "Door2" };
        // A null Target counts as a zombie that is already chasing.
        void AllApproach() => Assert.All(Object.FindObjectsOfType<ZombieBehavior>(), z => Assert.True(z.Target == null || approaches.Contains(z.Target.tag)));
        AllApproach();
        foreach (ZombieHealth z in Object.FindObjectsOfType<ZombieHealth>())
            z.deathEnd();
        Assert.Equal(0, H.zombieAmountInGame);
        // A plain point takes one zombie a frame, so a batch is placed over some seconds.
        for (int f = 0; f < 1800 && H.zombieAmountInGame < 15; f++)
            Engine.Frame();
        // After every zombie is killed, the next batch is expected to reach 15 to 24 within 1800
        // frames.
        Assert.InRange(H.zombieAmountInGame, 15, 24);
        AllApproach();
    }

    [Fact]
    public void EachApproachEndsInTheChase()
    {
        World.EnterLevel("Defend");
        var zombies = new Dictionary<string, ZombieBehavior>();
        foreach (string kind in new[] { "Vault", "Crawl", "Door" })
            zombies[kind] = Spawn(new Vector3(0, 0, -12), 0, kind, 2);
        Crawl2 crawl2 = Engine.Find("SpawnPositions/Crawl2").GetComponent<Crawl2>();
        Transform crawl2Point = crawl2.transform;
        crawl2.SetSpawned(true);
        // Crawl2 is set up by hand: the point is marked spawned, the zombie stands at the point's
        // pose with index 4, and position 4 is marked taken, so the test can check that both are
        // released.
        GameObject c2 = FastPoolManager.GetPool(3754).FastInstantiate(crawl2Point.position, crawl2Point.rotation);
        c2.GetComponent<ZombieBehavior>().Target = crawl2Point;
        c2.GetComponent<ZombieInformation>().SpawnPositionIndex = 4;
        Game.SpawnPositions[4].available = false;

        // After 4 s, every zombie has left its approach and its Target is null.
        Engine.Run(4);
        foreach (var z in zombies.Values.Append(c2.GetComponent<ZombieBehavior>()))
            Assert.Null(z.Target);
        Assert.Contains("Vault", zombies["Vault"].GetComponent<Animator>().triggers);
        Assert.Contains("Crawl", zombies["Crawl"].GetComponent<Animator>().triggers);
        // The Door approach must not use the vault.
        Assert.DoesNotContain("Vault", zombies["Door"].GetComponent<Animator>().triggers);
        Assert.Contains("Crawl2", c2.GetComponent<Animator>().triggers);
        // Finishing Crawl2 frees the point and spawn position 4.
        Assert.False(crawl2.spawned);
        Assert.True(Game.SpawnPositions[4].available);
        // The chase runs on the NavMeshAgent again.
        Assert.True(zombies["Vault"].GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
    }

    [Fact]
    public void TheObstacleIsDemolishedThenVaulted()
    {
        World.EnterLevel("Defend");
        Transform point = Engine.Find("SpawnPositions/Obstacle").transform;
        ConnectedObstacle connected = point.GetComponent<ConnectedObstacle>();
        // The point is claimed and index 3 is set before the zombie is placed on it.
        connected.Spawned = true;
        GameObject z = FastPoolManager.GetPool(4692).FastInstantiate(point.position, Quaternion.identity);
        z.GetComponent<ZombieBehavior>().Target = point;
        z.GetComponent<ZombieInformation>().SpawnPositionIndex = 3;
        Animator animator = z.GetComponent<Animator>();
        Engine.Run(5);
        // Within 5 s the zombie starts demolishing, and the obstacle is not yet vaultable.
        Assert.Contains("Demolish", animator.triggers);
        Assert.False(connected.Obstacle.IsVaultable);
        Engine.Run(5.5f);
        Assert.True(connected.Obstacle.IsVaultable);
        // Exactly one Demolish comes before one Vault, in that order.
        Assert.Equal(new[] { "Demolish", "Vault" }, animator.triggers.Where(t => t == "Demolish" || t == "Vault"));
        // The pieces went down one band at a time, the last as it turned vaultable.
        for (int i = 1; i <= 4; i++)
            Assert.Equal(new[] { "Remove" }, Engine.Find("Barricade/Plank" + i).GetComponent<Animator>().triggers);
        Engine.Run(2.1f);
        // 2.1 s later the point is freed and the zombie is chasing.
        Assert.False(connected.Spawned);
        Assert.Null(z.GetComponent<ZombieBehavior>().Target);
    }

    [Theory]
    [InlineData("Defend", 5)]
    [InlineData("Arena", 4)]
    public void AttackDamagesByLevelOrArenaWaveAndTheChaseResumes(string mission, int damage)
    {
        World.EnterLevel(mission, "Day2", Normal);
        // Placed at z = 4 with yaw 180, the zombie faces toward -z; it has the Door tag and no
        // Reach offset.
        ZombieBehavior z = Spawn(new Vector3(0, 0, 4), 180, "Door", 0);
        Animator animator = z.GetComponent<Animator>();
        // Allows up to 300 frames for the first Attack trigger.
        for (int f = 0; f < 300 && !animator.triggers.Contains("Attack"); f++)
            Engine.Frame();
        float health = vp_LocalPlayer.Health;
        Assert.True(Vector3.Distance(z.transform.position, vp_LocalPlayer.Position) < 1.5f);
        // The hit lands within 0.65 s of the trigger, 5 damage in Defend and 4 in Arena's wave,
        // and the agent stays disabled meanwhile.
        Engine.Run(0.65f);
        Assert.Equal(health - damage, vp_LocalPlayer.Health);
        Assert.False(z.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);

        // Moving the player out of reach makes the zombie seek again, and within 2 s it attacks a
        // second time.
        vp_LocalPlayer.Position = new Vector3(0, 0, -3);
        Engine.Frame();
        Assert.Equal("Seek", animator.triggers.Last());
        Engine.Run(2);
        Assert.Equal(2, animator.triggers.Count(t => t == "Attack"));
    }

    [Fact]
    public void HitsByTagAndFacing()
    {
        World.EnterLevel("Defend", "Day2", Normal);
        ZombieBehavior left = Spawn(new Vector3(-1, 0, 4), 180);
        // An arm hit gives that side's reaction and counts once in hitLeft.
        ShootAt(Part(left, "LeftArm"));
        Assert.Equal("leftShot", left.GetComponent<Animator>().triggers.Last());
        Assert.Equal(1, H.statsGameplay.hitLeft);

        (float yaw, string trigger)[] chest = { (180, "chestShot"), (-100, "leftShot"), (100, "rightShot") };
        foreach (var (yaw, trigger) in chest)
        {
            // Straight ahead, so the player's own facing stays at 0 and the zombie's decides.
            ZombieBehavior z = Spawn(new Vector3(0, 0, 4), yaw);
            ShootAt(Part(z, "Hips"));
            Assert.Equal(trigger, z.GetComponent<Animator>().triggers.Last());
            z.GetComponent<ZombieHealth>().deathEnd();
        }
        // At yaw 40, a hip hit sets no trigger.
        ZombieBehavior side = Spawn(new Vector3(0, 0, 4), 40);
        ShootAt(Part(side, "Hips"));
        Assert.Empty(side.GetComponent<Animator>().triggers);

        ZombieHealth health = left.GetComponent<ZombieHealth>();
        Image bar = left.transform.Find("ZombieUI/Bar/Fill").GetComponent<Image>();
        Assert.Equal(new Color(1f, 0.7254902f, 0f), bar.color);
        // The bar's x scale follows Health / MaxHealth, and at 20 % health its colour turns red.
        Assert.Equal(health.Health / health.MaxHealth, bar.rectTransform.localScale.x, 4);
        health.Health = health.MaxHealth * 0.2f;
        Engine.Frame();
        Assert.Equal(Color.red, bar.color);
    }

    [Fact]
    public void DeathsHeadshotsXPAndSounds()
    {
        World.EnterLevel("Defend", "Day2", Normal);
        // Normal's difficulty entry gives the XP and headshot money checked below.
        HDifficulty d = H.D.levels[0].difficulty[1];
        ZombieBehavior head = Spawn(new Vector3(0, 0, 5), 180);
        AudioSource voice = head.GetComponent<AudioSource>();
        // 2.1 s of idling sets a moan clip.
        Engine.Run(2.1f);
        Assert.Contains(voice.clip, StaticManager.instance.soundManager.Zm_Moan);
        // With 100 health, a single shot kills.
        head.GetComponent<ZombieHealth>().Health = 100;
        ShootAt(Part(head, "Head"));
        Assert.Equal("headShot", head.GetComponent<Animator>().triggers.Last());
        Assert.Equal(1, H.statsGameplay.headshot);
        Assert.Equal(1, H.statsGameplay.killed);
        Assert.Equal(d.xpKill, H.statsGameplay.earnedXP);
        Assert.Contains(voice.clip, StaticManager.instance.soundManager.Zm_Death);
        Assert.Contains(Object.FindObjectsOfType<TextMeshProUGUI>(), t => t.text == "HEADSHOT +" + d.moneyHeadshot + "$");
        Engine.Run(2.5f);
        // 2.5 s after death the body is deactivated.
        Assert.False(head.gameObject.activeSelf);

        // Facing the player, the body falls back; half turned away, it falls as a ragdoll. Back
        // from the pool, the first body moans again.
        ZombieBehavior facing = Spawn(new Vector3(0, 0, 5), 180);
        // Spawn returns the same pooled object; its clip is cleared so the next moan must be set
        // afresh.
        Assert.Same(head, facing);
        voice.Stop();
        voice.clip = null;
        Engine.Run(2.1f);
        Assert.Contains(voice.clip, StaticManager.instance.soundManager.Zm_Moan);
        facing.GetComponent<ZombieHealth>().Health = 100;
        ShootAt(Part(facing, "Hips"));
        Assert.True(facing.GetComponent<Animator>().GetBool("deadBack"));
        // From the other pool at yaw 45, a hip kill replaces the body with a ragdoll posed where
        // it stood, so the ragdoll's head matches the body's head.
        ZombieBehavior turned = Spawn(new Vector3(2, 0, 5), 45, "Untagged", 0, 3754);
        turned.GetComponent<ZombieHealth>().Health = 100;
        ShootAt(Part(turned, "Hips"));
        Assert.False(turned.gameObject.activeSelf);
        RagdollScript ragdoll = Object.FindObjectsOfType<RagdollScript>().Single();
        Assert.Equal(Part(turned, "Head"), ragdoll.transform.Find("Head").position);
        // Three kills so far: the headshot, the facing body and the turned body.
        Assert.Equal(3, H.statsGameplay.killed);

        // A grenade kills once, however often the blast reaches the body, and throws its ragdoll;
        // the body's next ragdoll lies still.
        ZombieBehavior blown = Spawn(new Vector3(3, 0, 5), 0, "Untagged", 0, 3754);
        // Two blasts give only one kill, so killed is 4 and XP is 4 times xpKill.
        blown.GetComponent<ZombieHealth>().GrenadeDeath(Vector3.zero);
        blown.GetComponent<ZombieHealth>().GrenadeDeath(Vector3.zero);
        Assert.Equal(4, H.statsGameplay.killed);
        Assert.Equal(4 * d.xpKill, H.statsGameplay.earnedXP);
        ZombieBehavior again = Spawn(new Vector3(2, 0, 5), 45, "Untagged", 0, 3754);
        Assert.Same(blown, again);
        again.GetComponent<ZombieHealth>().Health = 100;
        ShootAt(Part(again, "Hips"));
        // Three ragdolls exist (turned, blown and again), and only one of them has any
        // non-kinematic body.
        Assert.Equal(3, Object.FindObjectsOfType<RagdollScript>().Length);
        Assert.Single(Object.FindObjectsOfType<RagdollScript>(), r => r.GetComponentsInChildren<Rigidbody>().Any(b => !b.isKinematic));
    }

    [Fact]
    public void DropsAtTheWrittenOdds()
    {
        World.EnterLevel("Defend", "Day2", () => Random.InitState(7));
        // Moves the player 50 units back from the kill spot at z = 10.
        vp_LocalPlayer.Position = new Vector3(0, 0, -40);
        for (int i = 0; i < 200; i++)
        {
            // Facing the player, a chest kill falls back, and the body goes back to its pool.
            ZombieBehavior z = Spawn(new Vector3(0, 0, 10), 180);
            // 10000 chest damage kills outright, and deathEnd returns the body to its pool for the
            // next Spawn.
            z.SendMessage("DamageZombie", new BulletDamageInfo { damageAmount = 10000, tag = "chest" });
            z.GetComponent<ZombieHealth>().deathEnd();
            Engine.Frame();
        }
        int moneyDrops = Object.FindObjectsOfType<Pickup>().Count(p => p.name.StartsWith("MoneyDrop"));
        int ammoDrops = Object.FindObjectsOfType<Pickup>().Count(p => p.name.StartsWith("AmmoDrop"));
        // 200 kills at 30 % expect 60 money drops, accepted from 40 to 80; at 21 %, ammo expects
        // 42, accepted from 25 to 59.
        Assert.InRange(moneyDrops, 200 * 0.3 - 20, 200 * 0.3 + 20);
        Assert.InRange(ammoDrops, 200 * 0.21 - 17, 200 * 0.21 + 17);
    }

    [Fact]
    public void TheIndicatorShowsOnlyWhileTheZombieIsOffCamera()
    {
        World.EnterLevel("Defend");
        // With the camera looking along +z, one zombie stands behind at z = -6 and one ahead at z
        // = 6.
        vp_LocalPlayer.Camera.SetRotation(new Vector2(0, 0));
        ZombieBehavior behind = Spawn(new Vector3(0, 0, -6), 0);
        ZombieBehavior ahead = Spawn(new Vector3(0, 0, 6), 180);
        Engine.Run(0.2f);
        IndicatorBehavior Of(ZombieBehavior z) => Object.FindObjectsOfType<IndicatorBehavior>().Single(i => i.SourceZombie == z.transform);
        // The indicator for the zombie behind is visible and rotated 180 degrees; the one for the
        // zombie ahead stays hidden.
        Assert.True(Of(behind)._canvasGroup.alpha > 0);
        Assert.Equal(180, Of(behind).transform.localEulerAngles.z, 1);
        Assert.Equal(0, Of(ahead)._canvasGroup.alpha);
    }
}
