/*
 * Checks small components against the device and the clock: quality settings chosen from memory
 * and core count, the loading icon's spin rate, the level's FPS counter and camera mask, the
 * free-gold blink, and the flare's alpha range.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallComponentTests
{
    [Theory]
    [InlineData(512, 2, 2, 0)]
    [InlineData(1024, 4, 1, 8)]
    [InlineData(2048, 8, 0, 8)]
    public void DeviceSettingPicksTexturesAndAntiAliasingByMemoryAndCores(int memory, int cores, int textureLimit, int antiAliasing)
    {
        // Each row: 512 MB with 2 cores expects texture limit 2 and no anti-aliasing, 1024 with 4
        // expects limit 1 and 8x, and 2048 with 8 expects full textures and 8x.
        SystemInfo.systemMemorySize = memory;
        SystemInfo.processorCount = cores;
        World.Start(0);
        Engine.Frame();
        Assert.Equal(textureLimit, QualitySettings.masterTextureLimit);
        Assert.Equal(antiAliasing, QualitySettings.antiAliasing);
    }

    [Fact]
    public void LoadingIconSpins125DegreesASecond()
    {
        World.Start(2);
        Transform icon = Engine.Find("LoadingIcon").transform;
        Engine.Run(0.2f);
        // At 125 degrees a second, 0.2 s turns the icon 25 degrees backwards about z, which reads
        // back as 335.
        Assert.Equal(360 - 25, icon.localEulerAngles.z, 1);
    }

    [Fact]
    public void LevelFpsCounterAndCameraLayers()
    {
        World.EnterLevel("Defend");
        Time.timeScale = 0.5f;
        Engine.Run(4.5f);
        // Time runs at half speed, yet the counter is expected to read 59 or 60.
        Assert.InRange(int.Parse(World.Text("FPS")), 59, 60);
        // Every layer except layer 12 is drawn.
        Assert.Equal(~(1 << 12), World.Get<Camera>("FPSCamera").cullingMask);
    }

    [Fact]
    public void FreeGoldButtonBlinksEveryOneAndAHalfSeconds()
    {
        World.OpenMenu();
        Assert.True(World.Active("FreeGold"));
        GameObject first = Engine.Find("Blink1", true), second = Engine.Find("Blink2", true);
        Assert.True(first.activeSelf && !second.activeSelf);
        // 1.4 s is just short of the swap at 1.5 s; 0.15 s more passes it, and 1.55 s more reaches
        // 3.1 s, past the next swap at 3.0 s.
        Engine.Run(1.4f);
        Assert.True(first.activeSelf);
        Engine.Run(0.15f);
        Assert.True(!first.activeSelf && second.activeSelf);
        Engine.Run(1.55f);
        Assert.True(first.activeSelf && !second.activeSelf);
    }

    [Fact]
    public void FlareAlphaMovesBetweenItsLimits()
    {
        World.OpenMenu();
        Image image = World.Get<Image>("FreeGold/Flare");
        float low = 1, high = 0;
        // Two seconds pass before sampling starts, and the 240 sampled frames then record the
        // lowest and highest alpha.
        Engine.Run(2);
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame();
            low = Mathf.Min(low, image.color.a);
            high = Mathf.Max(high, image.color.a);
        }
        Assert.Equal(200 / 255f, high, 4);
        Assert.Equal(60 / 255f, low, 4);
    }
}
