// Stand-in for the Chronos time plug-in's Timeline: each frame it applies its global clock's time
// scale to its object's NavMeshAgent speed (from the speed the agent started with) and Animator speed.
using UnityEngine;
using UnityEngine.AI;

namespace Chronos
{
    public class Timeline : MonoBehaviour
    {
        public string globalClockKey;

        NavMeshAgent agent;
        Animator animator;
        float agentSpeed;

        private void Awake()
        {
            agent = GetComponent<NavMeshAgent>();
            animator = GetComponent<Animator>();
            if (agent != null)
                agentSpeed = agent.speed;
        }

        private void Update()
        {
            float timeScale = Timekeeper.instance.Clock(globalClockKey).timeScale;
            if (agent != null)
                agent.speed = agentSpeed * timeScale;
            if (animator != null)
                animator.speed = timeScale;
        }
    }
}
