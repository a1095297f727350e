/*
 * A shootable prize with twice the zombie health for the current level and difficulty, and a
 * health bar under its first child that turns with the camera's yaw each frame. Damage arrives as
 * a boxed BulletDamageInfo and either recolours and shrinks the bar or, at zero, runs Die. Die
 * hides the bar, turns off the collider, counts the prize and awards the level's money prize. It
 * then plays a spin, lift and punch tween before deactivating the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PrizeHealth : MonoBehaviour
{
    private float MaxHealth;
    public float Health { get; set; }

    private Image healthbar;
    private Transform canvas;
    private Color orange;
    private Vector3 tempRot;

    private void Awake()
    {
        Health = H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].zombieHealth * 2;     //CAREFUL: when referencing array, respect array indexation!
        // Health and MaxHealth are set only here, so nothing shown refills them if the object is
        // enabled again.
        MaxHealth = Health;
        canvas = transform.GetChild(0);     //this is here instead of OnEnable, due to zombie spawn weirdness
        healthbar = canvas.GetChild(0).GetChild(0).GetComponent<Image>();      //green bar- color is adjusted in UpdateHealthBar()
        orange = new Color(1, 0.7254902f, 0);
        UpdateHealthBar();
    }

    private void Update()
    {
        tempRot = vp_LocalPlayer.Camera.transform.eulerAngles;
        // Zeroing pitch and roll keeps only the camera's yaw, so the bar faces the player but
        // stays upright.
        tempRot.x = 0;
        tempRot.z = 0;
        canvas.rotation = Quaternion.Euler(tempRot);
    }

    public void DamageZombie(object _b)
    {
        // The argument must hold a BulletDamageInfo, or the cast throws.
        BulletDamageInfo b = (BulletDamageInfo)_b;
        if (Health < 0)
            return;
        Health -= b.damageAmount;
        if (Health <= 0f)
            Die();
        else
            Hit();
    }

    public void Hit()
    {
        UpdateHealthBar();
    }

    private void UpdateHealthBar()
    {
        // The checks are strict: 50 of 100 gives 0.5, which is orange, and 30 of 100 gives exactly
        // 0.3, which is red.
        if (Health / MaxHealth > 0.6f)
            healthbar.color = Color.green;
        else if (Health / MaxHealth > 0.3f)
            healthbar.color = orange;
        else
            healthbar.color = Color.red;
        // The bar's width scales with the health fraction, so 0.25 leaves a quarter-width red bar.
        healthbar.rectTransform.localScale = new Vector3(Health / MaxHealth, 1, 1);
    }

    public void Die()
    {
        canvas.gameObject.SetActive(false);
        GetComponent<Collider>().enabled = false;
        H.statsGameplay.prizeFound++;

        StaticManager.instance.interfaceManager.GenericUp(1, 0, H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].moneyPrize);        //add money
        StartCoroutine(DieEnum());
    }

    IEnumerator DieEnum()
    {
        // initTr is the same Transform, not a copy, so each later read of its angles or position
        // gets the values the tweens have reached so far, not the starting ones.
        Transform initTr = transform;
        transform.DOMoveY(transform.position.y + 0.3f, 0.45f);      //up 1
        transform.DORotate(initTr.eulerAngles + new Vector3(0, 90, 0), 0.15f, RotateMode.FastBeyond360);      //right 1
        yield return new WaitForSeconds(0.15f);
        transform.DORotate(initTr.eulerAngles + new Vector3(0, 180, 0), 0.15f, RotateMode.FastBeyond360);      //right 2
        yield return new WaitForSeconds(0.15f);
        transform.DORotate(initTr.eulerAngles + new Vector3(0, 270, 0), 0.15f, RotateMode.FastBeyond360);      //right 3
        yield return new WaitForSeconds(0.15f);
        transform.DOMoveY(initTr.position.y, 0.3f);             //down 1
        transform.DORotate(initTr.eulerAngles + new Vector3(0, 180, 0), 0.15f, RotateMode.FastBeyond360);      //right 4
        yield return new WaitForSeconds(0.15f);
        transform.DORotate(initTr.eulerAngles + new Vector3(0, 90, 0), 0.15f, RotateMode.FastBeyond360);      //right 5
        yield return new WaitForSeconds(0.15f);
        // The 0.2 second wait matches the punch length, so the object turns off after the punch
        // ends.
        transform.DOPunchScale(1.03f * initTr.localScale, 0.2f);
        StaticManager.instance.soundManager.PlayPrizeSound();
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
    }
}
