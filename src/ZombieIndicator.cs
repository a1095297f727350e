/*
 * Pairs each spawned zombie with a screen indicator from pool 5044, parented under the shared
 * indicator panel, and links it to the zombie's transform and health. Each frame the indicator is
 * told to update only while the zombie is not visible. On death the indicator is hidden, unlinked
 * and returned to the same pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieIndicator : MonoBehaviour, IFastPoolItem{

    private CheckIfVisible VisibleChecker;

    private GameObject connectedIndicator;
    private IndicatorBehavior connectedIndicatorBehavior;

    void OnEnable(){
        GetComponent<ZombieHealth>().OnDeath += OnDeath;
        // Visibility comes from the first CheckIfVisible found on this object or its children.
        VisibleChecker = transform.GetComponentInChildren<CheckIfVisible>();
    }

    void OnDisable()
    {
        GetComponent<ZombieHealth>().OnDeath -= OnDeath;
    }

    void OnDeath()
    {
        if (connectedIndicator != null && connectedIndicatorBehavior != null)
        {
            connectedIndicatorBehavior._canvasGroup.alpha = 0f;
            connectedIndicatorBehavior.SourceZombie = null;

            FastPoolManager.GetPool(5044, null, false).FastDestroy(connectedIndicator);
        }
    }

    void Update()
    {
        if (connectedIndicator != null && connectedIndicatorBehavior != null)
        {
            if (VisibleChecker.isVisible)
            {
                connectedIndicatorBehavior.UpdateThisBehavior = false;
            }
            else
            {
                connectedIndicatorBehavior.UpdateThisBehavior = true;
            }
        }
    }



    public void OnFastInstantiate()
    {
        connectedIndicator = FastPoolManager.GetPool(5044, null, false).FastInstantiate(StaticManager.instance.panelIndicator);
        connectedIndicatorBehavior = connectedIndicator.GetComponent<IndicatorBehavior>();

        connectedIndicatorBehavior.SourceZombie = transform;
        connectedIndicatorBehavior.SourceZombieHealth = transform.GetComponent<ZombieHealth>();
    }
    public void OnFastDestroy()
    {
    }
}
