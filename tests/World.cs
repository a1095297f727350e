// The tests' start: a fresh world, save folder, backend and seed, with the example's scene list.
using System;
using System.IO;
using GameSparks.Core;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    /// <summary>Opens a scene of the build in a fresh world, online, as a new install.</summary>
    public static void Start(int buildIndex, int seed = 1)
    {
        Engine.Reset();
        Engine.Log = null;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zombie-tests", Guid.NewGuid().ToString("N"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        GSBackend.Reset();
        UnityEngine.Advertisements.Advertisement.Reset();
        ChartboostSDK.Chartboost.Reset();
        AdvertisementManager.VideoActive = false;
        UnityEngine.Purchasing.Store.Pays = false;
        UnityEngine.Purchasing.Store.Asked.Clear();
        H.NoAds = false;
        H.XPBoost = H.MoneyBoost = 0;
        H.Paused = false;
        H.ESuccess = H.SuccessTypes.unknown;
        GoogleAnalyticsV4.getInstance().Logged.Clear();
        UnityEngine.Analytics.Analytics.Sent.Clear();
        H.EConnectionType = H.ConnectionTypes.offline;
        UnityEngine.Random.InitState(seed);
        Game.Install();
        Engine.LoadScene(buildIndex);
    }

    /// <summary>Steps frames until the scene opens; false if it has not within the time.</summary>
    public static bool RunUntilScene(string name, float seconds = 5)
    {
        for (int i = 0; i < seconds * 60 && Scene != name; i++)
            Engine.Frame();
        return Scene == name;
    }

    /// <summary>From the start screen into the main menu, signed in as a new player.</summary>
    public static void OpenMenu()
    {
        Start(1);
        Engine.Run(1.6f);
        Engine.Click("PlayButton");
        Assert.True(RunUntilScene("MainMenu_test"));
        Engine.Frame();
    }

    /// <summary>Opens the menu again, as coming back to it does.</summary>
    public static void ReopenMenu()
    {
        SceneLoader.OpenScene("MainMenu_test");
        Engine.Frame();
        Assert.True(RunUntilScene("MainMenu_test"));
        Engine.Frame();
    }

    /// <summary>From the menu into a level, as a player picks a mission and a map and plays.</summary>
    public static void EnterLevel(string mission, string map = "Day2", System.Action inMenu = null)
    {
        OpenMenu();
        inMenu?.Invoke();
        Engine.Click(mission);
        Engine.Click(map);
        Engine.Click("Play");
        Engine.Frame();
        Assert.True(RunUntilScene(map == "Day2" ? "Level_2" : map == "Day3" ? "Level3" : map == "Night2" ? "Level2_Night" : "C2"));
        Engine.Run(0.2f);
    }

    /// <summary>The player goes to the object, as walking would bring it there.</summary>
    public static void WalkTo(string nameOrPath)
    {
        vp_LocalPlayer.Position = Engine.Find(nameOrPath).transform.position;
        Engine.Run(0.1f);
    }

    public static bool Active(string nameOrPath) => Engine.Find(nameOrPath, true).activeInHierarchy;

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static T Get<T>(string nameOrPath) where T : Component => Engine.Find(nameOrPath, true).GetComponent<T>();

    public static string Text(string nameOrPath) => Get<TMPro.TMP_Text>(nameOrPath).text;
}
