using UnityEngine;

/// <summary>
/// Picks a zombie's chase animation from the scene's AnimationManager clips, so the horde does not
/// run in step.
/// </summary>
public class ZombieAnimation : MonoBehaviour
{
    private Animator animator;
    private AnimationManager animations;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        animations = FindObjectOfType<AnimationManager>();
    }

    public void RandomizeAfterChase()
    {
        animator.SetInteger("RunIndex", Random.Range(0, animations.RunAnims.Length));
        animator.SetInteger("AttackIndex", Random.Range(0, animations.AttackAnims.Length));
    }
}
