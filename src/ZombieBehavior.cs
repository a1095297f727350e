/*
 * Drives a pooled zombie from spawn to attack. After being taken from the pool it waits two
 * frames, reads its Target's tag and starts the matching approach coroutine. That coroutine brings
 * the zombie to the Target's first child by NavMeshAgent or root motion, snaps it there with
 * DOTween, fires a vault, crawl or demolish trigger and hands off to _ChasePlayer. The chase
 * steers at the player every frame until ShouldAttack stops it, and _ShouldChase resumes it when
 * the player moves away. An unvaultable obstacle is waited on through its OnVaultable event, and
 * ZombieHealth's OnDeath ends everything by unsubscribing and stopping every coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using DG.Tweening;

public class ZombieBehavior : MonoBehaviour,IFastPoolItem{
    //COMPONENTS.
    private NavMeshAgent agent;
    private Animator animator;

    private float distanceToTarget;
    private bool IsCheckingDistance = false;

    /// <summary>
    /// Must be assigned before _CheckTargetTag runs two frames after OnFastInstantiate, because its
    /// tag and first child are read without a null check; _ChasePlayer sets it back to null once
    /// the approach is over.
    /// </summary>
    [HideInInspector] public Transform Target;

    //OBSTACLE CHECK.
    private bool registeredToObstacle = false;
    /// <summary>
    /// Remembers the obstacle whose OnVaultable this zombie subscribed to, so OnObstacleAvailable
    /// or OnDeath can unsubscribe it; the flag keeps either of them from touching an obstacle that
    /// was never registered.
    /// </summary>
    private Obstacle registeredObstacle;

    /// <summary>
    /// Loop flag shared by _ChasePlayer, which runs while it is true, and _ShouldChase, which runs
    /// while it is false, so only one of the two loops keeps going at a time.
    /// </summary>
    private bool ChasePlayer = false;

    private ZombieAnimation animationScript;

    // only for sentinel mode
    private bool toSentinelEntrance = false;
    /// <summary>
    /// toSentinelTarget keeps CheckIfReachedSentinelTarget polling; ShouldToSentinelTarget switches
    /// it on when it clears toSentinelEntrance.
    /// </summary>
    private bool toSentinelTarget = false;
    private Transform sentinelEntrance;
    private Transform sentinelTarget;

    /// <summary>
    /// Flat distance under which an approach cycle counts its reach point as reached, and the
    /// length in seconds of the snap tween that follows.
    /// </summary>
    private float lerpDistance = 0.3f;
    private float lerpTime = 0.2f;
    /// <summary>
    /// Awake runs once per object, so these cached references carry over each time the pool reuses
    /// the zombie.
    /// </summary>
    private void Awake(){
        //Set the components.
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator> ();

        animationScript = GetComponent<ZombieAnimation>();
    }
    /// <summary>
    /// Subscribing on every enable and removing on every disable keeps a pooled zombie at one
    /// OnDeath subscription while it is active.
    /// </summary>
    private void OnEnable(){
        GetComponent<ZombieHealth>().OnDeath += OnDeath;
    }
    private void OnDisable(){
        GetComponent<ZombieHealth>().OnDeath -= OnDeath;
    }

//tags==================================================================

    IEnumerator _CheckTargetTag(){
        // Waits one frame, then starts the approach for the Target's tag; a tag outside these six
        // starts nothing and leaves the zombie with its agent disabled.
        yield return null;
        if (Target.CompareTag("Obstacle")){
            StartCoroutine(_ObstacleCycle());
        }else if (Target.CompareTag("Vault")){
            StartCoroutine(_VaultCycle());
        }else if (Target.CompareTag("Crawl")){
            StartCoroutine(_CrawlCycle());
        }else if (Target.CompareTag("Door")){
            StartCoroutine(_DoorCycle());
        }else if (Target.CompareTag("Crawl2")){
            StartCoroutine(_Crawl2Cycle());
        }else if (Target.CompareTag("Door2")){
            StartCoroutine(_Door2Cycle());
        }
    }

//Obstacle==================================================================



    /// <summary>
    /// navigate the zombie to the reach point on the proper distance
    /// </summary>
    IEnumerator _ObstacleCycle(){
        // The destination uses y 0.75, but the reach test below compares only x and z: with
        // lerpDistance 0.3, a zombie at (1.0, 0, 2.2) has arrived at a reach point at (1.0, 5,
        // 2.0), since the flat distance is 0.2.
        agent.enabled = true;
        agent.SetDestination(new Vector3(Target.GetChild(0).position.x,0.75f,Target.GetChild(0).position.z));
        animator.applyRootMotion = true;
        
        bool seekingReachPoint = true;
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x , 0,Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < lerpDistance){

                seekingReachPoint = false;
                
                // Root motion and the agent are both off before the snap, so only the 0.2 s tweens
                // move the zombie onto the reach point's rotation and x/z position; y is left
                // unchanged.
                animator.applyRootMotion = false;
                agent.enabled = false;

                //lerp to the vault position. Relative to root of the defence.
                transform.DORotate(Target.GetChild(0).eulerAngles, lerpTime, RotateMode.Fast);
                transform.DOMoveX(Target.GetChild(0).position.x, lerpTime);
                transform.DOMoveZ(Target.GetChild(0).position.z, lerpTime);
                
                // Waiting out the tween keeps the trigger from firing before the zombie is
                // aligned.
                yield return new WaitForSeconds(lerpTime);

                // A vaultable obstacle is climbed at once, with its spawn slot freed 2 s later and
                // the chase starting after its own 2 s delay; otherwise the zombie subscribes to
                // OnVaultable, plays Demolish and flags the obstacle, then waits for
                // OnObstacleAvailable.
                if (Target.GetComponent<ConnectedObstacle>().Obstacle.IsVaultable){
                    agent.enabled = false;
                    animator.applyRootMotion = true;
                    animator.SetTrigger("Vault");

                    StartCoroutine(_SpawnedFalse(Target.GetComponent<ConnectedObstacle>()));
                    StartCoroutine(_ChasePlayer(true));
                }else{
                    //Player is being defended, wait.
                    registeredObstacle = Target.GetComponent<ConnectedObstacle>().Obstacle;
                    registeredObstacle.OnVaultable += OnObstacleAvailable;
                    registeredToObstacle = true;
                    animator.applyRootMotion = false;
                    animator.SetTrigger ("Demolish");
                    
                    
                    //Notify Obstacle wants to demolish.
                    Target.GetComponent<ConnectedObstacle>().Obstacle.SetDemolish(true);
                }
            }
            // After arrival the cleared flag ends the loop on its next pass.
            yield return null;
        }
    }

    /// <summary>
    /// Frees the spawn position this zombie came from, found through
    /// ZombieInformation.SpawnPositionIndex, and clears the obstacle's Spawned flag 2 s after the
    /// vault starts.
    /// </summary>
    IEnumerator _SpawnedFalse(ConnectedObstacle obst){
        yield return new WaitForSeconds(2.0f);
        StaticManager.instance.gameManager.SpawnPositions[
            GetComponent<ZombieInformation>().SpawnPositionIndex].available = true;
        obst.Spawned = false;
    }

//Vault==================================================================



    /// <summary>
    /// navigate the zombie to the reach point on the proper distance
    /// </summary>
    IEnumerator _VaultCycle(){
        // Same approach as _ObstacleCycle but with no root-motion toggling or vaultable check:
        // arrive, snap, Vault, then chase after 2 s; no spawn slot is freed here.
        agent.enabled = true;
        agent.SetDestination(new Vector3(Target.GetChild(0).position.x,0.75f,Target.GetChild(0).position.z));
        
        bool seekingReachPoint = true;
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x , 0,Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < lerpDistance){

                seekingReachPoint = false;
                
                agent.enabled = false;

                //lerp to the vault position. Relative to root of the defence.
                transform.DORotate(Target.GetChild(0).eulerAngles, lerpTime, RotateMode.Fast);
                transform.DOMoveX(Target.GetChild(0).position.x, lerpTime);
                transform.DOMoveZ(Target.GetChild(0).position.z, lerpTime);
                
                yield return new WaitForSeconds(lerpTime);
                
                animator.SetTrigger("Vault");
                StartCoroutine(_ChasePlayer(true));
            }
            yield return null;
        }
    }

//Crawl==================================================================



    /// <summary>
    /// navigate the zombie to the reach point on the proper distance
    /// </summary>
    IEnumerator _CrawlCycle(){
        // Same as _VaultCycle except that it fires the Crawl trigger.
        agent.enabled = true;
        agent.SetDestination(new Vector3(Target.GetChild(0).position.x,0.75f,Target.GetChild(0).position.z));
        
        bool seekingReachPoint = true;
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x , 0,Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < lerpDistance){

                seekingReachPoint = false;
                
                agent.enabled = false;

                //lerp to the vault position. Relative to root of the defence.
                transform.DORotate(Target.GetChild(0).eulerAngles, lerpTime, RotateMode.Fast);
                transform.DOMoveX(Target.GetChild(0).position.x, lerpTime);
                transform.DOMoveZ(Target.GetChild(0).position.z, lerpTime);
                
                yield return new WaitForSeconds(lerpTime);
                
                animator.SetTrigger("Crawl");
                StartCoroutine(_ChasePlayer(true));

            }
            yield return null;
        }
    }
//Crawl==================================================================

    IEnumerator _Crawl2Cycle(){
        // No destination is set and the agent is still off from OnFastInstantiate, so the Crawl2
        // animation's root motion alone moves the zombie until it is within 0.6; then the Crawl2
        // target and the spawn slot are freed at once and the agent takes over for the chase.
        animator.SetTrigger("Crawl2");
        
        bool seekingReachPoint = true;
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x , 0,Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < 0.6f){
                    Target.GetComponent<Crawl2>().SetSpawned(false);
                    StaticManager.instance.gameManager.SpawnPositions[
                        GetComponent<ZombieInformation>().SpawnPositionIndex].available = true;

                    seekingReachPoint = false;
                    agent.enabled = true;
                    StartCoroutine(_ChasePlayer(true));
                }
                yield return null;
        }
    }

//Door==================================================================

    IEnumerator _DoorCycle(){
        // Reaching the door fires no trigger and starts the chase at once, with no delay.
        agent.enabled = true;
        agent.SetDestination(new Vector3(Target.GetChild(0).position.x,0.75f,Target.GetChild(0).position.z));
        
        bool seekingReachPoint = true;
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x , 0,Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < lerpDistance){

                seekingReachPoint = false;
                
                agent.enabled = false;

                ChasePlayer = true;
                StartCoroutine(_ChasePlayer(false));
                
            }
            yield return null;
        }
    }

//Door==================================================================

    IEnumerator _Door2Cycle(){
        // Like _Crawl2Cycle but with no trigger: only the current animation's root motion moves
        // the zombie until it is within 0.6, then the Door2 target and spawn slot are freed and
        // the chase begins after 2 s.
        bool seekingReachPoint = true;
        
        while (seekingReachPoint){
            if (Vector3.Distance(
                new Vector3(Target.GetChild(0).position.x, 0, Target.GetChild(0).position.z),
                new Vector3(transform.position.x, 0,transform.position.z))
                < 0.6f){
                Target.GetComponent<Door2>().SetSpawned(false);
                StaticManager.instance.gameManager.SpawnPositions[
                    GetComponent<ZombieInformation>().SpawnPositionIndex].available = true;

                seekingReachPoint = false;
                
                agent.enabled = true;
                //chase player.
                StartCoroutine(_ChasePlayer(true));
            }
            yield return null;
        }
    }

//==================================================================


    IEnumerator _ChasePlayer(bool delay){
        
        // With delay set, the agent stays disabled for 2 s after the approach ends, before chasing
        // begins.
        if (delay) {
            yield return new WaitForSeconds(2.0f);
        }

        animationScript.RandomizeAfterChase();

        // The demolish path starts no chase before OnObstacleAvailable, so Target is still set
        // when that handler reads it.
        Target = null;

        agent.enabled = true;
        ChasePlayer = true;
        
        //Move towards player.
        while (ChasePlayer){
            // Refreshing the destination every frame makes the agent follow a moving player; if
            // ShouldAttack clears ChasePlayer, the loop ends on its next check.
            agent.SetDestination(vp_LocalPlayer.Position);

            
                ShouldAttack();

            
            yield return null;
        }

    }
    

    /// <summary>
    /// Within 1.5 flat units of the sentinel entrance it reports the pass, swaps the entrance flag
    /// for the target flag, sends the agent to the sentinel target and starts polling for arrival;
    /// both sentinel transforms must already be set.
    /// </summary>
    private void ShouldToSentinelTarget(){
        if(Vector3.Distance(
                new Vector3(transform.position.x, 0, transform.position.z),
                new Vector3(sentinelEntrance.position.x,0,sentinelEntrance.position.z))
                < 1.5f){
                    StaticManager.instance.gameManager.sentinelScript.EntrancePassed();
                    toSentinelEntrance = false;
                    toSentinelTarget = true;
                    agent.SetDestination(sentinelTarget.position);
                    StartCoroutine(CheckIfReachedSentinelTarget());
        }
    }

    /// <summary>
    /// Polls each frame until within 0.5 of the sentinel target, then reports the breach and
    /// returns the zombie to its pool through deathEnd, which raises no OnDeath.
    /// </summary>
    IEnumerator CheckIfReachedSentinelTarget(){
        while (toSentinelTarget){
            if(Vector3.Distance(
                new Vector3(transform.position.x, 0, transform.position.z),
                new Vector3(sentinelTarget.position.x,0,sentinelTarget.position.z))
                < 0.5f){
                    toSentinelTarget = false;
                    StaticManager.instance.gameManager.sentinelScript.TargetBreached();

                    GetComponent<ZombieHealth>().deathEnd();
            }
            yield return null;
        }
    }

    /*player can move away from the zombie and hide, which will make the zombie still in 
        agent mode, if player move out of some distance, zombie should also attack it*/
    IEnumerator _ShouldChase(){
        // Once the player is 1.7 or more away it turns root motion on, plays Seek and restarts the
        // chase without delay. Because attacks start under 1.5, a player between 1.5 and 1.7 keeps
        // the zombie attacking.
        while (!ChasePlayer){
            if (Vector3.Distance(
                new Vector3(transform.position.x, 0, transform.position.z),
                new Vector3(vp_LocalPlayer.Position.x,0,vp_LocalPlayer.Position.z))
                >= 1.7f){
                animator.applyRootMotion = true;
                animator.SetTrigger("Seek");
                ChasePlayer = true;
                StartCoroutine(_ChasePlayer(false));
            }
            yield return null;
        }
    }
    
    
    
    void OnReachPointAvailableNew(Transform tr){
        StartCoroutine(_ObstacleCycle());
    }
    /// <summary>
    /// Ignored while the GameObject is inactive. Otherwise it vaults, frees the spawn slot and
    /// starts the chase each after 2 s, then clears the demolish flag and unsubscribes so this
    /// zombie gets the event only once.
    /// </summary>
    void OnObstacleAvailable(){
        if (!gameObject.activeSelf){
            return;
        }
        agent.enabled = false;
        animator.applyRootMotion = true;
        animator.SetTrigger("Vault");
        StartCoroutine(_SpawnedFalse(Target.GetComponent<ConnectedObstacle>()));

        StartCoroutine(_ChasePlayer(true));
        
        if (registeredToObstacle){
            registeredObstacle.SetDemolish(false);
            registeredObstacle.OnVaultable -= OnObstacleAvailable;
            registeredToObstacle = false;
        }
    }
    
    
    /// <summary>
    /// Hits only within 2.0 flat units, a wider range than the 1.5 that starts an attack. Arena
    /// damage is (difficulty+1) + (difficulty+1)·wave, so difficulty 1 at wave 3 gives 2 + 6 = 8.
    /// </summary>
    public void ApplyDamageToPlayer(){
        if (Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(vp_LocalPlayer.Position.x,0,vp_LocalPlayer.Position.z)) <= 2.0f)
        {

            if (H.EGameplayType == H.GameplayTypes.missions)
            {
                vp_LocalPlayer.Damage(H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].zombieDamage);
            }
            else
            {
                vp_LocalPlayer.Damage((H.Difficulty + 1) + (H.Difficulty + 1) * H.statsArena.waveLevel);
            }
        }
    }
    
    
    /// <summary>
    /// Under 1.5 flat units it stops the chase loop and the agent, plays the attack trigger and
    /// sound, and hands over to _ShouldChase to decide when to resume.
    /// </summary>
    private void ShouldAttack(){
        //Attack
        if (Vector3.Distance(
                new Vector3(transform.position.x,0, transform.position.z),
                new Vector3(vp_LocalPlayer.Position.x,0, vp_LocalPlayer.Position.z)) < 1.5f
            ) {
            //Stop NavMesh.
            ChasePlayer = false;
            agent.enabled = false;
            
            animator.applyRootMotion = false;
            animator.SetTrigger ("Attack");
            GetComponent<ZombieSound>().PlayAttackSound();
            
            StartCoroutine(_ShouldChase());
        }
    }


    /// <summary>
    /// Counts the zombie in, keeps the agent off and defers setup by one frame; _CheckTargetTag
    /// then waits one more frame before reading Target.
    /// </summary>
    public void OnFastInstantiate(){
        H.zombieAmountInGame += 1;
        agent.enabled = false;

        StartCoroutine(FastInstantiateCoroutine());
    }
    IEnumerator FastInstantiateCoroutine(){
        yield return null;
        
        animator.applyRootMotion = true;
        
        StartCoroutine(_CheckTargetTag());
    }
    /// <summary>
    /// Counts the zombie out and disables the agent when there is one.
    /// </summary>
    public void OnFastDestroy(){
        H.zombieAmountInGame -= 1;
        if (agent != null)
        {
            agent.enabled = false;

        }
    }


    /// <summary>
    /// Drops any obstacle subscription and demolish request, and adds the kill XP from the mission
    /// table for the current level and difficulty. It then reports the kill and stops every
    /// coroutine, so no approach or chase keeps steering the dead zombie.
    /// </summary>
    private void OnDeath(){
        if (registeredToObstacle){
            registeredObstacle.SetDemolish(false);
            registeredObstacle.OnVaultable -= OnObstacleAvailable;
            registeredToObstacle = false;
        }

        //EARNED_XP.
        H.statsGameplay.earnedXP += H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].xpKill;

        H.ZombieKilled();
        StopAllCoroutines();
    }
}
