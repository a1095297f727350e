/*
 * Holds inspector-assigned arrays of animation clips grouped by action: attacks, seeking, running,
 * deaths by direction, head shots, hits by side or chest, and idles. Start and Update do nothing.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

	public AnimationClip[] AttackAnims;
	public AnimationClip[] SeekAnims;
	public AnimationClip[] RunAnims;
	public AnimationClip[] DeathForwardAnims;
	public AnimationClip[] DeathRightAnims;
	public AnimationClip[] DeathLeftAnims;
	public AnimationClip[] HeadShotAnims;
	public AnimationClip[] HitLeftAnims;
	public AnimationClip[] HitRightAnims;
	public AnimationClip[] HitChestAnims;
	public AnimationClip[] IdleAnims;


	void Start () {
	
	}
	

	void Update () {
	
	}
}
