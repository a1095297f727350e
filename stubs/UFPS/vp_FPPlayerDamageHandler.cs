// Stand-in for UFPS's player damage handler (vp_FPPlayerDamageHandler): the player's health, which
// damage lowers, and the news of each hit.
using UnityEngine;

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
    public delegate void DamageDelegate();

    public static event DamageDelegate OnPlayerDamage;

    public float MaxHealth = 100;
    public float CurrentHealth = 100;

    public void Damage(float damage)
    {
        CurrentHealth -= damage;
        OnPlayerDamage?.Invoke();
    }
}
