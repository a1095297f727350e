/*
 * On OnRagdollDeath, spawns a ragdoll from the pool named in ZombieInformation at the zombie's
 * position and rotation. A grenade position recorded through GrenadeDeath is passed to the ragdoll
 * first, then the zombie's pose is copied onto it bone by bone.
 */
using UnityEngine;

public class ZombieRagdoll : MonoBehaviour {

    private Transform ragdoll;

    public bool diedFromGrenade = false;
    private Vector3 grenadePosition;

    private void OnEnable()
    {
        // A new life from the pool starts without the last one's grenade.
        diedFromGrenade = false;
        GetComponent<ZombieHealth>().OnRagdollDeath += OnRagdollDeath;
    }

    private void OnDisable()
    {
        GetComponent<ZombieHealth>().OnRagdollDeath -= OnRagdollDeath;
    }

    public void SetGrenadePosition(Vector3 pos)
    {
        diedFromGrenade = true;
        grenadePosition = pos;
    }


    void OnRagdollDeath()
    {
        ragdoll = FastPoolManager.GetPool(GetComponent<ZombieInformation>().RagdollPoolNumber, null, false).FastInstantiate<Transform>(transform.position, transform.rotation, null);

        if (diedFromGrenade)
        {
            ragdoll.GetComponent<RagdollScript>().SetGrenadePosition(grenadePosition);
        }

        PositionRagdoll(transform, ragdoll);
    }

    /// <summary>
    /// Copies local position and rotation recursively, matching children by index, so both
    /// hierarchies need the same child order; a child named ZombieUI ends the loop at that level,
    /// skipping it and any later siblings.
    /// </summary>
    void PositionRagdoll(Transform reference, Transform ragdoll)
    {
        ragdoll.localPosition = reference.localPosition;
        ragdoll.localRotation = reference.localRotation;

        for (int i = 0; i < reference.childCount; i++)
        {
            Transform child = reference.GetChild(i);
            
            if (child.name == "ZombieUI")
            {
                return;
            }

            Transform childRag = ragdoll.GetChild(i);

            if (child != null && childRag != null)
            {
                PositionRagdoll(child, childRag);
            }
        }
    }
}
