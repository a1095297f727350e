using UnityEngine;

/// <summary>
/// The level's sounds: the zombie voices the zombies pick from, the effect and voice clips the
/// scripts play, and the game theme.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip[] Zm_Moan, Zf_Moan, Zm_Death, Zf_Death, Zm_Attack, Zf_Attack;

    public AudioSource effectsSource;
    public AudioSource voiceSource;
    public AudioSource themeSource;

    public AudioClip ammoFillClosed, prize, moneyPickup, ammoPickup, missionObjectAction, menuButton, moneyCount;
    public AudioClip finish, won, lost;

    private void Start()
    {
        themeSource.loop = true;
        themeSource.Play();
    }

    void PlayEffect(AudioClip clip)
    {
        effectsSource.clip = clip;
        effectsSource.Play();
    }

    void PlayVoice(AudioClip clip)
    {
        voiceSource.clip = clip;
        voiceSource.Play();
    }

    public void PlayAmmoFillClosedSound()
    {
        PlayEffect(ammoFillClosed);
    }

    public void PlayPrizeSound()
    {
        PlayEffect(prize);
    }

    public void PlayMoneyPickup()
    {
        PlayEffect(moneyPickup);
    }

    public void PlayAmmoPickup()
    {
        PlayEffect(ammoPickup);
    }

    public void PlayMissionObjectAction()
    {
        PlayEffect(missionObjectAction);
    }

    public void PlayMenuButton()
    {
        PlayEffect(menuButton);
    }

    public void PlayMoneyCount()
    {
        PlayEffect(moneyCount);
    }

    public void PlayFinishSound()
    {
        PlayVoice(finish);
    }

    public void PlayWonSound()
    {
        PlayVoice(won);
    }

    public void PlayLostSound()
    {
        PlayVoice(lost);
    }

    public void StopGameTheme()
    {
        themeSource.Stop();
    }

    /// <summary>
    /// The pause menu silences the game; its own button clicks still play on the effects source.
    /// </summary>
    public void PauseAudio()
    {
        themeSource.Pause();
        voiceSource.Pause();
    }

    public void ResumeAudio()
    {
        themeSource.UnPause();
        voiceSource.UnPause();
    }
}
