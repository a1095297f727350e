// The tests' start: a fresh world, save folder and seed, with the example's scene list.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    /// <summary>Opens a scene of the build in a fresh world.</summary>
    public static void Start(int buildIndex, int seed = 1)
    {
        Engine.Reset();
        Engine.Log = null;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zombie-tests", Guid.NewGuid().ToString("N"));
        UnityEngine.Random.InitState(seed);
        Game.Install();
        Engine.LoadScene(buildIndex);
    }

    /// <summary>A fresh world whose open scene is the one the test builds, as a scene of the build.</summary>
    public static void StartWith(Action build)
    {
        Start(1);
        Engine.AddScene("Test", build);
        Engine.LoadScene(Engine.Scenes.Count - 1);
    }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static T Get<T>(string nameOrPath) where T : Component => Engine.Find(nameOrPath, true).GetComponent<T>();
}
