using UnityEngine;

/// <summary>
/// One weapon: its inventory name, ammunition, magazine and bullet, its three upgrade tiers, the
/// player's level of it (0 while not bought) and any upgrade in process, its sprites and the player
/// level that unlocks it.
/// </summary>
[System.Serializable]
public class HWeapon
{
    public string inventoryName;
    public vp_UnitType unit;
    public vp_UnitBankType bank;
    public vp_HitscanBullet bullet;
    public HWeaponLevel[] levels;
    public int currentLevel;
    public bool isInProcess;
    public long processStartTime;
    public Sprite spriteImage;
    public Sprite spriteIcon;
    public int unlockableAt;
}
