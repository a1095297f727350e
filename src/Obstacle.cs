/*
 * A barricade whose health (0–100) falls at 20 per second while any demolisher is active and rises
 * at 20 per second while it is being repaired; repair wins when both apply. Health is split into
 * five bands, with bounds at 1, 26, 51 and 76. Entering a new band calls MakeObstacleCount, which
 * fires a Remove or Repair trigger on one of four child Animators and records the new count.
 * Reaching zero raises OnVaultable when it has a listener.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    /// <summary>
    /// The Animators on children 0–3. Demolition removes obst_1 first and obst_4 last, and repair
    /// restores them in the reverse order.
    /// </summary>
    private Animator obst_1, obst_2, obst_3, obst_4;
    
    /// <summary>
    /// Counts the active demolishers; Demolish stays on until every SetDemolish(true) has a
    /// matching false.
    /// </summary>
    private int demolishCount;
    private float previousHealth = 100f;
    private float health = 100f;
    private float demolishSpeed = 20f;
    private float repairSpeed = 20f;
    private int obstacleCount;

    private bool Demolish = false;
    private bool Repair = false;

    [HideInInspector]
    public bool IsVaultable = false;

    public delegate void VaultableDelegate ();
    public event VaultableDelegate OnVaultable;
    

    private void Awake ()
    {
        obst_1 = transform.GetChild(0).GetComponent<Animator>();
        obst_2 = transform.GetChild(1).GetComponent<Animator>();
        obst_3 = transform.GetChild(2).GetComponent<Animator>();
        obst_4 = transform.GetChild(3).GetComponent<Animator>();

        // Starts at 4, matching full health of 100.
        obstacleCount = 4;
    }
    

    public void SetDemolish (bool _val)
    {
        if(_val)
        {
            Demolish = true;
            demolishCount++;
        }
        else
        {
            demolishCount--;
            if(demolishCount <= 0)
            {
                Demolish = false;
            }
        }
    }

    public void SetRepair (bool _val)
    {
        if(_val)
        {
            Repair = true;
            // Repair also drives the repair UI, and only Update's repair branch sends health
            // values to it.
            StaticManager.instance.interfaceManager.ShowRepairUI();
            StaticManager.instance.interfaceManager.StartRepairAnim();
        }
        else
        {
            Repair = false;
            StaticManager.instance.interfaceManager.HideRepairUI();
            StaticManager.instance.interfaceManager.StopRepairAnim();
        }
    }
    


    void Update ()
    {
        if(Repair)
        {
            // previousHealth is captured just before the step, so CheckIfHealthChange knows which
            // band health came from.
            previousHealth = health;

            health += repairSpeed * Time.deltaTime;
            health = Mathf.Min(health, 100f);

            CheckIfHealthChange();

            StaticManager.instance.interfaceManager.UpdateRepairFillAndText(health);
        }
        else if(Demolish)
        {
            previousHealth = health;

            health -= demolishSpeed * Time.deltaTime;
            health = Mathf.Max(0f, health);

            CheckIfHealthChange();
        }
    }

    private void CheckIfHealthChange ()
    {
        // Each branch fires only on entering its band, so a step that stays inside one band
        // changes nothing. Example: health falling from 26.3 to 25.9 enters the 1–26 band and
        // calls MakeObstacleCount(1).
        if(health < 1f && previousHealth >= 1f)
        {
            MakeObstacleCount(0);
        }
        else if(health >= 1f && health < 26f && (previousHealth < 1f || previousHealth >= 26f))
        {
            MakeObstacleCount(1);
        }
        else if(health >= 26f && health < 51f && (previousHealth < 26f || previousHealth >= 51f))
        {
            MakeObstacleCount(2);
        }
        else if(health >= 51f && health < 76f && (previousHealth < 51f || previousHealth >= 76f))
        {
            MakeObstacleCount(3);
        }
        else if(health >= 76f && previousHealth < 76f)
        {
            MakeObstacleCount(4);
        }
    }


    private void MakeObstacleCount (int c)
    {
        // IsVaultable becomes true only when OnVaultable has a subscriber; any nonzero band clears
        // it.
        if(c == 0)
        {
            if(OnVaultable != null)
            {
                IsVaultable = true;
                OnVaultable();
            }
        }
        else
        {
            IsVaultable = false;
        }

        switch (c)
        {
            case 0:
                obst_4.SetTrigger("Remove");
                break;
            case 1:
                // Band 1 is reached either by repair from 0, which restores obst_4, or by
                // demolition from 2, which removes obst_3; the previous obstacleCount tells which.
                if(obstacleCount == 0)
                {
                    obst_4.SetTrigger("Repair");
                }
                else if(obstacleCount == 2)
                {
                    obst_3.SetTrigger("Remove");
                }
                break;
            case 2:
                if(obstacleCount == 1)
                {
                    obst_3.SetTrigger("Repair");
                }
                else if(obstacleCount == 3)
                {
                    obst_2.SetTrigger("Remove");
                }
                break;
            case 3:
                if(obstacleCount == 2)
                {
                    obst_2.SetTrigger("Repair");
                }
                else if(obstacleCount == 4)
                {
                    obst_1.SetTrigger("Remove");
                }
                break;
            case 4:
                // Band 4 is entered only from below, so only Repair fires here; likewise case 0
                // only removes.
                obst_1.SetTrigger("Repair");
                break;
        }

        // Stored after the switch, so the next band change can tell its direction from the old
        // count.
        obstacleCount = c;
    }


}
