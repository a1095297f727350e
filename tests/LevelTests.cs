/*
 * Drives whole levels through the World and Engine helpers and checks what the player sees and
 * what gets stored. It covers the loadout at level start, the HUD reacting to firing, healing,
 * moving, switching weapons and losing health, pausing, the C2 layout, the end screens of a won
 * and a lost match, and aim sensitivity. Each test enters a level and then advances simulated time
 * with Engine.Run or Engine.Frame before asserting, so the order of clicks and waits is part of
 * every expectation.
 */
using System.Linq;
using Chronos;
using GameSparks.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Each of these is re-evaluated on every use, so it always reads the objects of the level
    /// loaded at that moment.
    /// </summary>
    static InterfaceManager Hud => StaticManager.instance.interfaceManager;
    /// <summary>
    /// Local time scale of the named Chronos clock, where 0 is stopped and 1 is normal speed.
    /// </summary>
    static float Clock(string key) => Timekeeper.instance.Clock(key).localTimeScale;
    static TextMeshProUGUI Tmp(string path) => World.Get<TextMeshProUGUI>(path);

    [Fact]
    public void LevelStartBuildsThePlayerWeaponsAndMission()
    {
        // The lambda changes the stored counts. The assertions expect 25 stored grenades to give
        // 20 in the level, while 3 painkillers carry over unchanged.
        World.EnterLevel("Supply", "Day2", () => { H.D.grenadeAmount = 25; H.D.painkillerAmount = 3; });
        GameManager game = StaticManager.instance.gameManager;
        Assert.Equal(24, game.WeaponsGO.Count(w => w != null));
        Assert.Equal("27_KNIFE", game.WeaponsGO[23].name);
        Assert.Equal(H.D.levels[0].health, vp_LocalPlayer.Health);
        Assert.Equal(20, H.grenadeAmountInGame);
        Assert.Equal(3, H.painkillerAmountInGame);

        vp_PlayerInventory inventory = vp_LocalPlayer.Inventory;
        // Both equipped weapons must have a full magazine, 2000 spare units, and rate, damage and
        // range taken from the tier at currentLevel - 1, so currentLevel counts from 1.
        foreach (int w in new[] { H.D.primaryWeapon, H.D.secondaryWeapon })
        {
            var magazine = (vp_UnitBankInstance)inventory.GetItemInstanceOfWeapon(game.Weapons[w]);
            Assert.Equal(H.D.weapons[w].bank.Capacity, magazine.Count);
            Assert.Equal(2000, inventory.GetUnitCount(H.D.weapons[w].unit));
            HWeaponLevel tier = H.D.weapons[w].levels[H.D.weapons[w].currentLevel - 1];
            Assert.Equal(tier.funcRate, game.FP_Shooters[w].ProjectileFiringRate);
            Assert.Equal(tier.funcDamage, H.D.weapons[w].bullet.Damage);
            Assert.Equal(tier.funcRange, H.D.weapons[w].bullet.Range);
        }
        Assert.Equal(H.D.weapons[H.D.primaryWeapon].inventoryName, vp_LocalPlayer.WeaponHandler.CurrentWeapon.name);

        Assert.Equal("Find Supply Crate", Tmp("SupplyHeader").text);
        Assert.True(World.Active("SpecialObjects(Clone)/SupplyCrate"));
        Assert.NotNull(GameObject.FindWithTag("PlayerHit"));
        Assert.Contains(GoogleAnalyticsV4.getInstance().Logged, e => e.Action == "Supply" && e.Label == "Day");
        Assert.Contains(UnityEngine.Analytics.Analytics.Sent, e => e.name == "GamePlay" && (string)e.data["GameMode"] == "Supply");
    }

    [Fact]
    public void HudAmmoPainkillerWeaponSwitchCrosshairHealthAndDamage()
    {
        World.EnterLevel("Defend");
        Assert.Equal(0f, World.Get<Image>("LowHealthSkull").color.a);
        TextMeshProUGUI magazine = Tmp("Ammo/Magazine"), reserve = Tmp("Ammo/Reserve");
        Engine.Press("FireRight");
        // Fire is held for 0.5 s times 11 plus 0.1 s, which is 5.6 s. That empties the magazine
        // and turns its text red.
        Engine.Run(0.5f * 11 + 0.1f);
        Assert.Equal("0", magazine.text);
        Assert.Equal(1f, magazine.color.r);
        Assert.Equal(0f, magazine.color.g);
        Assert.Equal("2000", reserve.text);
        // Half a second later the reserve has gone 2000 → 1988, the magazine reads 11 and its
        // green channel is back to 1.
        Engine.Run(0.5f);
        Assert.Equal("11", magazine.text);
        Assert.Equal("1988", reserve.text);
        Assert.Equal(1f, magazine.color.g);
        Engine.Release("FireRight");

        float health = vp_LocalPlayer.Health;
        // One painkiller adds 20 health, leaves 4, and slows the Root clock to 0.2 until about 2 s
        // have passed.
        Engine.Click("Painkiller");
        Assert.Equal(health + 20, vp_LocalPlayer.Health);
        Assert.Equal("4", Tmp("PainkillerAmount").text);
        Assert.Equal(0.2f, Clock("Root"));
        Engine.Run(2.1f);
        Assert.Equal(1f, Clock("Root"));

        // Spread, before any weapon change: 11 units per degree from 25, the weapon's maximum on the move.
        HWeaponLevel tier = H.D.weapons[H.D.primaryWeapon].levels[0];
        RectTransform line = (RectTransform)Engine.Find("Crosshair/Right").transform;
        // Moving pushes the right crosshair line out to the maximum spread, so a maximum of 2
        // gives 2 * 11 + 25 = 47. Stopping pulls it back to the minimum.
        Engine.Press("MoveRight");
        Engine.Run(0.3f);
        Assert.Equal(tier.funcSpreadMaximum * 11 + 25, line.anchoredPosition.x, 3);
        Assert.Equal(tier.funcSpreadMaximum, vp_LocalPlayer.WeaponHandler.CurrentShooter.ProjectileSpread);
        Engine.Release("MoveRight");
        Engine.Run(0.3f);
        Assert.Equal(tier.funcSpreadMinimum * 11 + 25, line.anchoredPosition.x, 3);

        // The first switch needs a frame to show the secondary icon and its 30-round magazine. A
        // click straight after it is ignored, and only after 1.1 s does a click bring the primary
        // back.
        Engine.Click("ChangeWeapon");
        Engine.Frame();
        Assert.Equal(H.D.secondaryWeapon, H.CurrentWeaponIndex);
        Assert.Equal(H.D.weapons[H.D.secondaryWeapon].spriteIcon, World.Get<Image>("WeaponIcon").sprite);
        Assert.Equal("30", magazine.text);
        Engine.Click("ChangeWeapon");
        Assert.Equal(H.D.secondaryWeapon, H.CurrentWeaponIndex);
        Engine.Run(1.1f);
        Engine.Click("ChangeWeapon");
        Assert.Equal(H.D.primaryWeapon, H.CurrentWeaponIndex);

        int low = 0, normal = 0;
        InterfaceManager.HealthStatusChanged onLow = () => low++, onNormal = () => normal++;
        InterfaceManager.HealthIsLow += onLow;
        InterfaceManager.HealthIsNormal += onNormal;
        try
        {
            // Dropping to 25 raises the low event once and fades the skull in to about 80/255 ≈
            // 0.31 alpha. Raising to 60 raises the normal event once and hides the skull again.
            vp_LocalPlayer.Health = 25;
            Engine.Run(0.98f);
            Assert.Equal(1, low);
            Assert.Equal(80 / 255f, World.Get<Image>("LowHealthSkull").color.a, 2);
            Engine.Run(0.6f);
            vp_LocalPlayer.Health = 60;
            Engine.Run(0.6f);
            Assert.Equal(1, normal);
            Assert.Equal(0f, World.Get<Image>("LowHealthSkull").color.a);
        }
        finally
        {
            // Static events outlive this test, so the handlers are removed even when an assertion
            // above throws. Otherwise later tests would keep bumping these counters.
            InterfaceManager.HealthIsLow -= onLow;
            InterfaceManager.HealthIsNormal -= onNormal;
        }

        // A hit of 1 shows the overlay near opaque on the next frame, about half after 1 s, and
        // fully faded by 2.1 s.
        vp_LocalPlayer.Damage(1);
        Image overlay = World.Get<Image>("DamageEffect");
        Engine.Frame();
        Assert.InRange(overlay.color.a, 0.95f, 1f);
        Engine.Run(1);
        Assert.InRange(overlay.color.a, 0.45f, 0.55f);
        Engine.Run(1.1f);
        Assert.True(overlay.color.a <= 0f);
    }

    [Fact]
    public void PauseResumeSettingsAndTheMainMenuModal()
    {
        World.EnterLevel("Defend");
        float health = vp_LocalPlayer.Health;
        // Waits until a zombie first lands a hit, so the pause begins with one in reach. The
        // 3600-frame cap keeps the loop finite if none ever strikes.
        for (int f = 0; f < 3600 && vp_LocalPlayer.Health == health; f++)
            Engine.Frame();
        Engine.Click("PauseButton");
        Engine.Run(0.5f);
        Assert.True(H.Paused);
        Assert.Equal(0f, Clock("RootParent"));
        Assert.True(World.Active("PauseMenu"));
        // Paused next to the zombie that strikes: no blow lands and it stands still; resumed, it strikes again.
        health = vp_LocalPlayer.Health;
        Transform near = Object.FindObjectsOfType<ZombieBehavior>().OrderBy(z => Vector3.Distance(z.transform.position, vp_LocalPlayer.Position)).First().transform;
        Vector3 at = near.position;
        Engine.Run(10);
        Assert.Equal(health, vp_LocalPlayer.Health);
        Assert.Equal(at, near.position);
        Engine.Click("Resume");
        Engine.Run(0.5f);
        Assert.False(H.Paused);
        Assert.Equal(1f, Clock("RootParent"));
        Engine.Run(1.5f);
        Assert.True(vp_LocalPlayer.Health < health);

        // Escape toggles the pause both ways, and losing application focus also pauses.
        Engine.PressKey(KeyCode.Escape);
        Engine.Run(0.5f);
        Assert.True(H.Paused);
        Engine.PressKey(KeyCode.Escape);
        Engine.Run(0.5f);
        Assert.False(H.Paused);
        Engine.ApplicationFocus(false);
        Engine.Run(0.5f);
        Assert.True(H.Paused);

        // Settings: the left hand and auto fire are saved, and the layout follows on resume.
        Engine.Click("PauseSettings");
        Assert.True(World.Active("ControlsSection"));
        Engine.Toggle("LeftHand");
        Engine.Toggle("AutoFire");
        // Both toggles are saved at once, before the menu closes: LeftHand stores RightSide 0 and
        // AutoFire stores 1.
        Assert.Equal(0, ES2.Load<int>("RightSide"));
        Assert.Equal(1, ES2.Load<int>("AutoFire"));
        Engine.Click("Close");
        Engine.Click("Resume");
        Engine.Run(0.5f);
        Assert.True(StaticManager.instance.autoFire);
        // After resume only the left move and aim pads are on, which is the touchAutoLeft control
        // type.
        Assert.True(Hud.moveLeft.isEnable && Hud.aimLeft.isEnable && !Hud.fireLeft.isEnable && !Hud.moveRight.isEnable);
        Assert.Equal(SettingsManager.ControlTypeEnum.touchAutoLeft, StaticManager.instance.settingsManager.ControlType);

        Engine.Click("PauseButton");
        Engine.Run(0.5f);
        Engine.Click("PauseMainMenu");
        Engine.Click("ModalYes");
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Assert.False(H.Paused);
    }

    [Fact]
    public void C2HasTheFixedLayout()
    {
        World.EnterLevel("Defend", "C2");
        // C2 forces fixed controls with manual fire: a fire pad on the right, an aim pad on the
        // left and no move pads.
        Assert.Equal(H.ControlType._fixed, H.EControlType);
        Assert.False(StaticManager.instance.autoFire);
        Assert.True(!Hud.moveRight.isEnable && !Hud.aimRight.isEnable && Hud.fireRight.isEnable && Hud.aimLeft.isEnable && !Hud.moveLeft.isEnable);
    }

    [Fact]
    public void AWonMatchEndScreenBoostVideoAndCredit()
    {
        World.EnterLevel("Assault");
        H.MoneyBoost = 1;
        H.statsGameplay.headshot = 2;
        H.statsGameplay.moneyFound = 3;
        H.statsGameplay.prizeFound = 1;
        // Kills are credited one at a time until an outcome is set, so kills is the exact count
        // that ended the match.
        while (H.ESuccess == H.SuccessTypes.unknown)
            H.ZombieKilled();
        int kills = H.statsGameplay.killed;
        Engine.Run(7);
        HDifficulty d = H.D.levels[0].difficulty[0];
        // Example: pickup 10, headshot 20, prize 50 and won 100 give 30 + 40 + 50 + 100 = 220,
        // which MoneyBoost 1 shows doubled as 440.
        int total = d.moneyPickup * 3 + d.moneyHeadshot * 2 + d.moneyPrize + d.moneyWon;
        Assert.Equal((d.moneyPickup * 3).ToString(), Tmp("PickupsMoney").text);
        Assert.Equal(d.moneyWon.ToString(), Tmp("LevelBonusMoney").text);
        Assert.Equal("booster 2x", Tmp("SingleBooster").text);
        Assert.Equal((total * 2).ToString(), Tmp("TotalMoney").text);
        // The score is 10 per kill, 15 per headshot plus the win bonus, also doubled by the
        // booster.
        Assert.Equal(((kills * 10 + 2 * 15 + d.moneyWon) * 2).ToString(), Tmp("ResultScore").text);
        Assert.Equal(d.xpWon.ToString(), Tmp("XPAmount").text);
        Assert.True(World.Active("Continue") && World.Active("DoubleMoney") && !World.Active("Retry"));

        // The video doubles the boosted total again, to total * 4.
        Engine.Click("DoubleMoney");
        Engine.Run(1);
        Assert.Equal(total * 4, H.statsGameplay.earnedMoney);
        Assert.Equal((total * 4).ToString(), Tmp("TotalMoney").text);
        // The ad list is emptied first so the check below sees only what Continue triggers, which
        // should be nothing.
        ChartboostSDK.Chartboost.Shown.Clear();
        Engine.Click("Continue");
        Assert.Empty(ChartboostSDK.Chartboost.Shown);
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Engine.Run(2.5f);
        // Back in the menu, the earnings are added to 25000, both locally and in the backend
        // record, which holds a long.
        Assert.Equal(25000 + total * 4, H.D.money);
        Assert.Equal((long)(25000 + total * 4), GSBackend.Record["pMoney"]);
    }

    [Fact]
    public void ALostMatchOffersRetryAndEnd()
    {
        World.EnterLevel("Power");
        // Two deliveries 50 s apart do not win the level, and 75 s more with no fuel ends in a
        // loss.
        for (int delivery = 0; delivery < 2; delivery++)
        {
            World.WalkTo("SpecialObjects(Clone)/GasContainer");
            World.WalkTo("SpecialObjects(Clone)/Generator");
            Engine.Run(50);
        }
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
        Engine.Run(75);
        Assert.Equal(H.SuccessTypes.lost, H.ESuccess);
        Engine.Run(6);
        Assert.Equal("Time is up to refill generator", Tmp("FailMessage").text);
        Assert.Equal("0", Tmp("LevelBonusMoney").text);
        Assert.True(World.Active("Retry") && World.Active("EndGameButton") && !World.Active("Continue"));
        // Retry goes through LoadingScene back to Level_2 with the outcome reset to unknown.
        Engine.Click("Retry");
        Engine.Frame();
        Assert.Equal("LoadingScene", World.Scene);
        Assert.True(World.RunUntilScene("Level_2"));
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
    }

    [Fact]
    public void AimSensitivityFromThePauseMenu()
    {
        World.EnterLevel("Defend");
        // The aim pad starts from the menu's saved sensitivity. Sliding to 6 in the pause menu
        // saves the value and applies it to both aim pads.
        Assert.Equal(MainMenuManager.SensitivityValue, Hud.aimRight.sensitivity);
        Engine.Click("PauseButton");
        Engine.Run(0.5f);
        Engine.Click("PauseSettings");
        Engine.Slide("AimSensitivity", 6);
        Assert.Equal(6f, ES2.Load<float>("Sensitivity"));
        Assert.Equal(6f, Hud.aimLeft.sensitivity);
        Assert.Equal(6f, Hud.aimRight.sensitivity);
    }
}
