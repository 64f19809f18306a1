/*
 * Drives controller hint overlays from one bool array. Each frame the tutorial step and the
 * SpitzerSetupScript counter set flags, then the flags switch overlay objects on or off and tint
 * the matching controller renderers. Index i means the same hint in overlays, overlayActive and
 * controllerMats.
 */
using UnityEngine;

public class OverlayManager : MonoBehaviour
{
    [Header("Overlays")]
    public GameObject[] overlays;

    [Header("Controller Materials")]
    public Renderer[] controllerMats;

    [Header("Controller Colors")]
    public Color highlightColor;
    public Color mainColor;

    public bool[] overlayActive;

    TutorialManager tutManager;
    SpitzerSetupScript spitzerSetup;

    void Start()
    {
        // Sized from overlays, so controllerMats may be no longer than overlays, and both need at
        // least four entries for slot 3.
        overlayActive = new bool[overlays.Length];
        tutManager = GetComponent<TutorialManager>();
        spitzerSetup = GetComponent<SpitzerSetupScript>();

        foreach (GameObject overlay in overlays)
        {
            overlay.SetActive(false);
        }
    }

    void Update()
    {
        // Slot 3 is set last, so its overlay object follows the flag from the previous frame.
        TutorialManagement();
        OverlayActivate();
        ColorActivate();
        DownlinkOverlayActive();
    }

    public void OverlayActivate()
    {        
        for(int i = 0; i < overlays.Length; i++)
        {
            overlays[i].SetActive(overlayActive[i]);
        }        
    }

    public void ColorActivate()
    {               
        for(int i = 0; i < controllerMats.Length; i++)
        {
            // Only paints the highlight; a cleared flag keeps its last color, except slot 3, which
            // DownlinkOverlayActive resets.
            if(overlayActive[i])
            {
                controllerMats[i].material.color = highlightColor;
            }
        }
    }

    public void TutorialManagement()
    {
        // Flags 0 and 1 are only ever set here, never cleared, so those hints stay on once
        // reached.
        if(tutManager.popUpIndex == 0)
        {
            overlayActive[0] = true;
        }

        if(tutManager.popUpIndex == 2)
        {
            overlayActive[1] = true;
        }

        
    }

    public void DownlinkOverlayActive()
    {
        if (spitzerSetup.counter == 3)
        {
            overlayActive[3] = true;
            controllerMats[3].material.color = highlightColor;

        }
        else
        {
            overlayActive[3] = false;
            controllerMats[3].material.color = mainColor;
        }
    }

}
