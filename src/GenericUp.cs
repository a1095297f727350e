using DG.Tweening;
using UnityEngine;

/// <summary>
/// A money popup over the crosshair: type 0 for a headshot, type 1 for money found. It starts
/// small and clear at its place; UpTween grows it, floats it up and fades it.
/// </summary>
public class GenericUp : GenericInfo
{
    public void Reset()
    {
        canv.DOKill();
        rect.DOKill();
        canv.alpha = 0f;
        rect.position = upPos;
        rect.localScale = Vector3.one * 0.5f;
    }

    public void Show(int type, int msgType, int moneyAmount)
    {
        text.text = (type == 0 ? "HEADSHOT +" : "+") + moneyAmount + "$";
    }
}
