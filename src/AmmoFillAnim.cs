/*
 * Plays the station's closing animation: after 0.35 s the cover (child 2) tweens 78 degrees
 * further about local x over 0.8 s, and the closed sound plays 0.7 s later, 0.1 s before the tween
 * ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class AmmoFillAnim : MonoBehaviour
{
    private Transform coverTransform;

    private GameObject fillUI;

    private void Start ()
    {
        coverTransform = transform.GetChild(2);
    }


    public void Depleted ()
    {
        StartCoroutine(DepletedEnum());
    }

    private IEnumerator DepletedEnum ()
    {
        yield return new WaitForSeconds(0.35f);

        Vector3 tempRot = coverTransform.localEulerAngles;
        tempRot.x += 78.0f;
        coverTransform.DOLocalRotate(tempRot, 0.8f);

        yield return new WaitForSeconds(0.7f);

        StaticManager.instance.soundManager.PlayAmmoFillClosedSound();
    }
}
