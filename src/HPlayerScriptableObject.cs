using UnityEngine;

/// <summary>
/// The balance and progress asset that HPlayer fills and H.D publishes: the player levels with their
/// per-difficulty values, the weapons with their upgrade tiers, and the player's own progress.
/// </summary>
public class HPlayerScriptableObject : ScriptableObject
{
    public HLevel[] levels;
    public HWeapon[] weapons;

    public int level;
    public int xp;
    public int money;
    public int gold;
    public int grenadeAmount;
    public int painkillerAmount;
    public int primaryWeapon;
    public int secondaryWeapon;
}
