// Stand-in for UFPS's first-person camera (vp_FPCamera): SetRotation turns the camera's pitch and
// the player's yaw.
using UnityEngine;

public class vp_FPCamera : MonoBehaviour
{
    /// <summary>x is the pitch of the camera, y the yaw of the player it sits on.</summary>
    public void SetRotation(Vector2 eulerAngles)
    {
        transform.localEulerAngles = new Vector3(eulerAngles.x, 0, 0);
        Transform body = transform.parent ?? transform;
        body.eulerAngles = new Vector3(0, eulerAngles.y, 0);
    }
}
