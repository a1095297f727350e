// Build index 0: the first scene. It sets the device's quality and shows the progress of loading
// build index 1, the start screen.
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    static void Splash()
    {
        Add<DeviceSetting>(Obj("DeviceSetting"));
        GameObject canvas = Obj("Canvas");
        Text percentage = Add<Text>(Obj("LoadingPercentage", canvas));
        Add<LoadingManager>(Obj("LoadingManager"), new { loadingPercentage = percentage });
    }
}
