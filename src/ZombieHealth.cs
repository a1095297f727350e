/*
 * Tracks a pooled zombie's health and turns damage into hit or death reactions. OnFastInstantiate
 * sets MaxHealth and Health from the mission table or the arena formula. DamageZombie subtracts
 * each hit and either plays a reaction or calls Die, which raises OnDeath and, on ragdoll paths,
 * OnRagdollDeath before returning the zombie to its pool. ShouldRagdollDeath, switched by
 * InHitAnimTrue and InHitAnimFalse, sends a kill straight to a ragdoll; GrenadeDeath always does.
 */
using UnityEngine;

public class ZombieHealth : MonoBehaviour,IFastPoolItem{

    //Component references.
    private Animator animator;

    //Check if ragdoll should activate after death animation completes.
    private bool ShouldRagdollDeath = false;

    private RaycastHit hitChest;
	private Ray rayChest;

    public float Health { get; set; }
    [HideInInspector]
    public float MaxHealth;

    public delegate void ZombieHealthDelegate();
    /// <summary>
    /// In each death path OnDeath is raised before OnRagdollDeath, so death listeners run before
    /// the ragdoll is spawned.
    /// </summary>
    public event ZombieHealthDelegate OnDeath;
    public event ZombieHealthDelegate OnRagdollDeath;


    private ZombieSound sound;
    private bool diedOfGrenade = false;
    private void OnEnable(){
        //Set Component references.
        animator = GetComponent<Animator>();
        sound = GetComponent<ZombieSound>();
    }
    /// <summary>
    /// Clearing the flag makes a reused zombie start with animated deaths rather than a ragdoll.
    /// </summary>
    private void OnDisable(){
        ShouldRagdollDeath = false;
    }
    

    /// <summary>
    /// The argument must be a BulletDamageInfo. A zombie already at zero or below ignores further
    /// hits, so bullets call Die only once; type 0 plays a tag-based reaction and any other type
    /// plays the melee one.
    /// </summary>
    public void DamageZombie(object a){
        BulletDamageInfo bulletInformation = (BulletDamageInfo)a;
        
        //zombie has died from the first shot, it shouldn't keep being hit.
        if (Health <= 0) return;

        Health -= bulletInformation.damageAmount;

        if (Health <= 0){
            Die(bulletInformation.tag);
        }else if (bulletInformation.type == 0){
            Hit(bulletInformation.tag);
        }else{
            MeleeHit();
        }
    }
    
    
    
    
    
    /// <summary>
    /// Called when hit animation finishes, directs flow to Ragdoll if needed.
    /// </summary>
    public void InHitAnimFalse(){
        ShouldRagdollDeathFalse();
    }
    
    public void InHitAnimTrue(){
        ShouldRagdollDeathTrue();
    }
    
    public void ShouldRagdollDeathFalse(){
        // Ignored while this component is disabled.
        if(!enabled) return;
        ShouldRagdollDeath = false;
    }
    
    public void ShouldRagdollDeathTrue(){
        if(!enabled) return;
        ShouldRagdollDeath = true;
    }
    
    /// <summary>
    /// Chest reactions use the signed yaw difference from Mathf.DeltaAngle, from -180 to 180:
    /// within 10° of ±180 plays chestShot, -170 to -80 leftShot and 80 to 170 rightShot, while
    /// between -80 and 80 no trigger is set. Unknown tags play chestShot.
    /// </summary>
    public void Hit(string _tag){
        switch (_tag){
			case "left":
				H.statsGameplay.hitLeft += 1;
				animator.SetTrigger ("leftShot");
				break;
			case "right":
                H.statsGameplay.hitRight += 1;
				animator.SetTrigger ("rightShot");
				break;
			case "chest":
                H.statsGameplay.hitChest += 1;
				float angleBehind = Mathf.DeltaAngle (vp_LocalPlayer.EventHandler.transform.eulerAngles.y, transform.eulerAngles.y);
				if(((angleBehind <= -170) && (angleBehind >= -180)) || ((angleBehind <= 180) && (angleBehind >= 170))) {
					animator.SetTrigger ("chestShot");
				} else if((angleBehind <= -80) && (angleBehind >= -170)) {
					animator.SetTrigger ("leftShot");
				} else if((angleBehind <= 170) && (angleBehind >= 80)) {
					animator.SetTrigger ("rightShot");
				}
				break;
			default:
				animator.SetTrigger ("chestShot");
				break;
		}
    }
	private void MeleeHit(){
		animator.SetTrigger ("chestShot");
	}
    /// <summary>
    /// true when player is near zombie
    /// </summary>
    private bool CheckSplatter(){
        // Uses full 3D distance to the player, unlike the flat checks in ZombieBehavior.
        if (Vector3.Distance(vp_LocalPlayer.EventHandler.transform.position, transform.position) < 3.0f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Shows the splatter within 3 units, then picks a path: ShouldRagdollDeath goes straight to a
    /// ragdoll, a headshot plays headShot, and other kills choose a directional death by yaw or
    /// fall back to a ragdoll.
    /// </summary>
    private void Die(string _tag){
        
        if (CheckSplatter())
        {
            StaticManager.instance.interfaceManager.ShowSplatter();
        }
        
        
        
        
        //Zombie that gibs on death (explodes).
        if (ShouldRagdollDeath){
            if(OnDeath != null) OnDeath();
            if(OnRagdollDeath != null) OnRagdollDeath();

            if (_tag == "head"){
                H.statsGameplay.headshot += 1;

                StaticManager.instance.interfaceManager.OnHeadshotKill();
            }

            FastPoolManager.GetPool(GetComponent<ZombieInformation>().ZombiePoolNumber,null,false).FastDestroy(gameObject);
        }else{
            
            
            if (_tag == "head"){
                if(OnDeath != null) OnDeath();
                sound.PlayDeathSound();
            
			
                animator.SetTrigger ("headShot");
                
                H.statsGameplay.headshot += 1;

                StaticManager.instance.interfaceManager.OnHeadshotKill();

            }else{
                //ANGLE CALCULATION.
                float Angle = Mathf.DeltaAngle(vp_LocalPlayer.EventHandler.transform.eulerAngles.y, transform.eulerAngles.y);

                // For example, 175 gives deadBack, -90 deadRight, 90 deadLeft and 5 deadForth,
                // while 45 matches none and takes the ragdoll branch, which returns the zombie to
                // its pool at once.
                if (((Angle <= -170) && (Angle >= -180))
                    || ((Angle <= 180) && (Angle >= 170))){
                    sound.PlayDeathSound();
                    animator.SetBool ("deadBack", true);
                    // Animated deaths move the root object to layer 12 and leave the zombie in
                    // place; only the ragdoll branches hand it back to the pool here.
                    GetComponent<ZombieInformation>().rootObject.layer = 12;
                    if(OnDeath != null) OnDeath();
                }else if ((Angle <= -80) && (Angle >= -100)){
                    sound.PlayDeathSound();
                    animator.SetBool("deadRight", true);
                    GetComponent<ZombieInformation>().rootObject.layer = 12;
                    if(OnDeath != null) OnDeath();
                }else if ((Angle <= 100) && (Angle >= 80)){
                    sound.PlayDeathSound();
                    animator.SetBool ("deadLeft", true);
                    GetComponent<ZombieInformation>().rootObject.layer = 12;
                    if(OnDeath != null) OnDeath();
                }else if ((Angle <= 10) && (Angle >= -10)){
                    sound.PlayDeathSound();
                    animator.SetBool ("deadForth", true);
                    GetComponent<ZombieInformation>().rootObject.layer = 12;
                    if(OnDeath != null) OnDeath();
                } else {
                    if(OnDeath != null) OnDeath();
                    if(OnRagdollDeath != null) OnRagdollDeath();
            

                    FastPoolManager.GetPool(GetComponent<ZombieInformation>().ZombiePoolNumber,null,false).FastDestroy(gameObject);
                }
            }
        }
    }
    
    
    
    

    /// <summary>
    /// Only the first grenade in a life is handled, and the position goes to ZombieRagdoll before
    /// OnRagdollDeath so the spawned ragdoll receives it.
    /// </summary>
    public void GrenadeDeath(Vector3 pos){
        if(diedOfGrenade) return;

        diedOfGrenade = true;

        GetComponent<ZombieRagdoll>().SetGrenadePosition(pos);
        
        if (OnDeath != null) OnDeath();
        if (OnRagdollDeath != null) OnRagdollDeath();
        FastPoolManager.GetPool(GetComponent<ZombieInformation>().ZombiePoolNumber,null,false).FastDestroy(gameObject);
    }
    
    
    /// <summary>
    /// Returns the zombie to its pool without raising any event.
    /// </summary>
    public void deathEnd(){
        FastPoolManager.GetPool(GetComponent<ZombieInformation>().ZombiePoolNumber,null,false).FastDestroy(gameObject);
    }
    
    
    /// <summary>
    /// Arena health is 150 + 150·difficulty + (wave − 1)·(25·difficulty + 50), so difficulty 1 at
    /// wave 3 gives 150 + 150 + 2·75 = 450. Grenade handling is also reset for the new life.
    /// </summary>
    public void OnFastInstantiate(){
        if (H.EGameplayType == H.GameplayTypes.missions)
        {
            MaxHealth = H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].zombieHealth;
        }
        else
        {
            MaxHealth = 150 + (H.Difficulty * 150) + ((H.statsArena.waveLevel - 1) * (H.Difficulty * 25 + 50));
        }

        Health = MaxHealth;

        diedOfGrenade = false;
    }
    public void OnFastDestroy(){
    }
}
