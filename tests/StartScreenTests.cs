/*
 * Drives the Authorization start screen through its connection outcomes: a new player online, a
 * returning player from a prepared server record, no internet, an unreachable backend, and sign-in
 * or data fetch failing partway. After each outcome it checks the label, the info text,
 * H.EConnectionType, the local saves and GSBackend.Record. The helpers must run in a fixed order:
 * World.Start first, because it resets GSBackend, then the record or reachability, then SignIn.
 * Local values load as ints, while the server record holds longs.
 */
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests
{
    static Button Play => World.Get<Button>("PlayButton");
    static string Label => World.Text("PlayButton/Label");
    static string Info => World.Text("InfoText");

    [Fact]
    public void ConnectingThenConnectedEnablesPlay()
    {
        World.Start(1);
        Engine.Frame();
        Assert.Equal("CONNECTING", Info);
        Assert.False(Play.interactable);
        // CONNECTED appears within 1.1 s; Play becomes tappable only after another 0.6 s, and the
        // info panel is hidden by then.
        Engine.Run(1.1f);
        Assert.Equal("CONNECTED", Info);
        Engine.Run(0.6f);
        Assert.True(Play.interactable);
        Assert.False(Engine.Find("InfoPanel", true).activeSelf);
    }

    [Fact]
    public void BackendDownForTenSecondsGoesOfflineAndPollsBack()
    {
        GSBackendDown();
        Engine.Run(10.1f);
        // After ten seconds without the backend, the button offers offline play and the new-player
        // defaults are written locally: 25000 money and 5 for the secondary.
        Assert.Equal("PLAY OFFLINE", Label);
        Assert.True(Play.interactable);
        Assert.Equal(25000, ES2.Load<int>("pMoney"));
        Assert.Equal(5, ES2.Load<int>("pSecondary"));
        Assert.True(ES2.Exists("Difficulty"));
        Assert.Equal(25000, H.D.money);

        // Restoring the backend is picked up within 1.1 s, so the screen keeps polling while it
        // shows offline play.
        GSBackend.Reachable = true;
        Engine.Run(1.1f);
        Assert.Equal("PLAY", Label);
        Assert.Equal("CONNECTED", Info);
    }

    static void GSBackendDown()
    {
        // World.Start resets GSBackend, so reachability is cleared only after it.
        World.Start(1);
        GSBackend.Reachable = false;
    }

    static void SignIn()
    {
        // Waits 1.6 s into the connect sequence, then requires the Play tap to land.
        Engine.Run(1.6f);
        Assert.True(Engine.Click("PlayButton"));
    }

    [Fact]
    public void NewPlayerGetsDefaultsLocallyAndOnTheServerThenTheMenu()
    {
        World.Start(1);
        SignIn();
        Assert.Equal(H.ConnectionTypes.online, H.EConnectionType);
        Assert.True(World.RunUntilScene("LoadingScene"));
        Assert.True(World.RunUntilScene("MainMenu_test"));
        // A new online player gets defaults in both the local saves and GSBackend.Record; weapon 5
        // starts at level 1 and weapon 6 at 0, and the server stores each number as a long.
        Assert.Equal(4.0f, ES2.Load<float>("Sensitivity"));
        Assert.Equal(5.0f, ES2.Load<float>("AudioMusic"));
        Assert.Equal(1, ES2.Load<int>("weapon5Level"));
        Assert.Equal(0, ES2.Load<int>("weapon6Level"));
        Assert.True(ES2.Exists("weapon21notification"));
        Assert.Equal(5, ES2.Load<int>("pSecondary"));
        Assert.Equal(25000, H.D.money);
        Assert.Equal(25000L, GSBackend.Record["pMoney"]);
        Assert.Equal(5L, GSBackend.Record["pSecondary"]);
        Assert.Equal(1L, GSBackend.Record["weapon0Level"]);
    }

    /// <summary>An account on the server with progress, levels and one weapon in process.</summary>
    static void ReturningPlayer()
    {
        // Must run after World.Start, which resets GSBackend and would discard this record.
        GSBackend.AccountExists = true;
        var record = new Dictionary<string, object>
        {
            ["pLevel"] = 7L, ["pXP"] = 1200L, ["pMoney"] = 4321L, ["pGold"] = 77L, ["gAmount"] = 3L, ["pAmount"] = 2L,
            ["pPrimary"] = 5L, ["pSecondary"] = 0L, ["pXPBoost"] = 1L, ["pMoneyBoost"] = 0L, ["NoAds"] = 1L
        };
        // Weapons 0 to 21 each get level i % 3, so weapon 5 gets 2; only weapon 3 is in process,
        // started at 123456.
        for (int i = 0; i < 22; i++)
        {
            record[$"weapon{i}Level"] = (long)(i % 3);
            record[$"w{i}IsInProcess"] = i == 3 ? 1L : 0L;
            record[$"w{i}StartTime"] = i == 3 ? 123456L : 0L;
        }
        GSBackend.Record = record;
    }

    [Fact]
    public void ReturningPlayerReadsProgressAndProcessesFromTheServer()
    {
        World.Start(1);
        ReturningPlayer();
        SignIn();
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Assert.Equal(7, H.D.level);
        Assert.Equal(4321, H.D.money);
        Assert.Equal(5, H.D.primaryWeapon);
        // 5 % 3 = 2, taken from the prepared record.
        Assert.Equal(2, H.D.weapons[5].currentLevel);
        Assert.True(H.D.weapons[3].isInProcess);
        Assert.False(H.D.weapons[4].isInProcess);
        Assert.Equal(123456L, H.D.weapons[3].processStartTime);
        Assert.Equal(1, H.XPBoost);
        Assert.True(H.NoAds);
    }

    /// <summary>PLAY OFFLINE can be tapped, label shown and spinner hidden, and opens the menu on the local saves.</summary>
    static void TapPlayOffline()
    {
        Assert.Equal("PLAY OFFLINE", Label);
        Assert.True(Play.interactable);
        Assert.True(World.Active("PlayButton/Label"));
        Assert.False(Play.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Engine.Click("PlayButton"));
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Engine.Frame();
        Assert.Equal(ES2.Load<int>("pMoney"), H.D.money);
    }

    [Fact]
    public void NoInternetPlaysOfflineAndBackendDownOnlyAds()
    {
        World.Start(1);
        Engine.Run(1.6f);
        // The 999 saved before the tap must survive, because offline play opens the menu on the
        // local save.
        ES2.Save(999, "pMoney");
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Click("PlayButton");
        Assert.Equal(H.ConnectionTypes.offline, H.EConnectionType);
        TapPlayOffline();
        Assert.Equal(999, H.D.money);

        // This time the internet is up but the backend is down, which gives onlyAds; the install
        // is fresh, so pMoney holds the 25000 default.
        World.Start(1);
        Engine.Run(1.6f);
        GSBackend.Reachable = false;
        Engine.Click("PlayButton");
        Assert.Equal(H.ConnectionTypes.onlyAds, H.EConnectionType);
        Assert.Equal(25000, ES2.Load<int>("pMoney"));
        GSBackend.Reachable = true;
        Engine.Run(1.1f);
        Assert.Equal("PLAY", Label);
        Assert.True(Play.interactable);
    }

    [Fact]
    public void FailedSignInOrFetchFallsBackToOffline()
    {
        World.Start(1);
        SignIn();
        // The backend is lost right after the tap, and the next frame must still have written
        // pLevel locally.
        GSBackend.Reachable = false;
        Engine.Frame();
        Assert.True(ES2.Exists("pLevel"));
        // The sign-in is tried again after five seconds, here with the backend gone.
        Engine.Run(5);
        Assert.Equal(H.ConnectionTypes.onlyAds, H.EConnectionType);
        TapPlayOffline();

        World.Start(1);
        GSBackend.AccountExists = true;
        SignIn();
        Engine.Frame();
        Assert.Equal("PROCESSING PLAYER INFO", Info);
        // Losing the backend while player info is processing keeps the screen on Authorization.
        GSBackend.Reachable = false;
        Engine.Run(0.1f);
        Assert.Equal("Authorization", World.Scene);
        TapPlayOffline();

        // The player's data comes, the weapon processes fail.
        World.Start(1);
        ReturningPlayer();
        // Cleared first, so the loop below can tell when the server's level 7 has arrived.
        H.D.level = 0;
        SignIn();
        // Waits up to 60 frames for the record's level, so that only the later fetch meets the
        // lost backend.
        for (int f = 0; f < 60 && H.D.level != 7; f++)
            Engine.Frame();
        GSBackend.Reachable = false;
        Engine.Run(0.1f);
        Assert.Equal("FAILED TO FETCH INFO", Info);
        Assert.Equal("Authorization", World.Scene);
        TapPlayOffline();
    }

    [Fact]
    public void PlayOfflineDisconnectsAndOpensTheMenuOnLocalSaves()
    {
        GSBackendDown();
        Engine.Run(10.1f);
        ES2.Save(999, "pMoney");
        // The backend is reachable again before the tap, yet PLAY OFFLINE must leave GS.Available
        // false, both at once and two seconds into the menu.
        GSBackend.Reachable = true;
        Engine.Click("PlayButton");
        Assert.False(GS.Available);
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Engine.Run(2);
        Assert.False(GS.Available);
    }

    [Fact]
    public void OneBackendManagerSurvivesSceneLoads()
    {
        World.Start(1);
        // The manager from the first load must be the only one left after build scene 1 opens
        // again.
        GameSparksManager first = Object.FindObjectOfType<GameSparksManager>();
        SceneLoader.OpenScene(1);
        Assert.True(World.RunUntilScene("Authorization"));
        Engine.Frame();
        Assert.Single(Object.FindObjectsOfType<GameSparksManager>());
        Assert.True(first == Object.FindObjectOfType<GameSparksManager>());
    }

    [Fact]
    public void HPlayerFillsAndPublishesTheBalance()
    {
        World.Start(1);
        // Game.PlayerAsset and H.D must be the same object; the asserts then sample its tables:
        // level health, difficulty zombie health, gold prices, purchase minutes and damage per
        // weapon level.
        Assert.Same(Game.PlayerAsset, H.D);
        Assert.Equal(68, H.D.levels[9].health);
        Assert.Equal(450, H.D.levels[0].difficulty[1].zombieHealth);
        Assert.Equal(60, H.D.weapons[0].levels[1].purchaseGold);
        Assert.Equal(new[] { 0, 10, 20 }, new[] { H.D.weapons[0].levels[0].purchaseTimeMinutes, H.D.weapons[0].levels[1].purchaseTimeMinutes, H.D.weapons[0].levels[2].purchaseTimeMinutes });
        Assert.Equal(new[] { 5, 10, 20 }, new[] { H.D.weapons[1].levels[0].purchaseTimeMinutes, H.D.weapons[1].levels[1].purchaseTimeMinutes, H.D.weapons[1].levels[2].purchaseTimeMinutes });
        Assert.Equal(40, H.D.weapons[21].levels[2].purchaseTimeMinutes);
        Assert.Equal(new[] { 900f, 1500f, 2100f }, H.D.weapons[2].levels.Select(l => l.visualDamage));
    }

    [Fact]
    public void MoneyAndGoldChangeOnlyWhenTheServerAgrees()
    {
        World.Start(1);
        SignIn();
        Assert.True(World.RunUntilScene("MainMenu_test"));
        // From 25000 money and 50 gold, crediting 500 and debiting 20 give 25500 and 30, which are
        // then held locally and on the server.
        H.CreditMoney(500);
        H.DebitGold(20);
        Engine.Frame();
        Assert.Equal(25500, H.D.money);
        Assert.Equal(25500, ES2.Load<int>("pMoney"));
        Assert.Equal(30, H.D.gold);
        Assert.Equal(30L, GSBackend.Record["pGold"]);

        // 31 is more than the 30 held, so the debit is refused and gold is unchanged.
        H.DebitGold(31);
        Engine.Frame();
        Assert.Equal(30, H.D.gold);

        // Without the backend even a credit is refused, and the local save keeps 30.
        GSBackend.Reachable = false;
        H.CreditGold(5);
        Engine.Frame();
        Assert.Equal(30, H.D.gold);
        Assert.Equal(30, ES2.Load<int>("pGold"));
    }
}
