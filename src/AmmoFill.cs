/*
 * Runs an ammo refill station. StartFilling launches a coroutine that runs every frame: it keeps
 * the current weapon loaded and adds one unit to the primary and secondary reserve banks each tick
 * until both reach the interface caps. While it runs it drains a 0–100 reserve, which a radial
 * fill image shows. StopFilling clears the isFilling flag, which is mirrored in StaticManager, and
 * stops the coroutine. When the reserve reaches zero the UI hides one second later; outside arena
 * mode the station's world UI also fades, its child 1 is disabled and AmmoFillAnim plays its close
 * animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class AmmoFill : MonoBehaviour
{
    private Image outer;
    private Image fill;
    private bool isFilling = false;
    private Coroutine fillRoutine;
    private float timePassed = 0f;
    private WeaponReloader wr;
    /// <summary>
    /// Remaining supply on a 0–100 scale; filling drains it and each arena level raises it by 25.
    /// </summary>
    private float reserve = 100f;
    [HideInInspector]
    public float DepleteTime = 10f;
    /// <summary>
    /// Seconds between unit gives, so a bank below its cap gains roughly ten units per second.
    /// </summary>
    private float ammoGiveRate = 0.1f;
    private float axisZ = 0f;
    private Vector3 newRot;

    private bool debugged = false;

    private bool primaryGiving = false;
    private bool secondaryGiving = false;

    private int primaryInternal = 0;
    private int secondaryInternal = 0;



    void Awake ()
    {
        // outer (child 0/0) spins in Update, and fill (child 0/1/0) shows reserve / 100 as its
        // fillAmount.
        outer = transform.GetChild(0).GetChild(0).GetComponent<Image>();
        fill = transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>();

        fill.fillAmount = 1f;

        newRot = new Vector3(0f, 0f, 0f);

        // Only arena stations subscribe, and OnDestroy unsubscribes under the same check so the
        // static event drops this component.
        if(H.EGameplayType == H.GameplayTypes.arena)
        {
            H.OnNewArenaLevel += OnNewArenaLevel;
        }
    }

    private void OnDestroy ()
    {
        if(H.EGameplayType == H.GameplayTypes.arena)
        {
            H.OnNewArenaLevel -= OnNewArenaLevel;
        }
    }



    private void Start ()
    {
        wr = vp_LocalPlayer.WeaponHandler.transform.GetComponent<WeaponReloader>();
    }


    private void Update ()
    {
        // Spins the ring at 60 degrees per second; axisZ keeps growing and Quaternion.Euler
        // accepts any angle.
        axisZ += (60f * Time.deltaTime);
        newRot.z = axisZ;
        outer.transform.localRotation = Quaternion.Euler(newRot);
    }


    public void StartFilling ()
    {
        // Keeps a single coroutine: a second call while filling does nothing.
        if(isFilling)
        {
            return;
        }

        isFilling = true;
        StaticManager.isFilling = true;

        fillRoutine = StartCoroutine(FillAmmo());
        ShowFillingUI();
    }


    public void StopFilling ()
    {
        isFilling = false;
        StaticManager.isFilling = false;
        // Ends the running loop now, so a StartFilling in the same frame cannot run a second one.
        if (fillRoutine != null)
            StopCoroutine(fillRoutine);
    }


    private void ShowFillingUI ()
    {
        StaticManager.instance.interfaceManager.ShowFillAmmoUI(this);
    }

    public void HideFillingUI ()
    {
        StaticManager.instance.interfaceManager.HideFillAmmoUI();
    }


    private IEnumerator FillAmmo ()
    {
        while(isFilling)
        {
            //gives current weapon it's ammo if missing
            if(!wr.melee)
            {
                if(vp_LocalPlayer.Inventory.GetAmmoInCurrentWeapon() == 0 && vp_LocalPlayer.Inventory._GetCurrentWeaponInstance().Count == 0)
                {
                    vp_LocalPlayer.Inventory._GetCurrentWeaponInstance().Count = vp_LocalPlayer.Inventory._GetCurrentWeaponInstance().Capacity;
                }
            }
            else
            {
                // With a melee weapon equipped, both the primary and secondary banks are reset to
                // full capacity every frame, using the first weapon registered for each unit type.
                vp_Weapon wep = vp_LocalPlayer.Inventory.WeaponsByUnit[H.D.weapons[H.D.primaryWeapon].unit][0];
                vp_UnitBankInstance bank = vp_LocalPlayer.Inventory.GetItemInstanceOfWeapon(wep) as vp_UnitBankInstance;
                bank.Count = H.D.weapons[H.D.primaryWeapon].bank.Capacity;

                wep = vp_LocalPlayer.Inventory.WeaponsByUnit[H.D.weapons[H.D.secondaryWeapon].unit][0];
                bank = vp_LocalPlayer.Inventory.GetItemInstanceOfWeapon(wep) as vp_UnitBankInstance;
                bank.Count = H.D.weapons[H.D.secondaryWeapon].bank.Capacity;
            }


            // Each bank flagged as giving adds 0.5, so the drain rate is 0, 0.5 or 1 times
            // DepleteTime per second. The flags come from the previous tick, so nothing drains
            // until the first tick at 0.1 s.
            float amountFaster = 0f;

            if(primaryGiving)
            {
                amountFaster += 0.5f;
            }
            if(secondaryGiving)
            {
                amountFaster += 0.5f;
            }

            timePassed += Time.deltaTime;
            if(timePassed >= ammoGiveRate)
            {
                timePassed = 0f;

                primaryInternal = vp_LocalPlayer.Inventory.GetInternalUnitBank(H.PrimaryUnitType).Count;
                secondaryInternal = vp_LocalPlayer.Inventory.GetInternalUnitBank(H.SecondaryUnitType).Count;
                
                if( primaryInternal < StaticManager.instance.interfaceManager.primaryCap )
                {
                    primaryGiving = true;
                    vp_LocalPlayer.Inventory.TryGiveUnits(H.PrimaryUnitType, 1);
                }
                else
                {
                    primaryGiving = false;
                }
                
                if( secondaryInternal < StaticManager.instance.interfaceManager.secondaryCap )
                {
                    secondaryGiving = true;
                    vp_LocalPlayer.Inventory.TryGiveUnits(H.SecondaryUnitType, 1);
                }
                else
                {
                    secondaryGiving = false;
                }

                // Once both banks are full, the loop ends after this frame's yield.
                if(!primaryGiving && !secondaryGiving)
                {
                    isFilling = false;
                }
            }

            StaticManager.instance.interfaceManager.UpdateFillAmmoUI(primaryInternal, secondaryInternal);

            // Example: with DepleteTime 10 and both banks giving, the reserve loses 10 per second,
            // so 100 lasts 10 s; with one bank giving it lasts 20 s.
            reserve -= (( DepleteTime * Time.deltaTime ) * amountFaster);
            if(reserve < 0f)
            {
                // The reserve is clamped at zero, so an arena top-up starts from 0. Invoke delays
                // hiding the UI by one second.
                reserve = 0f;
                Invoke("HideFillingUI", 1f);

                GameObject.FindWithTag("PlayerHit").GetComponent<PlayerInteraction>().check = false;
                Depleted();
                isFilling = false;
            }

            fill.fillAmount = reserve / 100f;
            
            yield return null;

            if(!isFilling)
            {
                StopCoroutine( FillAmmo() );
            }
        }
    }


    private void OnNewArenaLevel ()
    {
        // Example: a reserve of 90 becomes 115, which is clamped to 100.
        reserve += 25f;

        if(reserve > 100f)
        {
            reserve = 100f;
        }
    }




    private void Depleted ()
    {
        // In arena mode the station is not closed; its UI and child 1 stay active, and only
        // OnNewArenaLevel raises the reserve again.
        if(H.EGameplayType == H.GameplayTypes.arena)
        {
            return;
        }

        DisableAmmoFillWorldSpaceUI();
        DisableAmmoFillTrigger();

        GetComponent<AmmoFillAnim>().Depleted();
    }

    private void DisableAmmoFillTrigger ()
    {
        transform.GetChild(1).gameObject.SetActive(false);
    }

    private void DisableAmmoFillWorldSpaceUI ()
    {
        transform.GetChild(0).GetComponent<CanvasGroup>().DOFade(0f, 0.3f);
    }
}
