// Stand-in for UFPS's weapons (vp_Weapon, vp_FPWeapon), shooters (vp_WeaponShooter,
// vp_FPWeaponShooter) and weapon handler (vp_FPWeaponHandler). The handler wields one weapon at a
// time and fires it while the Attack activity runs. A shot takes a round from the magazine (an
// empty magazine reloads from the loose units), casts a ray from the camera within the spread, and
// sends DamageZombie with a BulletDamageInfo up from the collider it hits.
using UnityEngine;

public class vp_Weapon : MonoBehaviour { }

public class vp_FPWeapon : vp_Weapon { }

public class vp_WeaponShooter : MonoBehaviour
{
    /// <summary>The bullet prefab: its damage and range go with each shot.</summary>
    public GameObject ProjectilePrefab;
    /// <summary>Seconds between shots while the trigger is held.</summary>
    public float ProjectileFiringRate = 0.3f;
    /// <summary>Degrees a shot may stray from the centre of the view.</summary>
    public float ProjectileSpread = 1;

    float nextShot;

    /// <summary>The shots fired, for whoever counts them.</summary>
    public int ShotsFired { get; private set; }

    internal void TryFire(vp_PlayerInventory inventory, vp_Weapon weapon, Transform view)
    {
        if (Time.time < nextShot)
            return;
        bool melee = weapon.name == H.KnifeName;
        vp_UnitBankInstance magazine = inventory.GetItemInstanceOfWeapon(weapon) as vp_UnitBankInstance;
        if (!melee)
        {
            if (magazine == null)
                return;
            if (magazine.Count <= 0 && !inventory.TryReload(weapon))
                return;
            magazine.Count--;
        }
        nextShot = Time.time + ProjectileFiringRate;
        ShotsFired++;

        vp_HitscanBullet bullet = ProjectilePrefab != null ? ProjectilePrefab.GetComponent<vp_HitscanBullet>() : null;
        float range = bullet != null ? bullet.Range : 2;
        float damage = bullet != null ? bullet.Damage : 1;
        Vector3 direction = Quaternion.Euler(Random.Range(-ProjectileSpread, ProjectileSpread) / 2, Random.Range(-ProjectileSpread, ProjectileSpread) / 2, 0) * Vector3.forward;
        if (Physics.Raycast(view.position, view.rotation * direction, out RaycastHit hit, range, -1, QueryTriggerInteraction.Ignore))
            hit.collider.SendMessageUpwards("DamageZombie", new BulletDamageInfo { damageAmount = damage, tag = hit.collider.tag, type = melee ? 1 : 0 },
                SendMessageOptions.DontRequireReceiver);
    }
}

public class vp_FPWeaponShooter : vp_WeaponShooter
{
    public float ProjectileTapFiringRate = 0.3f;
}

public class vp_FPWeaponHandler : MonoBehaviour
{
    /// <summary>The weapon being wielded, or null before the first.</summary>
    public vp_Weapon CurrentWeapon { get; private set; }
    /// <summary>The weapon the last SetWeaponByName switched to, or null when it was refused.</summary>
    public vp_Weapon WeaponBeingSet { get; private set; }

    public vp_WeaponShooter CurrentShooter => CurrentWeapon != null ? CurrentWeapon.GetComponent<vp_FPWeaponShooter>() : null;

    private void Awake()
    {
        var events = GetComponent<vp_FPPlayerEventHandler>();
        events.SetWeaponByName.handler = name =>
        {
            vp_Weapon weapon = WeaponNamed(name);
            bool held = weapon != null && (name == H.KnifeName || name == H.GrenadeName || GetComponent<vp_PlayerInventory>().GetItemInstanceOfWeapon(weapon) != null);
            WeaponBeingSet = held ? weapon : null;
            if (held)
                SetWeapon(weapon);
            return held;
        };
        foreach (vp_Weapon w in GetComponentsInChildren<vp_Weapon>(true))
            w.gameObject.SetActive(false);
    }

    internal vp_Weapon WeaponNamed(string name)
    {
        foreach (vp_Weapon w in GetComponentsInChildren<vp_Weapon>(true))
            if (w.name == name)
                return w;
        return null;
    }

    internal void SetWeapon(vp_Weapon weapon)
    {
        if (CurrentWeapon != null)
            CurrentWeapon.gameObject.SetActive(false);
        CurrentWeapon = weapon;
        weapon.gameObject.SetActive(true);
    }

    private void Update()
    {
        var events = GetComponent<vp_FPPlayerEventHandler>();
        if (events.Reload.Active)
        {
            events.Reload.Stop();
            GetComponent<vp_PlayerInventory>().TryReload(CurrentWeapon);
        }
        if (events.Attack.Active && CurrentShooter != null)
            CurrentShooter.TryFire(GetComponent<vp_PlayerInventory>(), CurrentWeapon, vp_LocalPlayer.Camera.transform);
    }
}
