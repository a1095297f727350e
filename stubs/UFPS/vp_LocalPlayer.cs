// Stand-in for UFPS's local player access (vp_LocalPlayer): the components of the player object in
// the scene, its position and health.
using UnityEngine;

public static class vp_LocalPlayer
{
    static vp_FPPlayerEventHandler player;

    public static vp_FPPlayerEventHandler EventHandler
    {
        get
        {
            if (!player)
                player = Object.FindObjectOfType<vp_FPPlayerEventHandler>();
            return player;
        }
    }

    public static vp_FPController Controller => EventHandler.GetComponent<vp_FPController>();
    public static vp_FPCamera Camera => EventHandler.GetComponentInChildren<vp_FPCamera>(true);
    public static vp_PlayerInventory Inventory => EventHandler.GetComponent<vp_PlayerInventory>();
    public static vp_FPWeaponHandler WeaponHandler => EventHandler.GetComponent<vp_FPWeaponHandler>();
    public static vp_FPPlayerDamageHandler DamageHandler => EventHandler.GetComponent<vp_FPPlayerDamageHandler>();

    public static Vector3 Position
    {
        get => EventHandler.transform.position;
        set => EventHandler.transform.position = value;
    }

    public static float Health
    {
        get => DamageHandler.CurrentHealth;
        set => DamageHandler.CurrentHealth = value;
    }

    public static void Damage(float damage) => DamageHandler.Damage(damage);
}
