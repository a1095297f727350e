// Stand-in for the Chronos time plug-in's Timeline: each frame it applies its global clock's time
// scale to its object's NavMeshAgent speed (from the speed the agent started with) and Animator speed.
using UnityEngine;
using UnityEngine.AI;

namespace Chronos
{
    public class Timeline : MonoBehaviour
    {
        public string globalClockKey;

        Clock clock;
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
            // Looked up at the first frame, when the level's timekeeper is sure to be there.
            if (clock == null)
                clock = Timekeeper.instance.Clock(globalClockKey);
            float timeScale = clock.timeScale;
            if (agent != null)
                agent.speed = agentSpeed * timeScale;
            if (animator != null)
                animator.speed = timeScale;
        }
    }
}
