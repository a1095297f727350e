// LoadingScene: shows a tip and a spinning icon while SceneLoader opens the scene it was asked for.
using TMPro;
using UnityEngine;

public static partial class Game
{
    static void LoadingScene()
    {
        GameObject canvas = Obj("Canvas");
        TextMeshProUGUI tip = Add<TextMeshProUGUI>(Obj("Tip", canvas));
        Add<LoadingIconRotate>(Obj("LoadingIcon", canvas));
        Add<SceneLoader>(Obj("SceneLoader"), new { randomText = tip });
    }
}
