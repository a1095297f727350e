using DG.Tweening;
using UnityEngine;

/// <summary>
/// A notice in the stack under the HUD: the newest shows at the bottom and pushes the older ones
/// up. Type 0 is a painkiller, type 1 an ammo pickup for the primary (index 0) or secondary weapon.
/// </summary>
public class GenericDown : GenericInfo
{
    public void Reset()
    {
        canv.DOKill();
        canv.alpha = 0f;
        posIndex = 2;
        rect.position = downBottomPos;
    }

    public void PushUp()
    {
        if (posIndex > 0)
            posIndex--;
        rect.position = posIndex == 1 ? downMiddlePos : downTopPos;
    }

    public void Show(int type, int amount, int index, bool isFull)
    {
        if (type == 0)
        {
            icon.sprite = healthIcon;
            text.text = "+20 HEALTH";
        }
        else
        {
            icon.sprite = H.D.weapons[index == 0 ? H.D.primaryWeapon : H.D.secondaryWeapon].spriteIcon;
            text.text = isFull ? "AMMO FULL" : "+" + amount + " AMMO";
        }
    }
}
