/*
 * Keeps the aim sensitivity in step across a slider, a saved ES2 value and the interface manager's
 * left and right aims. SetAimSensitivity reads the slider and saves the value, while
 * InitAimSensitivity applies a given value without saving it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputManager : MonoBehaviour
{
    #region Attributes
    [HideInInspector]
    public float AimSensitivity = 0.5f;

    /// <summary>
    /// This field is hidden from the Inspector, so code must assign it before either method runs.
    /// </summary>
    [HideInInspector]
    public Slider AimSensitivitySlider;
    #endregion

    #region AimSensitivity
    /// <summary>
    /// Mise à jour de la sensitivité du viseur
    /// </summary>
    public void SetAimSensitivity()
    {
        AimSensitivity = AimSensitivitySlider.value;
        ES2.Save<float>(AimSensitivity, "Sensitivity");
        StaticManager.instance.interfaceManager.aimLeft.sensitivity = AimSensitivity;
        StaticManager.instance.interfaceManager.aimRight.sensitivity = AimSensitivity;
    }

    /// <summary>
    /// Récupération et assignement des éléments pour InputManager
    /// </summary>
    public void InitAimSensitivity(float val)
    {
        AimSensitivity = val;
        AimSensitivitySlider.value = val;
        StaticManager.instance.interfaceManager.aimLeft.sensitivity = val;
        StaticManager.instance.interfaceManager.aimRight.sensitivity = val;
    }
    #endregion

}
