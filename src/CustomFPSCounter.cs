/*
 * Measures frames per second over a sampling window and shows it in a label, optionally capping
 * the frame rate. A coroutine started in Awake stores each window's rate in fps, which Update
 * copies to fpsText every frame.
 */
using TMPro;
using UnityEngine;
using System.Collections;

public class CustomFPSCounter : MonoBehaviour
{
    private int fps;
    [SerializeField]
    private TextMeshProUGUI fpsText;
    [SerializeField]
    private bool forceFPSLimit = false;
    [SerializeField]
    private float interval = 1.0f;
    [SerializeField]
    private int forcedLimit = 60;

    void Awake()
    {
        StartCoroutine(CalculateFPS());
    }

    private void Start()
    {
        if (forceFPSLimit == true)
            Application.targetFrameRate = forcedLimit;
    }

    void Update()
    {
        fpsText.text = fps.ToString();
    }

    IEnumerator CalculateFPS()
    {
        while (true)
        {
            // Capture frame-per-second
            float previousUpdateTime = Time.time;
            int previousUpdateFrames = Time.frameCount;
            yield return new WaitForSeconds(interval);
            float timeElapsed = Time.time - previousUpdateTime;
            int framesChanged = Time.frameCount - previousUpdateFrames;
            // Dividing game time by timeScale gives real time: interval 1 at timeScale 0.5 spans 2
            // real seconds, so 120 frames give 120 / 2 = 60.
            fps = (int)(framesChanged / (timeElapsed / (Time.timeScale)));
        }
    }
}
