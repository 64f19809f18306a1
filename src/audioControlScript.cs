/*
 * Fades a music track in and then out using two coroutines. Start silences the track and launches
 * both fades at once. Each fade waits its own delay in whole seconds, then ramps the volume
 * linearly over ten seconds, starting from whatever volume it finds when its wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class audioControlScript : MonoBehaviour
{
    public AudioSource musicTrack;
    public float musicVolume;

    public int delayTimeFadeIn;
    public int delayTimeFadeOut;

    // Start is called before the first frame update
    void Start()
    {
        musicTrack.volume = 0f;

        FadeIn(musicTrack, 10f, musicVolume);
        // Both coroutines run at the same time. If delayTimeFadeOut is less than delayTimeFadeIn
        // plus ten, both write the volume during the same frames.
        FadeOut(musicTrack, 10f, 0f);
    }

    public void FadeIn(AudioSource audioSource, float duration, float targetVolume)
    {
        StartCoroutine(StartFadeIn(audioSource, duration, targetVolume));
    }

    public void FadeOut(AudioSource audioSource, float duration, float targetVolume)
    {
        StartCoroutine(StartFadeOut(audioSource, duration, targetVolume));
    }

    IEnumerator StartFadeIn(AudioSource audioSource, float duration, float targetVolume)
    {
        yield return new WaitForSeconds(delayTimeFadeIn);

        float currentTime = 0;
        float start = audioSource.volume;

        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            // On the last frame currentTime/duration can pass 1, and Mathf.Lerp clamps it, so the
            // volume ends exactly at targetVolume. Example: start 0, target 0.8, duration 10;
            // after 5 s, t is 0.5 and the volume is 0.4.
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;
        }

        yield break;
    }
    
    IEnumerator StartFadeOut(AudioSource audioSource, float duration, float targetVolume)
    {
        yield return new WaitForSeconds(delayTimeFadeOut);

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
}
