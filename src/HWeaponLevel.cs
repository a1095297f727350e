/// <summary>
/// One upgrade tier of a weapon: the values in play (damage, range, fire rate, spread), the price in
/// gold or in money and waiting time, and the values the armory's bars show.
/// </summary>
[System.Serializable]
public class HWeaponLevel
{
    public float funcDamage;
    public float funcRange;
    public float funcRate;
    public float funcSpreadMaximum;
    public float funcSpreadMinimum;
    public int purchaseGold;
    public int purchaseMoney;
    public int purchaseTimeHours;
    public int purchaseTimeMinutes;
    public float visualDamage;
    public float visualRange;
    public float visualRate;
}
