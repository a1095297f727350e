using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks the way from the player to the mission's target, so the nav arrow points along it.
/// </summary>
public class PlayerNavMeshAgent : MonoBehaviour
{
    private NavMeshAgent agent;
    private bool hasTarget;

    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    public void SetTargetPosition(Vector3 target)
    {
        hasTarget = true;
        transform.position = vp_LocalPlayer.Position;
        agent.SetDestination(target);
        StaticManager.instance.navArrowBehavior.arrowTarget = target;
        StaticManager.instance.navArrowBehavior.UpdateThisBehavior = true;
    }

    private void Update()
    {
        if (!hasTarget)
            return;
        // The agent starts from the player each frame, so the arrow follows the way from where the
        // player stands.
        transform.position = vp_LocalPlayer.Position;
        StaticManager.instance.navArrowBehavior.arrowTarget = agent.destination;
    }
}
