using UnityEngine;

/// <summary>
/// A pooled ragdoll body. One left by a grenade is thrown away from the blast.
/// </summary>
public class RagdollScript : MonoBehaviour
{
    public float blastForce = 8f;
    public float blastRadius = 7f;

    public void SetGrenadePosition(Vector3 pos)
    {
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
        {
            body.isKinematic = false;
            body.AddExplosionForce(blastForce, pos, blastRadius);
        }
    }
}
