// Stand-in for UFPS's hitscan bullet (vp_HitscanBullet): the damage and range a weapon's shot carries.
using UnityEngine;

public class vp_HitscanBullet : MonoBehaviour
{
    public float Damage = 1;
    public float Range = 100;
}
