// Stand-in for UFPS's player inventory (vp_PlayerInventory) and its item instances: loose units
// per ammunition type in internal unit banks, one magazine per weapon given, caps per item type,
// and the weapons by the units they take.
using System.Collections.Generic;
using UnityEngine;

public class vp_ItemInstance
{
    public vp_ItemType Type;
}

public class vp_UnitBankInstance : vp_ItemInstance
{
    public vp_UnitType UnitType;
    public int Count;
    public int Capacity;
}

public class vp_PlayerInventory : MonoBehaviour
{
    [System.Serializable]
    public class ItemCap
    {
        public vp_ItemType Type;
        public int Cap;
    }

    /// <summary>The most of each item the player may carry; types not listed have no cap.</summary>
    public List<ItemCap> ItemCaps = new List<ItemCap>();

    public Dictionary<vp_UnitType, List<vp_Weapon>> WeaponsByUnit = new Dictionary<vp_UnitType, List<vp_Weapon>>();

    readonly Dictionary<vp_UnitType, vp_UnitBankInstance> internalBanks = new Dictionary<vp_UnitType, vp_UnitBankInstance>();
    readonly Dictionary<vp_Weapon, vp_UnitBankInstance> weaponBanks = new Dictionary<vp_Weapon, vp_UnitBankInstance>();

    public int GetItemCap(vp_ItemType type)
    {
        ItemCap cap = ItemCaps.Find(c => c.Type == type);
        return cap == null ? -1 : cap.Cap;
    }

    public vp_UnitBankInstance GetInternalUnitBank(vp_UnitType unitType)
    {
        if (!internalBanks.TryGetValue(unitType, out vp_UnitBankInstance bank))
            internalBanks[unitType] = bank = new vp_UnitBankInstance { Type = unitType, UnitType = unitType, Capacity = GetItemCap(unitType) };
        return bank;
    }

    public int GetUnitCount(vp_UnitType unitType) => GetInternalUnitBank(unitType).Count;

    /// <summary>Loose units, up to the cap; false when none fit.</summary>
    public bool TryGiveUnits(vp_UnitType unitType, int amount)
    {
        vp_UnitBankInstance bank = GetInternalUnitBank(unitType);
        int cap = GetItemCap(unitType);
        int room = cap < 0 ? amount : Mathf.Min(amount, cap - bank.Count);
        if (room <= 0)
            return false;
        bank.Count += room;
        return true;
    }

    /// <summary>The weapon that takes this magazine, with that many rounds loaded; the first is wielded.</summary>
    public bool TryGiveUnitBank(vp_UnitBankType bankType, int count)
    {
        vp_Weapon weapon = GetComponent<vp_FPWeaponHandler>().WeaponNamed(bankType.name);
        if (weapon == null)
            return false;
        if (!weaponBanks.TryGetValue(weapon, out vp_UnitBankInstance bank))
        {
            weaponBanks[weapon] = bank = new vp_UnitBankInstance { Type = bankType, UnitType = bankType.Unit, Capacity = bankType.Capacity };
            if (!WeaponsByUnit.TryGetValue(bankType.Unit, out List<vp_Weapon> list))
                WeaponsByUnit[bankType.Unit] = list = new List<vp_Weapon>();
            list.Add(weapon);
        }
        bank.Count = Mathf.Min(bankType.Capacity, bank.Count + count);
        if (GetComponent<vp_FPWeaponHandler>().CurrentWeapon == null)
            GetComponent<vp_FPWeaponHandler>().SetWeapon(weapon);
        return true;
    }

    public vp_ItemInstance GetItemInstanceOfWeapon(vp_Weapon weapon) =>
        weapon != null && weaponBanks.TryGetValue(weapon, out vp_UnitBankInstance bank) ? bank : null;

    public vp_UnitBankInstance _GetCurrentWeaponInstance() =>
        GetItemInstanceOfWeapon(GetComponent<vp_FPWeaponHandler>().CurrentWeapon) as vp_UnitBankInstance;

    public int GetAmmoInCurrentWeapon() => _GetCurrentWeaponInstance()?.Count ?? 0;

    /// <summary>Fills the weapon's magazine from the loose units of its ammunition.</summary>
    public bool TryReload(vp_Weapon weapon)
    {
        if (!(GetItemInstanceOfWeapon(weapon) is vp_UnitBankInstance bank))
            return false;
        vp_UnitBankInstance units = GetInternalUnitBank(bank.UnitType);
        int moved = Mathf.Min(bank.Capacity - bank.Count, units.Count);
        if (moved <= 0)
            return false;
        bank.Count += moved;
        units.Count -= moved;
        return true;
    }
}
