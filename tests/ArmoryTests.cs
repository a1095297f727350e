/*
 * xUnit tests that drive the armory menu with clicks on object names, then check the shown UI, the
 * local values under H.D and H, the ES2 save and the GSBackend record. Each test opens the menu
 * first, often through OpenArmory. A purchase changes local values on the click, but the save, the
 * record and the spinners settle only after Engine.Run moves time on, so those checks come after a
 * Run. A failing backend is imitated in two ways: removing a record key, which the test comments
 * call a refusal, or setting GSBackend.Reachable to false between the click and the Run. GiveGold
 * keeps local gold and the record's pGold equal.
 */
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArmoryTests
{
    /// <summary>
    /// Tests that must change weapon state before the armory opens skip this helper and make the
    /// two calls themselves, with the change between them.
    /// </summary>
    static void OpenArmory()
    {
        World.OpenMenu();
        Engine.Click("Armory");
    }

    /// <summary>
    /// The record holds longs, hence the cast; other record checks compare against long literals
    /// such as 2L.
    /// </summary>
    static void GiveGold(int gold)
    {
        H.D.gold = gold;
        GSBackend.Record["pGold"] = (long)gold;
    }

    [Fact]
    public void TabsListMarksDetailsAndSelection()
    {
        World.OpenMenu();
        // Set before the armory opens, so the Weapon3 entry shows its InProcess mark.
        H.D.weapons[3].isInProcess = true;
        Engine.Click("Armory");
        Engine.Click("Tab2");
        Assert.True(World.Active("List2") && !World.Active("List0"));
        Assert.Equal("ui/tabClicked", World.Get<Image>("Tab2").sprite.name);
        Assert.Equal("ui/tab", World.Get<Image>("Tab0").sprite.name);
        Assert.True(Engine.Find("Weapon1/Locked", true).activeSelf);
        Assert.False(Engine.Find("Weapon0/Locked", true).activeSelf);
        Assert.True(Engine.Find("Weapon3/InProcess", true).activeSelf);

        Engine.Click("Tab1");
        Engine.Click("Weapon5");
        // levels[1] is the tier the next purchase buys, so its prices and time fill the details,
        // while the fire-rate bar below reads levels[0].
        HWeaponLevel tier1 = H.D.weapons[5].levels[1];
        Assert.Equal("Level 1", World.Text("WeaponLevel"));
        Assert.Equal(tier1.purchaseMoney.ToString(), World.Text("MoneyPrice"));
        Assert.Equal(tier1.purchaseGold.ToString(), World.Text("GoldPrice"));
        Assert.Equal(tier1.purchaseTimeHours + "h" + tier1.purchaseTimeMinutes + "m", World.Text("UpgradeTime"));
        // The bars are scaled fractions: FireRate's x scale is visualRate over 100,
        // DamageUpgrade's is visualDamage over 5000, compared to four decimal places.
        Assert.Equal(H.D.weapons[5].levels[0].visualRate / 100, Engine.Find("FireRate").transform.localScale.x, 4);
        Assert.Equal(tier1.visualDamage / 5000, Engine.Find("DamageUpgrade").transform.localScale.x, 4);
        Assert.True(World.Get<Button>("PrimarySlot").interactable);
        Assert.False(World.Get<Button>("SecondarySlot").interactable);

        // A second click on the selected weapon deselects it and hides the details.
        Engine.Click("Weapon5");
        Assert.False(World.Active("VisualSection"));

        Engine.Click("Tab0");
        Engine.Click("Weapon1");
        Assert.True(World.Active("PurchaseRequirement"));
        Assert.False(World.Active("PurchaseGold"));
        Assert.Equal("Requires Level 3", World.Text("PurchaseRequirement/Requires"));
    }

    [Fact]
    public void GoldUpgradeIsSavedAndTooLittleGoldOpensTheShopModal()
    {
        OpenArmory();
        GiveGold(1000);
        int price = H.D.weapons[5].levels[1].purchaseGold;
        Engine.Click("Tab1");
        Engine.Click("Weapon5");
        Engine.Click("BuyGold");
        // The level has already risen here, before any Run; the save and the record are checked
        // only after Run lets the request finish.
        Assert.Equal(2, H.D.weapons[5].currentLevel);
        Engine.Run(0.05f);
        Assert.Equal(2, ES2.Load<int>("weapon5Level"));
        Assert.Equal(2L, GSBackend.Record["weapon5Level"]);
        Assert.Equal(1000 - price, H.D.gold);
        Assert.Equal("Level 2", World.Text("WeaponLevel"));

        // The server refuses the level: the level and the gold go back, the overlay goes.
        GSBackend.Record.Remove("weapon5Level");
        Engine.Click("BuyGold");
        Engine.Run(0.05f);
        // Level 2 and 1000 - price are the values from the first purchase, so the refused second
        // one leaves no trace.
        Assert.Equal(2, H.D.weapons[5].currentLevel);
        Assert.Equal(1000 - price, H.D.gold);
        Assert.False(World.Active("WeaponProcessing"));

        GiveGold(0);
        Engine.Click("BuyGold");
        Assert.True(World.Active("ToShopModal"));
        Assert.Equal("Purchase Gold", World.Text("ToShopModal/Title"));
        Assert.Equal(2, H.D.weapons[5].currentLevel);
        Engine.Click("ToShopModal/Close");
        Assert.False(World.Active("ToShopModal"));
    }

    [Fact]
    public void MoneyUpgradeRunsAServerProcess()
    {
        OpenArmory();
        HWeaponLevel tier1 = H.D.weapons[0].levels[1];
        // Upgrade time in milliseconds; for example, 1h10m gives (60 + 10) * 60 * 1000 =
        // 4,200,000.
        long total = (tier1.purchaseTimeHours * 60 + tier1.purchaseTimeMinutes) * 60 * 1000L;
        Engine.Click("Weapon0");
        // The backend drops out: nothing is spent or started, and the overlay goes.
        Engine.Click("BuyMoney");
        // Going unreachable after the click but before Run makes the request already under way
        // fail; 25000 is the money this test starts with.
        GSBackend.Reachable = false;
        Engine.Run(0.1f);
        Assert.False(World.Active("WeaponProcessing"));
        Assert.False(H.D.weapons[0].isInProcess);
        Assert.Equal(25000, H.D.money);
        GSBackend.Reachable = true;
        Assert.False(GS.Available);
        // The test waits 1.1 s after the backend is reachable again before it buys once more.
        Engine.Run(1.1f);
        Engine.Click("BuyMoney");
        Engine.Run(0.1f);
        Assert.True(H.D.weapons[0].isInProcess);
        Assert.Equal(1L, GSBackend.Record["w0IsInProcess"]);
        Assert.Equal(25000 - tier1.purchaseMoney, H.D.money);
        // Part of the countdown runs during Run(0.1f), so it sits less than a second below the
        // total; the literal 1h9m59s expects a 1h10m total, for example 4,199,900 ms left.
        Assert.InRange(H.weaponProcessCountdown[0], total - 1000, total);
        Assert.Equal("1h9m59s", World.Text("Countdown"));
        int id = ES2.Load<int>("weapon0notification");
        // The notification time is in seconds and may be up to two seconds under the total.
        Assert.InRange(AndroidNotificationManager.Instance.Scheduled[id].Time, (int)(total / 1000) - 2, (int)(total / 1000));
        Assert.True(World.Active("PurchaseFinish"));
        int hoursLeft = (int)(H.weaponProcessCountdown[0] / 3600000);
        // Finishing early costs 20 gold per whole hour left plus 15; with 1h9m59s left that is 1 *
        // 20 + 15 = 35.
        Assert.Equal((hoursLeft * 20 + 15).ToString(), World.Text("FinishPrice"));

        // A later visit, once the server's clock has passed the upgrade time.
        GSBackend.ClockStart += total;
        World.ReopenMenu();
        // A single frame after reopening is enough for the finished process to be applied and its
        // notification cancelled.
        Engine.Frame();
        Assert.Equal(2, H.D.weapons[0].currentLevel);
        Assert.False(H.D.weapons[0].isInProcess);
        Assert.Equal(2L, GSBackend.Record["weapon0Level"]);
        Assert.Contains(id, AndroidNotificationManager.Instance.Cancelled);
    }

    [Fact]
    public void FinishNowPaysGoldByTheHoursLeft()
    {
        OpenArmory();
        GiveGold(500);
                Engine.Click("Weapon0");
        Engine.Click("BuyMoney");
        Engine.Run(0.1f);
        // The same formula that FinishPrice shows, taken from the countdown after the Run.
        int payment = (int)(H.weaponProcessCountdown[0] / 3600000) * 20 + 15;
        // The server refuses the level: the gold goes back and the process goes on.
        GSBackend.Record.Remove("weapon0Level");
        Engine.Click("FinishNow");
        Engine.Run(0.05f);
        Assert.Equal(500, H.D.gold);
        Assert.True(H.D.weapons[0].isInProcess);
        Assert.False(World.Active("WeaponProcessing"));

        // With the record's level back at 1, finishing can raise it, and only then is the gold
        // charged.
        GSBackend.Record["weapon0Level"] = 1L;
        Engine.Click("FinishNow");
        Engine.Run(0.05f);
        Assert.Equal(500 - payment, H.D.gold);
        Assert.Equal(2, H.D.weapons[0].currentLevel);
        Assert.False(H.D.weapons[0].isInProcess);
        Assert.Equal(0L, GSBackend.Record["w0IsInProcess"]);
    }

    [Fact]
    public void GrenadesAndPainkillersCostMoney()
    {
        OpenArmory();
        Engine.Click("BuyGrenade");
        Engine.Click("BuyPainkiller");
        Engine.Run(0.05f);
        Assert.Equal(6, H.D.grenadeAmount);
        Assert.Equal("6", World.Text("GrenadeAmount"));
        Assert.Equal("6", World.Text("PainkillerAmount"));
        Assert.Equal(25000 - H.grenadePrice - H.painkillerPrice, H.D.money);
        Assert.Equal(6L, GSBackend.Record["gAmount"]);

        // The backend drops out: the counts stay and the spinners go.
        Engine.Click("BuyGrenade");
        Engine.Click("BuyPainkiller");
        // Unreachable after the clicks and before Run, as in the money upgrade test.
        GSBackend.Reachable = false;
        Engine.Run(0.05f);
        Assert.Equal(6, H.D.grenadeAmount);
        Assert.Equal(6, H.D.painkillerAmount);
        Assert.False(World.Active("GrenadeProcessing") || World.Active("PainkillerProcessing"));

        // 100 money is too little, so the click opens the shop modal titled for money and buys
        // nothing.
        H.D.money = 100;
        Engine.Click("BuyGrenade");
        Assert.True(World.Active("ToShopModal"));
        Assert.Equal("Purchase Money", World.Text("ToShopModal/Title"));
        Assert.Equal(6, H.D.grenadeAmount);
    }

    [Fact]
    public void EquipOrSwapTheLoadout()
    {
        World.OpenMenu();
        // Weapon 2 gets level 1 before the armory opens so that it can be equipped.
        H.D.weapons[2].currentLevel = 1;
        Engine.Click("Armory");
        Engine.Click("Weapon2");
        Engine.Click("SecondarySlot");
        Assert.Equal(2, H.D.secondaryWeapon);
        Assert.Equal(H.D.weapons[2].spriteImage, World.Get<Image>("SecondarySlot/Sprite").sprite);

        Engine.Click("Weapon2");
        // Moving the secondary weapon into the primary slot swaps the two: the old primary, weapon
        // 0 here, goes to the secondary slot together with its sprite.
        Engine.Click("PrimarySlot");
        Assert.Equal(2, H.D.primaryWeapon);
        Assert.Equal(0, H.D.secondaryWeapon);
        Assert.Equal(H.D.weapons[0].spriteImage, World.Get<Image>("SecondarySlot/Sprite").sprite);
    }
}
