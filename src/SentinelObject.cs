using UnityEngine;

/// <summary>
/// The prop a sentinel mission defends: zombies that pass the entrance warn the player, and one
/// that reaches it breaches it, which loses the match.
/// </summary>
public class SentinelObject : MonoBehaviour
{
    public void EntrancePassed()
    {
        StaticManager.instance.interfaceManager.SentinelEntranceWarning();
    }

    public void TargetBreached()
    {
        StaticManager.instance.interfaceManager.StartEndGameSequence(false, "The target was breached");
    }
}
