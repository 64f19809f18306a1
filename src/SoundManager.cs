/*
 * Plays a looping-style music track with timed volume fades and exposes one-shot chimes and a
 * click for other scripts to trigger. Start silences the music and then starts a fade-in, so the
 * track rises from zero after a delay. FadeIn and FadeOut each launch a coroutine that steps the
 * volume once per frame toward a target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioSource musicTrack;
    public float fadeDuration;
    public float musicVolume;
    public AudioSource completionChime;
    public AudioSource targetChime;
    public AudioSource click;
    public int delayTimeFadeIn;

    void Start()
    {
        // Zeroing first makes the fade-in start from silence, since the coroutine lerps from
        // whatever volume it finds.
        musicTrack.volume = 0;
        FadeIn(musicTrack, fadeDuration, musicVolume);
    }

    public void FadeIn(AudioSource audioSource, float duration, float targetVolume)
    {
        StartCoroutine(StartFadeIn(audioSource, duration, targetVolume));
    }
    public void FadeOut(AudioSource audioSource, float duration, float targetVolume)
    {
        StartCoroutine(StartFadeOut(audioSource, duration, targetVolume));
    }

    private IEnumerator StartFadeIn(AudioSource audioSource, float duration, float targetVolume)
    {
        // Only fade-ins wait; the delay is whole seconds because the field is an int.
        yield return new WaitForSeconds(delayTimeFadeIn);
        float currentTime = 0;
        float start = audioSource.volume;

        // If duration is zero or negative the loop never runs and the volume stays unchanged.
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            // Mathf.Lerp clamps t to 1, so the last frame lands exactly on the target. For
            // example, with duration 2 and 0.5 s elapsed, t is 0.25.
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;

        }
        yield break;
    }
    private IEnumerator StartFadeOut(AudioSource audioSource, float duration, float targetVolume)
    {

        // Unlike the fade-in, this starts changing volume on the first frame.
        float currentTime = 0;
        float start = audioSource.volume;

        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;

        }
        yield break;
    }

    public void PlayCompletion()
    {
        completionChime.Play();
    }
    public void PlayTarget()
    {
        targetChime.Play();
    }

    public void PlayClick()
    {
        click.Play();
    }

}
