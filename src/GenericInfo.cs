using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the HUD's popup slots, with its icon (child 0) and text (child 1), and the places the
/// slots take, recorded from the layout.
/// </summary>
public class GenericInfo
{
    public static Vector3 downTopPos, downMiddlePos, downBottomPos, upPos;
    public static Sprite healthIcon;

    public bool available = true;
    /// <summary>0 at the top, 2 at the bottom.</summary>
    public int posIndex;
    public CanvasGroup canv;
    public RectTransform rect;

    protected Image icon;
    protected TextMeshProUGUI text;

    public void Init(RectTransform _rect)
    {
        rect = _rect;
        canv = rect.GetComponent<CanvasGroup>();
        icon = rect.GetChild(0).GetComponent<Image>();
        text = rect.GetChild(1).GetComponent<TextMeshProUGUI>();
        canv.alpha = 0f;
        if (rect.position == downMiddlePos)
            posIndex = 1;
        else if (rect.position == downBottomPos)
            posIndex = 2;
    }
}
