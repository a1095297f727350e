/*
 * Checks that scene changes pass through LoadingScene, whether SceneLoader.OpenScene is called by
 * name or by build index, and samples LoadingManager's percentage text frame by frame when
 * starting from build index 0.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void OpenSceneGoesThroughLoadingSceneWithATip()
    {
        World.Start(1);
        SceneLoader.OpenScene("Splash");
        Engine.Frame();
        Assert.Equal("LoadingScene", World.Scene);
        string tip = World.Get<TextMeshProUGUI>("Canvas/Tip").text;
        Assert.False(string.IsNullOrEmpty(tip));
        // The target scene has not loaded after 0.2 s but has by 0.35 s.
        Engine.Run(0.2f);
        Assert.Equal("LoadingScene", World.Scene);
        Engine.Run(0.15f);
        Assert.Equal("Splash", World.Scene);

        // By build index: the last OpenScene decides which target is used.
        SceneLoader.OpenScene(1);
        Engine.Run(0.4f);
        Assert.Equal("Authorization", World.Scene);
    }

    [Fact]
    public void LoadingManagerShowsTheProgressOfBuildIndexOne()
    {
        World.Start(0);
        var shown = new List<string>();
        Text percentage = World.Get<Text>("LoadingPercentage");
        // Each frame is expected to add 10% to the progress shown.
        for (int i = 0; i < 5; i++)
        {
            Engine.Frame();
            shown.Add(percentage.text);
        }
        Assert.Equal(new[] { "0%", "10%", "20%", "30%", "40%" }, shown);
        Engine.Run(0.2f);
        Assert.Equal("Authorization", World.Scene);
    }
}
