/// <summary>
/// The values of one player level at one difficulty: zombie damage and health, and the money and XP
/// that winning, pickups, prizes, headshots and kills bring.
/// </summary>
[System.Serializable]
public class HDifficulty
{
    public int zombieDamage;
    public int zombieHealth;
    public int moneyWon;
    public int moneyPickup;
    public int moneyPrize;
    public int moneyHeadshot;
    public int xpWon;
    public int xpKill;
}
