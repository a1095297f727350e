/*
 * Plays each mission type to its end and checks the objects around it: pickups, the prize crate,
 * the ammo station, grenades, the barricade and the navigation arrow. Helpers set reserves, point
 * the camera at a spot and hold fire for a number of shots, so assertions can count exact rounds.
 * Progress is read from HUD labels and H.ESuccess while Engine.Run advances time.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    static InterfaceManager Hud => StaticManager.instance.interfaceManager;
    static string Text(string path) => World.Get<TextMeshProUGUI>(path).text;

    /// <summary>The player's loose rounds for the primary and the secondary weapon.</summary>
    static void Reserves(int primary, int secondary)
    {
        // Writes the unit banks directly, so later counts start from known numbers whatever the
        // level gave.
        vp_LocalPlayer.Inventory.GetInternalUnitBank(H.PrimaryUnitType).Count = primary;
        vp_LocalPlayer.Inventory.GetInternalUnitBank(H.SecondaryUnitType).Count = secondary;
    }

    /// <summary>
    /// Yaw is atan2(x, z) of the offset, and pitch is minus the angle above the horizontal. An
    /// offset of (1, 0, 1) gives yaw 45 and pitch 0, and (0, 1, 1) gives pitch -45.
    /// </summary>
    static void Aim(Vector3 point)
    {
        Vector3 d = point - vp_LocalPlayer.Camera.transform.position;
        vp_LocalPlayer.Camera.SetRotation(new Vector2(-Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg));
    }

    /// <summary>
    /// Holds fire for 0.5 s per shot after the first plus 0.1 s, so 4 shots gives 1.6 s. It then
    /// waits 0.5 s for hits to land.
    /// </summary>
    static void ShootAt(Vector3 point, int shots)
    {
        Aim(point);
        Engine.Press("FireRight");
        Engine.Run(0.5f * (shots - 1) + 0.1f);
        Engine.Release("FireRight");
        Engine.Run(0.5f);
    }

    [Fact]
    public void AssaultIsWonAtItsKillGoal()
    {
        World.EnterLevel("Assault");
        int goal = int.Parse(Text("AssaultCount"));
        H.ZombieKilled();
        Assert.Equal((goal - 1).ToString(), Text("AssaultCount"));
        for (int i = 1; i < goal - 1; i++)
            H.ZombieKilled();
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
        // earnedXP is zeroed so the final check sees only what the win credits.
        H.statsGameplay.earnedXP = 0;
        // A grenade kills three at the goal: the win is credited once and the count stays at 0.
        for (int i = 0; i < 3; i++)
            H.ZombieKilled();
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
        Assert.Equal("0", Text("AssaultCount"));
        Engine.Run(10);
        Assert.Equal(H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].xpWon, H.statsGameplay.earnedXP);
    }

    [Fact]
    public void DefendIsWonWhenItsTimerRunsOut()
    {
        World.EnterLevel("Defend");
        Engine.Run(5);
        Assert.Matches(@"^0\d:[0-5]\d$", Text("DefendCount"));
        string[] clock = Text("DefendCount").Split(':');
        // The mm:ss label is turned into seconds, so 04:30 gives 270 and the run lasts 267.5 s,
        // which must leave 1 to 3 seconds on the clock.
        float left = int.Parse(clock[0]) * 60 + int.Parse(clock[1]);
        Engine.Run(left - 2.5f);
        Assert.Matches(@"^00:0[1-3]$", Text("DefendCount"));
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
        Engine.Run(3);
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
        Assert.Equal("00:00", Text("DefendCount"));
    }

    [Fact]
    public void SupplyIsWonAfterFourCratesDelivered()
    {
        World.EnterLevel("Supply");
        // Picking up a crate switches the header to delivery, and dropping it lowers the count.
        // The header returns to Find Supply Crate after every crate but the last.
        for (int crate = 4; crate > 0; crate--)
        {
            World.WalkTo("SpecialObjects(Clone)/SupplyCrate");
            Assert.Equal("Deliver Crate to Gathering Point", Text("SupplyHeader"));
            Assert.Equal(crate.ToString(), Text("SupplyCount"));
            World.WalkTo("SpecialObjects(Clone)/SupplyTarget");
            Assert.Equal((crate - 1).ToString(), Text("SupplyCount"));
            if (crate > 1)
                Assert.Equal("Find Supply Crate", Text("SupplyHeader"));
        }
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
    }

    [Fact]
    public void PowerIsWonAtFullPowerAfterThreeDeliveries()
    {
        World.EnterLevel("Power");
        World.WalkTo("SpecialObjects(Clone)/GasContainer");
        Assert.Equal("Fill Generator with Gasoline Container", Text("PowerHeader"));
        World.WalkTo("SpecialObjects(Clone)/Generator");
        Assert.Equal("Find Gasoline Container", Text("PowerHeader"));
        // One delivery brings power to 79–80%. After 60 s a second delivery lands between 80 and
        // 99, and the third reaches 100 and wins.
        Assert.InRange(Hud.powerPercentage, 79, 80);
        Engine.Run(60);
        World.WalkTo("SpecialObjects(Clone)/GasContainer");
        World.WalkTo("SpecialObjects(Clone)/Generator");
        Assert.InRange(Hud.powerPercentage, 80, 99);
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
        World.WalkTo("SpecialObjects(Clone)/GasContainer");
        World.WalkTo("SpecialObjects(Clone)/Generator");
        Assert.Equal(100, Hud.powerPercentage);
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);

        // Two deliveries in quick succession fill it; the refill countdown they started ends with the win.
        World.EnterLevel("Power");
        // Two back-to-back deliveries fill it, and 121 s later it is still won.
        for (int i = 0; i < 2; i++)
        {
            World.WalkTo("SpecialObjects(Clone)/GasContainer");
            World.WalkTo("SpecialObjects(Clone)/Generator");
        }
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
        Engine.Run(121);
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
    }

    [Fact]
    public void DestroyIsWonAfterFourTargets()
    {
        World.EnterLevel("Destroy");
        DestroyObject target = Object.FindObjectOfType<DestroyObject>();
        Vector3 last = Vector3.zero;
        // Each target must appear somewhere new at full health. The player is placed at the
        // arrow's target and fires four shots 1.7 units above the target's origin.
        for (int left = 3; left >= 0; left--)
        {
            Assert.NotEqual(last, target.transform.position);
            last = target.transform.position;
            Assert.Equal(target.maxHealth, target.Health);
            vp_LocalPlayer.Position = StaticManager.instance.navArrowBehavior.arrowTarget;
            ShootAt(target.transform.position + new Vector3(0, 1.7f, 0), 4);
            if (left > 0)
                Assert.Equal(left.ToString(), Text("DestroyCount"));
        }
        Assert.Equal(H.SuccessTypes.won, H.ESuccess);
    }

    [Fact]
    public void ArenaWavesGrowByTwo()
    {
        World.EnterLevel("Arena");
        Engine.Run(1);
        // Wave 1 holds 10 zombies, and each grenade kill scores 30 or 40, so ten kills give 300 to
        // 400. Wave 2 holds 12.
        Assert.Equal(10, H.zombieAmountInGame);
        Assert.Equal("1", Text("ArenaWave"));
        ZombieHealth[] zombies = Object.FindObjectsOfType<ZombieHealth>();
        zombies[0].GrenadeDeath(zombies[0].transform.position);
        Engine.Run(1.1f);
        Assert.Contains(Text("ArenaScore"), new[] { "30", "40" });
        foreach (ZombieHealth z in zombies.Skip(1))
            z.GrenadeDeath(z.transform.position);
        Assert.Equal(10, H.statsGameplay.killed);
        Engine.Run(1.1f);
        Assert.InRange(float.Parse(Text("ArenaScore")), 300, 400);
        Engine.Run(6);
        Assert.Equal("2", Text("ArenaWave"));
        Assert.Equal("Wave 1 Survived", Text("SurvivedText"));
        Engine.Run(4);
        Assert.Equal(12, H.zombieAmountInGame);
    }

    [Fact]
    public void StandingAtTheBarricadeRepairsIt()
    {
        World.EnterLevel("Defend");
        Obstacle barricade = Object.FindObjectOfType<Obstacle>();
        barricade.SetDemolish(true);
        Engine.Run(5.1f);
        barricade.SetDemolish(false);
        World.WalkTo("Barricade");
        Assert.True(World.Active("InteractUI/Repair"));
        Image hammer = World.Get<Image>("Repair/Hammer");
        Engine.Run(0.12f);
        Assert.Equal("ui/hammer1", hammer.sprite.name);
        Engine.Run(2.4f);
        // About 2.5 s in, the number after the first character is 45 to 55. After 2.5 s more the
        // text reads Done, and each plank got Remove then Repair.
        Assert.InRange(int.Parse(Text("RepairText").Substring(1)), 45, 55);
        Engine.Run(2.5f);
        Assert.Equal("Done", Text("RepairText"));
        for (int i = 1; i <= 4; i++)
            Assert.Equal(new[] { "Remove", "Repair" }, Engine.Find("Barricade/Plank" + i).GetComponent<Animator>().triggers);
        vp_LocalPlayer.Position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.False(World.Active("InteractUI/Repair"));
    }

    [Fact]
    public void MoneyAndAmmoPickups()
    {
        World.EnterLevel("Defend");
        int pickupMoney = H.D.levels[0].difficulty[0].moneyPickup;
        // The spawned pickup is counted in moneyFound and shown as +N$, and after 2.5 s N appears
        // in MoneyText.
        FastPoolManager.GetPool(9615).FastInstantiate(new Vector3(0, 1, 0.5f), Quaternion.identity);
        Engine.Run(0.1f);
        Assert.Equal(1, H.statsGameplay.moneyFound);
        Assert.Contains(Object.FindObjectsOfType<TextMeshProUGUI>(), t => t.text == "+" + pickupMoney + "$");
        Engine.Run(2.5f);
        Assert.Equal(pickupMoney.ToString(), Text("MoneyText"));

        vp_PlayerInventory inventory = vp_LocalPlayer.Inventory;
        Reserves(100, 100);
        FastPoolManager.GetPool(1605).FastInstantiate(new Vector3(0, 1, 0.5f), Quaternion.identity);
        Engine.Run(0.1f);
        // Both reserves start at 100, so the rounds added are the new sum minus 200. With both
        // reserves at 2000, the pickup shows AMMO FULL.
        int added = inventory.GetUnitCount(H.PrimaryUnitType) + inventory.GetUnitCount(H.SecondaryUnitType) - 200;
        Assert.True(added > 0);
        Assert.Contains(Object.FindObjectsOfType<TextMeshProUGUI>(), t => t.text == "+" + added + " AMMO");

        Reserves(2000, 2000);
        FastPoolManager.GetPool(1605).FastInstantiate(new Vector3(0, 1, 0.5f), Quaternion.identity);
        Engine.Run(0.1f);
        Assert.Contains(Object.FindObjectsOfType<TextMeshProUGUI>(), t => t.text == "AMMO FULL");
    }

    [Fact]
    public void ThePrizeCrateBreaksIntoItsPrizeOnce()
    {
        World.EnterLevel("Defend");
        PrizeHealth crate = Object.FindObjectOfType<PrizeHealth>();
        Image bar = World.Get<Image>("CrateUI/Frame/Bar");
        Assert.Equal(Color.green, bar.color);
        vp_LocalPlayer.Position = new Vector3(-3, 0, 3);
        ShootAt(crate.transform.position, 1);
        Assert.Equal(Color.red, bar.color);
        // The bar scale is health over twice the zombie health, so 150 of 200 gives 0.75. Three
        // more shots break the crate, crediting one prize and its money.
        Assert.Equal(crate.Health / (H.D.levels[0].difficulty[0].zombieHealth * 2), bar.rectTransform.localScale.x, 4);
        ShootAt(crate.transform.position, 3);
        Assert.Equal(1, H.statsGameplay.prizeFound);
        Engine.Run(3);
        Assert.Equal(H.D.levels[0].difficulty[0].moneyPrize.ToString(), Text("MoneyText"));
        Assert.False(crate.gameObject.activeSelf);
    }

    [Fact]
    public void TheAmmoStationFillsDrainsAndCloses()
    {
        World.EnterLevel("Defend");
        vp_PlayerInventory inventory = vp_LocalPlayer.Inventory;
        // Primary is 30 short and secondary 20 short. About 10 rounds arrive per second, so both
        // are full by 3.15 s and the meter is left near three quarters.
        Reserves(1970, 1980);
        World.WalkTo("AmmoStation/Trigger");
        Engine.Run(1.05f);
        Assert.InRange(inventory.GetUnitCount(H.PrimaryUnitType), 1979, 1981);
        Assert.StartsWith("Refilling 9", Text("FillAmmoText"));
        Engine.Run(2.1f);
        Assert.Equal(2000, inventory.GetUnitCount(H.PrimaryUnitType));
        Assert.Equal(2000, inventory.GetUnitCount(H.SecondaryUnitType));
        Assert.Equal("DONE", Text("FillAmmoText"));
        Image fill = World.Get<Image>("AmmoStation/StationUI/Meter/Fill");
        Assert.InRange(fill.fillAmount, 0.73f, 0.77f);

        // Emptied, it hides its UI and trigger and closes its lid.
        Reserves(1000, 1000);
        // Two reserves of 1000 empty the station within 9 s. It then drops the player's
        // interaction check, and 1.5 s later its lid sits at 78 degrees and its UI is hidden.
        Engine.Run(9);
        Assert.Equal(0, fill.fillAmount);
        Assert.False(World.Active("AmmoStation/Trigger"));
        Assert.False(GameObject.FindWithTag("PlayerHit").GetComponent<PlayerInteraction>().check);
        Engine.Run(1.5f);
        Assert.Equal(78, Engine.Find("AmmoStation/Lid").transform.localEulerAngles.x, 1);
        Assert.Equal(0, World.Get<CanvasGroup>("AmmoStation/StationUI").alpha);
    }

    [Fact]
    public void ArenaWavesGiveTheStationBack()
    {
        World.EnterLevel("Arena");
        Reserves(1000, 1000);
        World.WalkTo("AmmoStation/Trigger");
        // In the arena an empty station keeps its trigger, and ArenaNewLevel refills it.
        Engine.Run(11);
        Image fill = World.Get<Image>("AmmoStation/StationUI/Meter/Fill");
        Assert.Equal(0, fill.fillAmount);
        Assert.True(World.Active("AmmoStation/Trigger"));
        H.ArenaNewLevel();
        // Emptied, it stopped filling; coming back to it fills again from the 25 it got back.
        Reserves(1999, 1999);
        vp_LocalPlayer.Position = Vector3.zero;
        Engine.Run(0.1f);
        World.WalkTo("AmmoStation/Trigger");
        Assert.InRange(fill.fillAmount, 0.23f, 0.25f);
    }

    [Fact]
    public void GrenadesExplodeOnAZombieOrAfterFourSeconds()
    {
        World.EnterLevel("Defend");
        // Two zombies are placed about 4 and 8.5 units ahead and one at 16, all aimed at
        // SpawnPositions.
        var near = new[] { new Vector3(0, 0, 4), new Vector3(3, 0, 8) }.Select(p => FastPoolManager.GetPool(4692).FastInstantiate(p, Quaternion.identity)).ToArray();
        GameObject far = FastPoolManager.GetPool(4692).FastInstantiate(new Vector3(0, 0, 16), Quaternion.identity);
        foreach (GameObject z in near.Append(far))
            z.GetComponent<ZombieBehavior>().Target = Engine.Find("SpawnPositions").transform;
        // Facing +z, the grenade's explosion plays within 0.5 s and kills exactly the near pair,
        // and the effect is gone 2 s later.
        vp_LocalPlayer.Camera.SetRotation(new Vector2(0, 0));
        Engine.Click("Grenade");
        Assert.Equal("4", Text("GrenadeAmount"));
        Assert.Equal(1, H.statsGameplay.grenadeUsed);
        Engine.Run(0.5f);
        GameObject explosion = StaticManager.instance.particlePoolManager.explosionPool[0];
        Assert.True(explosion.activeSelf && explosion.GetComponent<ParticleSystem>().isPlaying);
        Assert.All(near, z => Assert.False(z.activeSelf));
        Assert.True(far.activeSelf);
        Assert.Equal(2, H.statsGameplay.killed);
        Engine.Run(2);
        Assert.False(explosion.activeSelf);

        // Thrown at nothing, it goes off where it lies, four seconds later.
        vp_LocalPlayer.Camera.SetRotation(new Vector2(0, 180));
        Engine.Click("Grenade");
        // The fuse is bracketed from both sides: no explosion at 3.9 s, an explosion by 4.1 s.
        Engine.Run(3.9f);
        Assert.False(explosion.activeSelf);
        Engine.Run(0.2f);
        Assert.True(explosion.activeSelf);

        // With no grenades the click does nothing, so grenadeUsed stays at 2.
        H.grenadeAmountInGame = 0;
        Engine.Click("Grenade");
        Assert.Equal(2, H.statsGameplay.grenadeUsed);
    }

    [Fact]
    public void TheNavArrowPointsAtTheObjective()
    {
        World.EnterLevel("Supply");
        Engine.Run(0.5f);
        vp_LocalPlayer.Camera.SetRotation(new Vector2(0, 0));
        Transform arrow = Engine.Find("NavArrow/Arrow").transform;
        // The expected roll is the flat angle from +z to the target, mirrored for targets to the
        // right, so (1, 0, 1) gives 45 and then 315.
        void PointsAt(Vector3 target)
        {
            Engine.Run(0.25f);
            Vector3 d = target - vp_LocalPlayer.Position;
            float angle = Vector3.Angle(Vector3.forward, new Vector3(d.x, 0, d.z));
            Assert.Equal(d.x > 0 ? 360 - angle : angle, arrow.localEulerAngles.z, 1);
        }
        PointsAt(Engine.Find("SpecialObjects(Clone)/SupplyCrate").transform.position);
        World.WalkTo("SpecialObjects(Clone)/SupplyCrate");
        vp_LocalPlayer.Position = Vector3.zero;
        PointsAt(Engine.Find("SpecialObjects(Clone)/SupplyTarget").transform.position);

        World.EnterLevel("Defend");
        Engine.Run(0.5f);
        Assert.False(World.Active("NavArrow"));
    }
}
