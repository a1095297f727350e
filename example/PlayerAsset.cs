// The HPlayerScriptableObject asset that HPlayer.db points to, as Unity loads it once for the run:
// 50 levels and 24 weapons (22 named as the player prefab's weapon children, then the grenade and
// the knife) with their ammunition, magazines, bullets, blank sprites and unlock levels, and a new
// player's values. HPlayer fills in the balance values.
using UnityEngine;

public static partial class Game
{
    static HPlayerScriptableObject playerAsset;

    public static HPlayerScriptableObject PlayerAsset => playerAsset ?? (playerAsset = CreatePlayerAsset());

    public static string WeaponName(int i) => i == 22 ? "26_GRENADE" : i == 23 ? "27_KNIFE" : $"{i + 1:00}_WEAPON";

    static HPlayerScriptableObject CreatePlayerAsset()
    {
        var asset = ScriptableObject.CreateInstance<HPlayerScriptableObject>();
        asset.name = "HPlayer";
        // The player's values as the asset was saved: a new player's.
        asset.level = 1;
        asset.xp = 100;
        asset.money = 25000;
        asset.gold = 50;
        asset.grenadeAmount = 5;
        asset.painkillerAmount = 5;
        asset.primaryWeapon = 0;
        asset.secondaryWeapon = 5;
        asset.levels = new HLevel[50];
        for (int i = 0; i < 50; i++)
            asset.levels[i] = new HLevel();
        asset.weapons = new HWeapon[24];
        for (int i = 0; i < 24; i++)
        {
            string name = WeaponName(i);
            var unit = ScriptableObject.CreateInstance<vp_UnitType>();
            unit.name = name + "_Ammo";
            var bank = ScriptableObject.CreateInstance<vp_UnitBankType>();
            bank.name = name;
            bank.Unit = unit;
            bank.Capacity = i < 5 ? 12 : 30;
            asset.weapons[i] = new HWeapon
            {
                inventoryName = name,
                unit = unit,
                bank = bank,
                bullet = Engine.Prefab(name + "_Bullet").AddComponent<vp_HitscanBullet>(),
                currentLevel = i == 0 || i == 5 ? 1 : 0,
                spriteImage = Resources.Load<Sprite>("weapons/" + name),
                spriteIcon = Resources.Load<Sprite>("weaponIcons/" + name),
                unlockableAt = i < 22 ? 1 + 2 * i : 1
            };
        }
        return asset;
    }
}
