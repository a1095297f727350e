/*
 * Turns a 2D navigation arrow toward a world target and tilts a 3D arrow mesh to match. Start
 * waits three frames, then, only outside arena mode and for destroy, power or supply missions,
 * enables mesh writes and calls UpdateBehavior every 0.2 s. Each call sets this transform's z to
 * the target's horizontal bearing relative to the camera. UpdateMeshRotation then picks one of
 * eight 45-degree sectors of that z and starts 0.19 s DOTween tweens of tempX, tempY and tempZ
 * toward angles set for that sector. Update copies those values onto arrowMesh every frame, so the
 * mesh follows the tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class NavArrowBehavior : MonoBehaviour
{
    [HideInInspector]
    public Vector3 arrowTarget;

    [HideInInspector]
    public bool UpdateThisBehavior;

    [HideInInspector]
    public Transform arrowMesh;

    /// <summary>
    /// Stays false when Start exits early, so Update never writes to the mesh in those modes.
    /// </summary>
    private bool UpdateMesh;

    private Vector3 tempMeshRot = new Vector3(0, 0, 0);

    private int arrowQuarter;
    private float z;
    /// <summary>
    /// Slightly shorter than the 0.2 s repeat, so each tween nearly finishes before the next one
    /// starts.
    /// </summary>
    private float tweenTime = 0.19f;

    /// <summary>
    /// The mesh's current Euler angles; the tweens animate them and Update applies them.
    /// </summary>
    private float tempX;
    private float tempY;
    private float tempZ;

    /// <summary>
    /// Tween targets for the current sector.
    /// </summary>
    private float tempF_X;
    private float tempF_Y;
    private float tempF_Z;



    private IEnumerator Start()
    {

        yield return null;
        yield return null;
        yield return null;

        // Arena mode, or any mission type other than destroy, power and supply, leaves the arrow
        // idle.
        if(H.EGameplayType == H.GameplayTypes.arena || (H.EMissionType != H.MissionTypes.destroy && H.EMissionType != H.MissionTypes.power && H.EMissionType != H.MissionTypes.supply))
        {
            yield break;
        }

        UpdateMesh = true;

        InvokeRepeating("UpdateBehavior", 0.2f, 0.2f);
    }


    void Update()
    {
        if(UpdateMesh)
        {
            tempMeshRot.x = tempX;
            tempMeshRot.y = tempY;
            tempMeshRot.z = tempZ;

            arrowMesh.eulerAngles = tempMeshRot;
        }
    }


    private void UpdateBehavior()
    {
        // Same bearing math as the zombie indicator: y is zeroed before normalising, and the
        // signed cross term lets AngleCircumference separate left from right.
        Vector3 CameraForward= vp_LocalPlayer.Camera.transform.forward;
        Vector3 UpDirection = arrowTarget - vp_LocalPlayer.Position;
        Vector3 EulerAngles = transform.localEulerAngles;

        UpDirection.y = 0;
        UpDirection.Normalize();
        float rotAngle = Vector3.Angle(UpDirection , CameraForward);

        Vector3 Cross = Vector3.Cross(CameraForward, UpDirection);

        Vector3 cameraUp = vp_LocalPlayer.Camera.transform.up;
        float CrossDot = -1*Vector3.Dot(Cross,cameraUp);
        
        rotAngle = StaticManager.AngleCircumference(CrossDot , rotAngle);

        EulerAngles.z = rotAngle;

        transform.localRotation = Quaternion.Euler(EulerAngles);

        UpdateMeshRotation();
    }


    private void UpdateMeshRotation()
    {
        //get initial values
        tempMeshRot = arrowMesh.eulerAngles;
        // The tweens start from the mesh's current angles, which Unity reports in 0–360, so the
        // comparisons with 20, 340 and similar values below work on that range.
        tempX = tempMeshRot.x;
        tempY = tempMeshRot.y;
        tempZ = tempMeshRot.z;

        z = transform.localRotation.eulerAngles.z;


        // These loops keep z in (0, 360), so exactly one half-open sector below matches.
        while(z < 0)
        {
            z += 360f;
        }
        while(z >= 360f)
        {
            z -= 360f;
        }

        //run through possibilities
        if(z.IsBetween(0, 45))
        {
            //20 to 0
            tempF_X = 20f;
            // Example for z = 30: x tweens to 20, y to 150, and z, unless it is near 0, to 360 −
            // 30/2.25 ≈ 346.7.
            DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            
            //180 > 
            tempF_Y = 180f - z;
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);
            
            //360 > 360 - (z / 2.25)
            if(tempZ == 0f || tempZ < 20f)
            {
                // A float tween from below 20 up to about 347 would sweep almost a full turn.
                // Instead z is set to 359.9 and applied now, and the tween toward the target
                // starts on the next 0.2 s call.
                tempZ = 359.9f;
                tempMeshRot.z = tempZ;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                tempF_Z = 360f - (z / 2.25f);
                DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
            }
        }
        else if(z.IsBetween(45, 90))
        {
            //20 - (z - 45) / 2.25 to 0
            if(tempX > 340f)
            {
                // An x above 340 sits just under 360, so it is set to 0.01 instead of tweening
                // down through about 340 degrees to a target of 20 or less.
                tempX = 0.01f;
                tempMeshRot.x = tempX;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                // Example for z = 67.5: x goes to 20 − 22.5/2.25 = 10, y to 135 − 22.5 = 112.5,
                // and z to 340 − 22.5/4.5 = 335.
                tempF_X = 20f - ((z - 45f) / 2.25f);
                DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            }
            
            //135 - (z - 45) to 45
            tempF_Y = 135f - ( z - 45f );
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);
            
            //340 - (z - 45) / 4.5 to 340
            tempF_Z = 340f - ((z - 45f) / 4.5f);
            DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
        }
        else if(z.IsBetween(90, 135))
        {
            //360 - (z - 90) / 2.25 to 340
            if(tempX < 20f)
            {
                // An x below 20 is set to 359.9 first, so the later tween toward 360 − (z −
                // 90)/2.25, which runs from 360 to 340, stays short.
                tempX = 359.9f;
                tempMeshRot.x = tempX;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                // Example for z = 112.5: x goes to 350, y to 67.5, and z to 330 + 22.5/4.5 = 335.
                tempF_X = 360f - ( ( z - 90f ) / 2.25f );
                DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            }
            
            //90 - (z - 90) to 0
            tempF_Y = 90f - ( z - 90f );
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);

            //330 + (z - 90) / 4.5 to 340
            tempF_Z = 330f + ( (z - 90f) / 4.5f );
            DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
        }
        else if(z.IsBetween(135, 180))
        {
            //340 to 360
            tempF_X = 340f;
            DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);

            //0.01 to 45 - (z - 135)
            if(tempY > 315f)
            {
                // A y above 315 is near 360, so it is set to 0.01 before tweens toward 45 − (z −
                // 135), which runs from 45 down to 0.
                tempY = 0.01f;
                tempMeshRot.y = tempY;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                tempF_Y = 45f - ( z - 135f );
                DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);
            }
            
            //340 + (z - 135) / 2.25 to 360
            if(tempZ < 20f || tempZ == 0f)
            {
                // A z below 20 is set to 359.9 before tweens toward 340 + (z − 135)/2.25. Example
                // for z = 157.5: y goes to 22.5 and z to 350.
                tempZ = 359.9f;
                tempMeshRot.z = tempZ;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                tempF_Z = 340f + ( (z - 135f) / 2.25f );
                DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
            }
        }
        else if(z.IsBetween(180, 225))
        {
            //340 to 360 - (z - 180) / 2.25
            tempF_X = 340f;
            DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            
            //359.9 to 360 - (z - 180)
            if(tempY < 45f)
            {
                // A y below 45 lies just past 0, so it is set to 359.9 before tweens toward 360 −
                // (z − 180).
                tempY = 359.9f;
                tempMeshRot.y = tempY;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                tempF_Y = 360f - ( z - 180f);
                DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);
            }
           
            //340 to 0.01 + (z - 180) / 2.25
            if(tempZ == 360f || tempZ > 340f)
            {
                // Unlike the other wrap cases, the tween still starts in this same call, from 0.01
                // toward (z − 180)/2.25. Example for z = 202.5: z goes to 10 and y to 337.5.
                tempZ = 0.01f;
                tempMeshRot.z = tempZ;
                arrowMesh.eulerAngles = tempMeshRot;
            }

            tempF_Z = (z - 180f) / 2.25f;
            DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
        }
        else if(z.IsBetween(225, 270))
        {
            //340 + (z - 225) / 2.25 to 360
            if(tempX < 20f || tempX == 0f)
            {
                // An x below 20 is set to 359.9 before tweens toward 340 + (z − 225)/2.25, which
                // runs from 340 to 360.
                tempX = 359.9f;
                tempMeshRot.x = tempX;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                // Example for z = 247.5: x goes to 350, y to 292.5, and z to 20 + 22.5/4.5 = 25.
                tempF_X = 340f + ( (z - 225f) / 2.25f );
                DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            }

            //315 - (z - 225) to 270
            tempF_Y = 315f - (z - 225f);
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);

            //20 + (z - 225) / 4.5 to 30
            tempF_Z = 20f + ((z - 225f) / 4.5f);
            DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
        }
        else if(z.IsBetween(270, 315))
        {
            //0.01 to (z - 270) / 2.25
            if(tempX == 0f || tempX > 340f)
            {
                // An x at 0 or above 340 is set to 0.01 without tweening; otherwise x tweens
                // toward (z − 270)/2.25, which runs from 0 to 20.
                tempX = 0.01f;
                tempMeshRot.x = tempX;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                // Example for z = 292.5: x goes to 10, y to 247.5, and z to 30 − 22.5/4.5 = 25.
                tempF_X = (z - 270f) / 2.25f;
                DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            }

            //270 - (z - 270) to 225
            tempF_Y = 270f - (z - 270f);
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);

            //30 - (z - 270) / 4.5 to 20
            tempF_Z = 30f - ( (z - 270f) / 4.5f);
            DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
        }
        else if(z.IsBetween(315, 360))
        {
            //20 to 0.01
            tempF_X = 20f;
            // Example for z = 337.5: x goes to 20, y to 202.5, and z, unless it is wrapped, to 10.
            DOTween.To(() => tempX, x => tempX = x, tempF_X, tweenTime);
            
            //225 - (z - 315) to 180 
            tempF_Y = 225f - (z - 315f);
            DOTween.To(() => tempY, x => tempY = x, tempF_Y, tweenTime);

            //0.01 to 20 - (z - 315) / 2.25
            if(tempZ == 0f || tempZ > 340f)
            {
                // A z at 0 or above 340 is set to 0.01 without tweening; otherwise z tweens toward
                // 20 − (z − 315)/2.25.
                tempZ = 0.01f;
                tempMeshRot.z = tempZ;
                arrowMesh.eulerAngles = tempMeshRot;
            }
            else
            {
                tempF_Z = 20f - ((z - 315f) / 2.25f);
                DOTween.To(() => tempZ, x => tempZ = x, tempF_Z, tweenTime);
            }
        }
    }


    public void SetArrowTarget (Vector3 val)
    {
        // The next 0.2 s UpdateBehavior call picks this up.
        arrowTarget = val;
    }
    


}
