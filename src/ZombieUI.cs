/*
 * Draws a zombie's floating health bar: each frame it turns the canvas to the camera's heading,
 * then colours and scales the bar by Health over MaxHealth. The ZombieHealth death event hides the
 * canvas, and reuse from the object pool shows it again, while the crawl methods move it between
 * two fixed positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieUI : MonoBehaviour, IFastPoolItem
{
    private Image healthbar;
    private Transform canvas;
    private Color orange;

    private ZombieHealth zombieHealth;

    [SerializeField]
    private Vector3 tempRot;

    private void Awake()
    {
        zombieHealth = GetComponent<ZombieHealth>();
        zombieHealth.OnDeath += OnDeath;

        canvas = transform.FindChild("ZombieUI");
        healthbar = canvas.GetChild(0).GetChild(0).GetComponent<Image>();
        orange = new Color(1f, 0.7254902f, 0f);
    }

    void Update()
    {
        tempRot = vp_LocalPlayer.Camera.transform.eulerAngles;
        // Pitch and roll are cleared so the bar turns only with the camera's heading and stays
        // upright.
        tempRot.x = 0;
        tempRot.z = 0;
        canvas.rotation = Quaternion.Euler(tempRot);

        // Above 0.6 is green, above 0.3 is orange, and anything else is red; a fraction of exactly
        // 0.6 shows orange.
        if (zombieHealth.Health / zombieHealth.MaxHealth > 0.6f)
        {
            healthbar.color = Color.green;
        }
        else if (zombieHealth.Health / zombieHealth.MaxHealth > 0.3f)
        {
            healthbar.color = orange;
        }
        else
        {
            healthbar.color = Color.red;
        }

        healthbar.rectTransform.localScale = new Vector3(zombieHealth.Health / zombieHealth.MaxHealth, 1, 1);
    }

    public void CrawlModeTrue()
    {
        canvas.localPosition = new Vector3(-0.246f, 0.721f, 0.405f);
    }

    public void CrawlModeFalse()
    {
        canvas.localPosition = new Vector3(0, 2, 0);
    }

    public void OnFastInstantiate()
    {
        healthbar.transform.parent.parent.gameObject.SetActive(true);
    }

    void OnDeath()
    {
        healthbar.transform.parent.parent.gameObject.SetActive(false);
    }

    public void OnFastDestroy()
    { 

    }
}
