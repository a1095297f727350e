using UnityEngine;

/// <summary>
/// Whether this part of the zombie is in the player camera's view.
/// </summary>
public class CheckIfVisible : MonoBehaviour
{
    [HideInInspector]
    public bool isVisible;

    private void Update()
    {
        Camera view = vp_LocalPlayer.Camera.GetComponent<Camera>();
        Vector3 p = view.WorldToViewportPoint(transform.position);
        isVisible = p.z > 0f && p.x >= 0f && p.x <= 1f && p.y >= 0f && p.y <= 1f;
    }
}
