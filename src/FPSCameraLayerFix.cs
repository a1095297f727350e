/*
 * Copies the serialized layer mask into this object's camera culling mask once, at Start.
 */
using UnityEngine;

public class FPSCameraLayerFix : MonoBehaviour
{
    [SerializeField]
    private LayerMask layers;

    private Camera thisCamera;

    void Start()
    {
        thisCamera = GetComponent<Camera>();
        thisCamera.cullingMask = layers;
    }
}
