using UnityEngine;

/// <summary>
/// A destroy mission's target: bullets wear its health down, and at zero it reports to GameManager,
/// which moves it on and resets its health.
/// </summary>
public class DestroyObject : MonoBehaviour
{
    public float maxHealth = 1000f;

    [HideInInspector]
    public float Health;

    private void Awake()
    {
        ResetHealth();
    }

    public void ResetHealth()
    {
        Health = maxHealth;
    }

    public void DamageZombie(object a)
    {
        BulletDamageInfo b = (BulletDamageInfo)a;
        // Once at zero it waits for GameManager to reset it.
        if (Health <= 0f)
            return;
        Health -= b.damageAmount;
        if (Health <= 0f)
            StaticManager.instance.gameManager.DestroyObjectDestroyed();
    }
}
