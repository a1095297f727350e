// Stand-in for UFPS's item types (vp_ItemType, vp_UnitType, vp_UnitBankType): the assets that name a
// kind of ammunition and a weapon's magazine with its capacity.
using UnityEngine;

public class vp_ItemType : ScriptableObject { }

/// <summary>A kind of ammunition, counted loose in the inventory.</summary>
public class vp_UnitType : vp_ItemType { }

/// <summary>A weapon's magazine: which units it takes and how many it holds.</summary>
public class vp_UnitBankType : vp_ItemType
{
    public vp_UnitType Unit;
    public int Capacity = 10;
}
