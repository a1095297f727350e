using UnityEngine;

/// <summary>
/// The trigger that goes with the player: it picks up and delivers the supply crates and gas
/// containers, fills ammo while the player stands at a station, and repairs the barricade the
/// player stands at.
/// </summary>
public class PlayerInteraction : MonoBehaviour
{
    /// <summary>
    /// True while the player stands at an ammo station that may fill; an emptied station clears it.
    /// </summary>
    [HideInInspector]
    public bool check;

    private AmmoFill station;
    private Obstacle barricade;

    private void Update()
    {
        transform.position = vp_LocalPlayer.Position;
        // Shots fired at the station drop the reserves below their caps again, so filling resumes.
        if (check && station != null)
            station.StartFilling();
    }

    private void OnTriggerEnter(Collider other)
    {
        GameManager gameManager = StaticManager.instance.gameManager;
        if (other.CompareTag("SupplyCrate"))
        {
            gameManager.SupplyPickedUp();
        }
        else if (other.CompareTag("SupplyTarget"))
        {
            gameManager.SupplyDelivered();
        }
        else if (other.CompareTag("GasContainer"))
        {
            gameManager.PowerPickedUp();
        }
        else if (other.CompareTag("Generator"))
        {
            gameManager.PowerDelivered();
        }
        else if (other.GetComponentInParent<AmmoFill>() != null)
        {
            station = other.GetComponentInParent<AmmoFill>();
            check = true;
        }
        else if (other.GetComponentInParent<Obstacle>() != null)
        {
            barricade = other.GetComponentInParent<Obstacle>();
            barricade.SetRepair(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (station != null && other.GetComponentInParent<AmmoFill>() == station)
        {
            check = false;
            station.StopFilling();
            station.HideFillingUI();
            station = null;
        }
        else if (barricade != null && other.GetComponentInParent<Obstacle>() == barricade)
        {
            barricade.SetRepair(false);
            barricade = null;
        }
    }
}
