/*
 * Plays a zombie's moan, attack and death clips on one AudioSource, choosing between the sound
 * manager's female and male arrays by ZombieInformation.isFemale. Each enable schedules one moan
 * and starts MoanCaller, which after 1.5 s keeps moaning at random gaps until processMoan is
 * cleared on disable. Moans and attacks are skipped while a clip plays; the death sound stops
 * whatever is playing first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZombieSound : MonoBehaviour {

    private bool isFemale;

    private AudioSource audioSource;

    private bool processMoan = true;

    // Runs on every spawn, so a pooled zombie moans again in each new life.
    void OnEnable ()
    {
        processMoan = true;
        audioSource = GetComponent<AudioSource>();
        isFemale = GetComponent<ZombieInformation>().isFemale;

        // Both arguments are ints, so the delay is a whole 0, 1 or 2 seconds.
        float rndDelay = Random.Range(0, 3);
        Invoke("PlayMoanSound", rndDelay);

        StartCoroutine(MoanCaller());
    }

    IEnumerator MoanCaller()
    {
        yield return new WaitForSeconds(1.5f);
        while (processMoan)
        {
            PlayMoanSound();
            float rndDelay = Random.Range(0, 3);
            yield return new WaitForSeconds(rndDelay);
        }
    }

    private void OnDisable()
    {
        processMoan = false;
        StopCoroutine(MoanCaller());
    }

    void PlayMoanSound()
    {
        if (audioSource.isPlaying)
        {
            return;
        }

        if (isFemale)
        {
            // The int Random.Range excludes the array length, so the index is in range as long as
            // the array is not empty.
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zf_Moan.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zf_Moan[indexRnd];
        }
        else
        {
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zm_Moan.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zm_Moan[indexRnd];
        }

        audioSource.Play();
    }

    public void PlayDeathSound()
    {
        audioSource.Stop();

        if (isFemale)
        {
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zf_Death.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zf_Death[indexRnd];
        }
        else
        {
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zm_Death.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zm_Death[indexRnd];
        }

        audioSource.Play(); 
    }

    public void PlayAttackSound()
    {
        if (audioSource.isPlaying)
        {
            return;
        }

        if (isFemale)
        {
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zf_Attack.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zf_Attack[indexRnd];
        }
        else
        {
            int indexRnd = Random.Range(0, StaticManager.instance.soundManager.Zm_Attack.Length);
            audioSource.clip = StaticManager.instance.soundManager.Zm_Attack[indexRnd];
        }

        audioSource.Play();
    }
}
