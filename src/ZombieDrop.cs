/*
 * On ZombieHealth's death event, spawns at most one pickup 1 unit above the zombie from a fixed
 * pool: money with a 30% chance, otherwise ammo with 30%, so ammo drops on 0.7 × 0.3 = 21% of
 * deaths and nothing on 49%.
 */
using UnityEngine;

public class ZombieDrop : MonoBehaviour {

    private void OnEnable()
    {
        GetComponent<ZombieHealth>().OnDeath += OnDeath;
    }

    private void OnDisable()
    {
        GetComponent<ZombieHealth>().OnDeath -= OnDeath;
    }

    void OnDeath()
    {
        if (ShouldDropMoney())
        {
            DropMoney();
        }
        else if (ShouldDropAmmo())
        {
            DropAmmo();
        }
    }

    bool ShouldDropMoney()
    {
        // The int overload of Random.Range excludes 100, so 0–29 out of 0–99 gives exactly 30 in
        // 100.
        if (Random.Range(0, 100) < 30)
            return true;

        return false;
    }

    bool ShouldDropAmmo()
    {
        if (Random.Range(0, 100) < 30)
            return true;

        return false;
    }

    void DropMoney()
    {
        FastPoolManager.GetPool(9615, null, false).FastInstantiate(transform.position + new Vector3(0f, 1f, 0f), transform.rotation, null);
    }

    void DropAmmo()
    {
        FastPoolManager.GetPool(1605, null, false).FastInstantiate(transform.position + new Vector3(0f, 1f, 0f), transform.rotation, null);
    }
}
