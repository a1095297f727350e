/*
 * Picks graphics quality from the hardware at start: texture limit 2 below 600 MB of memory, 1
 * below 1350 MB, else 0; anti-aliasing off on two or fewer cores, else 8.
 */
using UnityEngine;

public class DeviceSetting : MonoBehaviour
{
    void Start()
    {
        if (SystemInfo.systemMemorySize < 600)
            QualitySettings.masterTextureLimit = 2;
        else if (SystemInfo.systemMemorySize < 1350)
            QualitySettings.masterTextureLimit = 1;
        else
            QualitySettings.masterTextureLimit = 0;


        if (SystemInfo.processorCount <= 2)
            QualitySettings.antiAliasing = 0;
        else
            QualitySettings.antiAliasing = 8;
    }
}
