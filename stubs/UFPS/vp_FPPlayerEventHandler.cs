// Stand-in for UFPS's player event handler (vp_FPPlayerEventHandler) and its event types: the
// Attack and Reload activities and the SetWeaponByName attempt, which the weapon handler answers.
using System;
using UnityEngine;

/// <summary>Something the player does for a while: started, then stopped.</summary>
public class vp_Activity
{
    public bool Active { get; private set; }

    public bool TryStart()
    {
        if (Active)
            return false;
        Active = true;
        return true;
    }

    public void Stop() => Active = false;
}

/// <summary>An attempt that a handler accepts or refuses.</summary>
public class vp_Attempt<T>
{
    internal Func<T, bool> handler;

    public bool Try(T argument) => handler != null && handler(argument);
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public vp_Activity Attack = new vp_Activity();
    public vp_Activity Reload = new vp_Activity();
    public vp_Attempt<string> SetWeaponByName = new vp_Attempt<string>();
}

/// <summary>
/// The player's movement from the touch controls: a joystick walks the player where it looks, a
/// touchpad turns it.
/// </summary>
public class vp_FPController : MonoBehaviour
{
    public float WalkSpeed = 4;
    /// <summary>Degrees a second for each unit of touchpad sensitivity.</summary>
    public float TurnSpeed = 22.5f;

    private void Update()
    {
        foreach (TouchControlsKit.TCKTouchpad pad in FindObjectsOfType<TouchControlsKit.TCKTouchpad>())
            transform.Rotate(0, pad.axes.x * TurnSpeed * Time.deltaTime, 0);
        foreach (TouchControlsKit.TCKJoystick stick in FindObjectsOfType<TouchControlsKit.TCKJoystick>())
            transform.position += transform.rotation * new Vector3(stick.axes.x, 0, stick.axes.y) * WalkSpeed * Time.deltaTime;
    }
}
