/// <summary>
/// What a hit carries to DamageZombie: the damage, the tag of the collider hit (head, chest, left,
/// right) and the kind of hit, 0 for a bullet and anything else for melee.
/// </summary>
public class BulletDamageInfo
{
    public float damageAmount;
    public string tag;
    public int type;
}
