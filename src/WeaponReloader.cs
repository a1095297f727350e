using UnityEngine;

/// <summary>
/// Tells the HUD and the ammo station what the player holds: melee while the knife is wielded,
/// grenade while the grenade is.
/// </summary>
public class WeaponReloader : MonoBehaviour
{
    [HideInInspector]
    public bool melee;
    [HideInInspector]
    public bool grenade;

    private vp_FPWeaponHandler weaponHandler;

    private void Awake()
    {
        weaponHandler = GetComponent<vp_FPWeaponHandler>();
    }

    private void Update()
    {
        string wielded = weaponHandler.CurrentWeapon != null ? weaponHandler.CurrentWeapon.name : string.Empty;
        melee = wielded == H.KnifeName;
        grenade = wielded == H.GrenadeName;
    }
}
