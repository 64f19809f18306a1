/*
 * Fades the SteamVR view in from black when the object wakes, and on FadeOut waits fadeWaitTime
 * seconds before fading back to black over fadeDuration.
 */
using UnityEngine;
using System.Collections;

public class ViveFadeScript : MonoBehaviour
{
    public float fadeDuration = 2f;
    public float fadeWaitTime = 10f;

    void Awake()
    {
        FadeIn();
    }

    public void FadeIn()
    {
        //Need to fade from black into view
        SteamVR_Fade.View(Color.black, 0);
        SteamVR_Fade.View(Color.clear, fadeDuration);
    }

    public void FadeOut()
    {
        StartCoroutine(StartFade());
    }

    private IEnumerator StartFade()
    {
        // Each FadeOut call starts its own delayed fade.
        yield return new WaitForSeconds(fadeWaitTime);
        //Start fade out from view
        SteamVR_Fade.Start(Color.clear, 0);
        SteamVR_Fade.Start(Color.black, fadeDuration);
    }
}
