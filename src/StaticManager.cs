using UnityEngine;

/// <summary>
/// The level's shared references, set in the scene and by GameManager as it builds the level, and
/// what the scenes share: the screen resolutions that the main menu records on first entry and
/// switches between for the menu and the game.
/// </summary>
public class StaticManager : MonoBehaviour
{
    public static StaticManager instance;

    public static bool isFilling;
    public static bool resInited;
    public static Vector2 MenuResolution;
    public static Vector2 GameResolution;

    public InterfaceManager interfaceManager;
    public GameManager gameManager;
    public SoundManager soundManager;
    public CustomParticlePoolManager particlePoolManager;
    public InputManager inputManager;
    public SettingsManager settingsManager;

    [HideInInspector]
    public Transform panelIndicator;
    [HideInInspector]
    public NavArrowBehavior navArrowBehavior;
    [HideInInspector]
    public PlayerNavMeshAgent playerNavMesh;

    // Off-screen indicators: alpha by closeness, shown within indicatorDistance, coloured by closeness.
    public AnimationCurve indicatorAlphaRef;
    public float indicatorDistance = 20f;
    public Gradient indicatorColor;

    [HideInInspector]
    public bool autoFire;

    private void Awake()
    {
        instance = this;
        isFilling = false;
    }

    /// <summary>
    /// Turns Vector3.Angle's 0..180 into 0..360 by the side the target is on: the cross product's
    /// sign, as the caller negates it, is positive on the left (counterclockwise) and negative on
    /// the right, which goes the long way round.
    /// </summary>
    public static float AngleCircumference(float crossDot, float angle)
    {
        if (crossDot >= 0f)
        {
            return angle;
        }
        return 360f - angle;
    }
}
