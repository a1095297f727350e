/// <summary>
/// One player level: its one-based index, the player's health, the XP to the next level, the zombie
/// level, and one HDifficulty per difficulty.
/// </summary>
[System.Serializable]
public class HLevel
{
    public int index;
    public int health;
    public int xpToLevelUp;
    public int zombieLevel;
    public HDifficulty[] difficulty;
}
