/// <summary>
/// Per-session counters of kills, hits taken by body part, time spent and items used or found;
/// H.GameStarted replaces it and H.ZombieKilled increments killed.
/// </summary>
public class StatsGameplay
{
    public int earnedXP;
    public int earnedMoney;
    public int killed;
    public int headshot;

    public float damageTaken;
    public int hitTaken;
    public int hitLeft;
    public int hitRight;
    public int hitChest;

    public float gameTime;
    public float meleeUsedTime;
    public int painkillerUsed;
    public int grenadeUsed;
    public float repairTime;
    public float ammoFillTime;
    public int prizeFound;
    public int moneyFound;
}
