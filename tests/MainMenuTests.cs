/*
 * Exercises the main menu through clicks, key presses, toggles and sliders. It covers window
 * navigation and the quit modal, difficulty, starting a map, settings, the after-match money and
 * XP count-up, offline mode, ads and the push id. Saving is checked by reading ES2 and the
 * GSBackend fake right after an action, or by changing the in-memory value and reopening the menu
 * to see the saved value win.
 */
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void WindowsBackEscapeAndTheQuitModal()
    {
        World.OpenMenu();
        Assert.True(World.Active("MissionTypes") && World.Active("Quit") && !World.Active("Back"));
        Engine.Click("Supply");
        Assert.True(World.Active("Maps") && !World.Active("MissionTypes") && World.Active("Back"));
        // Selecting a map slides SelectModal in to x = -225 within 0.3 s. Back slides it out to
        // 225 but keeps the maps open, so a second Back is needed to reach the mission types.
        Engine.Click("Day3");
        Engine.Run(0.3f);
        Assert.Equal(-225, ((RectTransform)Engine.Find("SelectModal").transform).anchoredPosition.x);
        Engine.Click("Back");
        Engine.Run(0.3f);
        Assert.Equal(225, ((RectTransform)Engine.Find("SelectModal").transform).anchoredPosition.x);
        Assert.True(World.Active("Maps"));
        Engine.Click("Back");
        Assert.True(World.Active("MissionTypes"));

        Engine.Click("Armory");
        Assert.True(World.Active("ArmoryWindow"));
        // Escape closes the armory straight back to the mission types, while the shop's gold page
        // and the shop itself each need a Back.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(!World.Active("ArmoryWindow") && World.Active("MissionTypes"));
        Engine.Click("Shop");
        Engine.Click("ShopGold");
        Assert.True(World.Active("ShopGoldPage") && !World.Active("ShopMain"));
        Engine.Click("Back");
        Assert.True(World.Active("ShopMain"));
        Engine.Click("Back");
        Engine.Click("Settings");
        Assert.True(World.Active("SettingsWindow/Controls") && !World.Active("SettingsWindow/Audio"));
        Engine.Click("AudioTab");
        Assert.True(World.Active("SettingsWindow/Audio"));
        Engine.Click("Back");
        Engine.Click("Profile");
        Assert.True(World.Active("ProfileWindow"));
        Engine.Click("Back");

        // Escape at the root opens the quit modal and hides Quit. No closes the modal, and only
        // Yes requests an exit.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(World.Active("QuitModal") && !World.Active("Quit"));
        Engine.Click("QuitModal/No");
        Assert.False(World.Active("QuitModal"));
        Engine.Click("Quit");
        Engine.Click("QuitModal/Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DifficultyIsShownSavedAndRestored()
    {
        World.OpenMenu();
        Engine.Click("Assault");
        Engine.Click("Day2");
        // On this map the reward is 250$ on easy and 750$ on hard, and hard is saved as 2.
        Assert.Equal("REWARD : 250$", World.Text("Reward"));
        Engine.Click("Hard");
        Assert.Equal(H.Difficulties.hard, H.EDifficulty);
        Assert.Equal(2, ES2.Load<int>("Difficulty"));
        Assert.Equal("REWARD : 750$", World.Text("Reward"));
        Assert.Equal("ui/green", World.Get<Image>("Hard").sprite.name);
        Assert.Equal("ui/grey", World.Get<Image>("Easy").sprite.name);

        // The in-memory difficulty is overwritten before reopening, so hard coming back proves it
        // is read from the save.
        H.EDifficulty = H.Difficulties.easy;
        World.ReopenMenu();
        Assert.Equal(H.Difficulties.hard, H.EDifficulty);
        Assert.Equal("ui/green", World.Get<Image>("Hard").sprite.name);
    }

    [Theory]
    [InlineData("Day2", "Level_2", H.ControlType.standard)]
    [InlineData("Night2", "Level2_Night", H.ControlType.standard)]
    [InlineData("Day3", "Level3", H.ControlType.standard)]
    [InlineData("C2", "C2", H.ControlType._fixed)]
    public void PlayOpensTheMapsLevelThroughTheLoadingScene(string map, string level, H.ControlType control)
    {
        World.OpenMenu();
        // ESuccess is set to won first so that the reset to unknown by Play is visible. Play must
        // also set the map's control type and an 800-pixel screen height before LoadingScene hands
        // over.
        H.ESuccess = H.SuccessTypes.won;
        Engine.Click("Defend");
        Engine.Click(map);
        Engine.Click("Play");
        Engine.Frame();
        Assert.Equal(control, H.EControlType);
        Assert.Equal(H.SuccessTypes.unknown, H.ESuccess);
        Assert.Equal(800, Screen.height);
        Assert.Equal("LoadingScene", World.Scene);
        Assert.True(World.RunUntilScene(level));
    }

    [Fact]
    public void SettingsAreSavedAndReadBack()
    {
        World.OpenMenu();
        Engine.Click("Settings");
        Engine.Toggle("ManualFire");
        Engine.Toggle("LeftHand");
        Engine.Slide("Sensitivity", 7);
        Engine.Click("AudioTab");
        Engine.Slide("Music", 2);
        Engine.Slide("Master", 3);
        Assert.Equal(0, ES2.Load<int>("AutoFire"));
        Assert.Equal(0, ES2.Load<int>("RightSide"));
        Assert.Equal(7, ES2.Load<float>("Sensitivity"));
        Assert.Equal(2, ES2.Load<float>("AudioMusic"));

        // MusicValue is set to 5 just before reopening, so reading 2 on the slider shows the saved
        // value replaces it.
        MainMenuManager.MusicValue = 5;
        World.ReopenMenu();
        Assert.True(World.Get<Toggle>("ManualFire").isOn && !World.Get<Toggle>("AutoFire").isOn);
        Assert.True(World.Get<Toggle>("LeftHand").isOn && !World.Get<Toggle>("RightHand").isOn);
        Assert.Equal(7, World.Get<Slider>("Sensitivity").value);
        Assert.Equal(7, MainMenuManager.SensitivityValue);
        Assert.Equal(2, World.Get<Slider>("Music").value);
        Assert.Equal(3, MainMenuManager.MasterValue);
    }

    [Fact]
    public void AfterAMatchMoneyCountsUpAndXPLevelsUp()
    {
        World.OpenMenu();
        // 7000 XP plus 700 earned is 7700, and ending at level 4 with 200 means 7500 went into the
        // level-up.
        H.D.level = 3;
        H.D.xp = 7000;
        H.ESuccess = H.SuccessTypes.won;
        H.statsGameplay = new StatsGameplay { earnedMoney = 300, earnedXP = 700, grenadeUsed = 2, painkillerUsed = 1 };
        H.D.primaryWeapon = 5;
        H.D.secondaryWeapon = 0;
        World.ReopenMenu();
        // The label counts up from 25000: partway after 1 s, and at 25300 after 2 s, when the
        // value is also stored in the backend and in ES2.
        Engine.Run(1.0f);
        int shown = int.Parse(World.Text("MoneyGroup/Money"));
        Assert.InRange(shown, 25001, 25299);
        Engine.Run(1.0f);
        Assert.Equal("25300", World.Text("MoneyGroup/Money"));
        Assert.Equal(25300, H.D.money);
        Assert.Equal(25300L, GSBackend.Record["pMoney"]);
        Assert.Equal(25300, ES2.Load<int>("pMoney"));

        Assert.Equal(4, H.D.level);
        Assert.Equal(200, H.D.xp);
        Assert.Equal("LEVEL 4", World.Text("TopBar/Level"));
        Assert.Equal("rankSprites/4", World.Get<Image>("TopBar/Rank").sprite.name);
        Assert.Equal(200L, GSBackend.Record["pXP"]);
        // The player level banner arrives first, and the zombie level banner arrives 1.2 s later.
        Assert.Equal(0, ((RectTransform)Engine.Find("PlayerLevelNotification").transform).anchoredPosition.y);
        Engine.Run(1.2f);
        Assert.Equal(0, ((RectTransform)Engine.Find("ZombieLevelNotification").transform).anchoredPosition.y);

        Assert.Equal(3L, GSBackend.Record["gAmount"]);
        Assert.Equal(4L, GSBackend.Record["pAmount"]);
        Assert.Equal(3, ES2.Load<int>("gAmount"));
        Assert.Equal(4, ES2.Load<int>("pAmount"));
        Assert.Equal(5L, GSBackend.Record["pPrimary"]);
        Assert.Equal(5, ES2.Load<int>("pPrimary"));
    }

    [Fact]
    public void OfflineHidesPurchasesAndReconnectRestarts()
    {
        World.Start(1);
        // With the backend unreachable, the start scene waits 10.1 s before Play leads to a menu
        // without purchases and with an Online button. Once the backend is reachable again, that
        // button restarts from Splash.
        GSBackend.Reachable = false;
        Engine.Run(10.1f);
        Engine.Click("PlayButton");
        Assert.True(World.RunUntilScene("MainMenu_test"));
        Engine.Frame();
        Assert.False(World.Active("TopBar/Shop"));
        Assert.False(World.Active("MoneyPlus"));
        Assert.False(World.Active("BuySection"));
        Assert.True(World.Active("Online"));
        GSBackend.Reachable = true;
        Engine.Click("Online");
        Assert.True(World.RunUntilScene("Splash"));
        Engine.Run(1.5f);
        Assert.True(GS.Available);
    }

    [Fact]
    public void FreeGoldVideoBannersAndTheAdBeforePlay()
    {
        World.OpenMenu();
        Engine.Run(1);
        Assert.True(World.Active("FreeGold"));
        Assert.True(AdvertisementManager.Instance.admobBannerSmart.IsVisible);
        // Free gold is credited a frame later: money 27000 and gold 54, and gold is also recorded
        // in the backend.
        Engine.Click("FreeGold");
        Engine.Frame();
        Assert.Equal(27000, H.D.money);
        Assert.Equal(54, H.D.gold);
        Assert.Equal(54L, GSBackend.Record["pGold"]);

        Engine.Click("Power");
        Engine.Click("Day2");
        // Play shows one interstitial and hides the smart banner. With NoAds set, no interstitial
        // is shown.
        Engine.Click("Play");
        Assert.Equal(new[] { "interstitial" }, ChartboostSDK.Chartboost.Shown);
        Assert.False(AdvertisementManager.Instance.admobBannerSmart.IsVisible);

        World.OpenMenu();
        Engine.Run(1);
        H.NoAds = true;
        Engine.Click("Power");
        Engine.Click("Day2");
        Engine.Click("Play");
        Assert.Empty(ChartboostSDK.Chartboost.Shown);
    }

    [Fact]
    public void ThePushIdReachesTheServer()
    {
        World.OpenMenu();
        Engine.Frame();
        Assert.Equal("push-" + SystemInfo.deviceUniqueIdentifier, GSBackend.Record["PushID"]);
    }
}
