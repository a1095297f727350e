/*
 * A pooled HUD indicator that points toward a zombie. Each physics step it hides itself in four
 * cases: the zombie is gone or dead, UpdateThisBehavior is off, the outcome is no longer unknown,
 * or the player is beyond the configured distance. Otherwise closeness drives its alpha and colour
 * curves, and its z rotation follows the zombie's horizontal bearing relative to the camera.
 * OnFastInstantiate loads the distance and gradient, and health events resize the image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class IndicatorBehavior : MonoBehaviour, IFastPoolItem
{

    public bool isBig;

    [HideInInspector]
    public Transform SourceZombie;

    [HideInInspector]
    public CanvasGroup _canvasGroup;
    private Image _image;
    private float _dist;
    private Gradient _col;

    [HideInInspector]
    public ZombieHealth SourceZombieHealth;

    [HideInInspector]
    public bool UpdateThisBehavior;


    private void Awake ()
    {
        _canvasGroup = GetComponent<CanvasGroup>();
        _image = _canvasGroup.transform.GetChild(0).GetChild(0).GetComponent<Image>();
    }


    void FixedUpdate ()
    {
        // The null check comes first, so a missing zombie never reaches the health read.
        if ( (SourceZombie == null) || (SourceZombieHealth.Health <= 0f ))
        {
            _canvasGroup.alpha = 0f;
            return;
        }
        
        UpdateIndicatorPosition();
    }


    void UpdateIndicatorPosition ()
    {
        if(!UpdateThisBehavior || H.ESuccess != H.SuccessTypes.unknown)
        {
            _canvasGroup.alpha = 0f;
            return;
        }

        if (SourceZombie == null)
        {
            return;
        }

        float dist = Vector3.Distance(vp_LocalPlayer.Position, SourceZombie.position);
        if(dist > _dist)
        {
            _canvasGroup.alpha = 0f;
            return;
        }

        // Example: with _dist 20 and dist 5, both curves are sampled at 1 − 5/20 = 0.75, so a
        // closer zombie samples nearer 1.
        _canvasGroup.alpha = StaticManager.instance.indicatorAlphaRef.Evaluate(1f - dist / _dist);
        _image.color = _col.Evaluate(1f - dist / _dist);

        Vector3 CameraForward= vp_LocalPlayer.Camera.transform.forward;
        Vector3 UpDirection = SourceZombie.position - vp_LocalPlayer.Position;
        Vector3 EulerAngles = transform.localEulerAngles;

        // Only the horizontal bearing counts. Vector3.Angle gives an unsigned 0–180, and the cross
        // product's component along camera up, with its sign flipped, is passed with it to
        // AngleCircumference to get the final z.
        UpDirection.y = 0;
        UpDirection.Normalize();
        float rotAngle = Vector3.Angle(UpDirection , CameraForward);

        Vector3 Cross = Vector3.Cross(CameraForward, UpDirection);

        Vector3 cameraUp = vp_LocalPlayer.Camera.transform.up;
        float CrossDot = -1*Vector3.Dot(Cross,cameraUp);
        
        rotAngle = StaticManager.AngleCircumference(CrossDot , rotAngle);

        EulerAngles.z = rotAngle;

        transform.localRotation = Quaternion.Euler(EulerAngles);
    }


    void OnHealthLow ()
    {
        RectTransform rt = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
        // Low health grows the image to 160×146 over 0.2 s, and normal health returns it to
        // 120×110.
        rt.DOSizeDelta(new Vector2(160f, 146f), 0.2f);
    }

    void OnHealthNormal ()
    {
        RectTransform rt = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
        rt.DOSizeDelta(new Vector2(120f, 110f), 0.2f);
    }


    void OnEnable ()
    {
        _canvasGroup.alpha = 0f;
        // Subscribed only while enabled, so inactive pooled indicators get no resize calls.
        InterfaceManager.HealthIsLow += OnHealthLow;
        InterfaceManager.HealthIsNormal += OnHealthNormal;
    }

    void OnDisable ()
    {
        InterfaceManager.HealthIsLow -= OnHealthLow;
        InterfaceManager.HealthIsNormal -= OnHealthNormal;
    }


    public void OnFastDestroy ()
    {
    }

    public void OnFastInstantiate ()
    {
        _canvasGroup.alpha = 0f;
        // _dist and _col are set only here, so this must run before UpdateIndicatorPosition first
        // reaches the distance test.
        _dist = StaticManager.instance.indicatorDistance;
        _col = StaticManager.instance.indicatorColor;
    }
}
