using UnityEngine;

/// <summary>
/// The level's control layout and audio volumes. Volumes run 0 to 5, as the menu's statics hold
/// them, and set the listener and the sound manager's sources from 0 to 1.
/// </summary>
public class SettingsManager : MonoBehaviour
{
    public enum ControlTypeEnum { touchAutoRight, touchAutoLeft, touchManualRight, touchManualLeft, keyboardMouse }

    [HideInInspector]
    public ControlTypeEnum selectedControlType;
    [HideInInspector]
    public ControlTypeEnum ControlType;

    private void Start()
    {
        OnMasterValue(MainMenuManager.MasterValue);
        OnSoundValue(MainMenuManager.SoundValue);
        OnVoiceValue(MainMenuManager.VoiceValue);
        OnMusicValue(MainMenuManager.MusicValue);
    }

    public void OnMasterValue(float val)
    {
        MainMenuManager.MasterValue = val;
        AudioListener.volume = val / 5f;
    }

    public void OnSoundValue(float val)
    {
        MainMenuManager.SoundValue = val;
        StaticManager.instance.soundManager.effectsSource.volume = val / 5f;
    }

    public void OnVoiceValue(float val)
    {
        MainMenuManager.VoiceValue = val;
        StaticManager.instance.soundManager.voiceSource.volume = val / 5f;
    }

    public void OnMusicValue(float val)
    {
        MainMenuManager.MusicValue = val;
        StaticManager.instance.soundManager.themeSource.volume = val / 5f;
    }
}
