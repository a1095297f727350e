using UnityEngine;

/// <summary>
/// Holds what the scenes share: the screen resolutions that the main menu records on first entry
/// and switches between for the menu and the game.
/// </summary>
public class StaticManager : MonoBehaviour
{
    public static bool resInited;
    public static Vector2 MenuResolution;
    public static Vector2 GameResolution;
}
