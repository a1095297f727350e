using UnityEngine;

/// <summary>
/// The player's input into UFPS: manual fire and reload from the touch buttons, auto fire at a
/// zombie under the crosshair within the weapon's range, and grenade throws. It tells the HUD what
/// the crosshair is on.
/// </summary>
public class PlayerInput : MonoBehaviour
{
    public delegate void CrosshairDelegate(bool val);

    public static event CrosshairDelegate OnCrosshairEnemy;
    public static event CrosshairDelegate OnCrosshairRange;

    [HideInInspector]
    public float autoFireDistance;
    public float grenadeThrowForce = 12f;

    private vp_FPPlayerEventHandler events;
    private bool onEnemy;
    private bool inRange;

    private void Awake()
    {
        events = GetComponent<vp_FPPlayerEventHandler>();
    }

    public void ManualFireDown()
    {
        events.Attack.TryStart();
    }

    public void ManualFireUp()
    {
        events.Attack.Stop();
    }

    public void ManualReloadClick()
    {
        events.Reload.TryStart();
    }

    public void AttackStop()
    {
        events.Attack.Stop();
    }

    public void TryGrenade()
    {
        if (H.grenadeAmountInGame <= 0)
            return;
        H.grenadeAmountInGame--;
        H.statsGameplay.grenadeUsed++;

        Transform view = vp_LocalPlayer.Camera.transform;
        GameObject grenade = Instantiate(StaticManager.instance.gameManager.__Grenade, view.position + view.forward, view.rotation);
        grenade.GetComponent<Rigidbody>().AddForce(view.forward * grenadeThrowForce, ForceMode.Impulse);
        StaticManager.instance.interfaceManager.UpdateGrenadeAmountText();
    }

    private void Update()
    {
        Transform view = vp_LocalPlayer.Camera.transform;
        RaycastHit hit;
        bool enemy = Physics.Raycast(view.position, view.forward, out hit, Mathf.Infinity, vp_Layer.Mask.ZombieBodyMask, QueryTriggerInteraction.Ignore);
        bool range = enemy && hit.distance <= autoFireDistance;

        if (enemy != onEnemy)
        {
            onEnemy = enemy;
            if (OnCrosshairEnemy != null)
                OnCrosshairEnemy(enemy);
        }
        if (range != inRange)
        {
            inRange = range;
            if (OnCrosshairRange != null)
                OnCrosshairRange(range);
        }

        // Auto fire shoots only at a zombie in range, and only while the match is on.
        if (StaticManager.instance.autoFire && !H.Paused && H.ESuccess == H.SuccessTypes.unknown)
        {
            if (range)
                events.Attack.TryStart();
            else
                events.Attack.Stop();
        }
    }
}
