/*
 * Shows pause hints while the game is paused and a single hint otherwise, reading the pause flag
 * from the PauseMenuScriptOculusSpitzer on the same GameObject. Each frame CheckPause sets the
 * flags, then OverlayActivate and ColorActivate apply them, so overlays and controller colors
 * match in the same frame.
 */
using UnityEngine;

public class OverlayManagerNarrative : MonoBehaviour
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
    PauseMenuScriptOculusSpitzer pauseMenu;

    void Start()
    {
        // Sized from overlays, so controllerMats may be no longer than overlays, and CheckPause
        // needs at least three entries.
        overlayActive = new bool[overlays.Length];
        pauseMenu = GetComponent<PauseMenuScriptOculusSpitzer>();
    }

    void Update()
    {
        CheckPause();
        OverlayActivate();
        ColorActivate();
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
            // Unlike the highlight-only loop, every renderer gets a color each frame, so a cleared
            // flag restores mainColor.
            if (overlayActive[i])
            {
                controllerMats[i].material.color = highlightColor;
            }
            else
            {
                controllerMats[i].material.color = mainColor;
            }
        }
    }

    public void CheckPause()
    {
        // Slot 0 and slots 1–2 are mutually exclusive: one set while playing, the other while
        // paused.
        if (pauseMenu.isPaused)
        {
            overlayActive[0] = false;
            overlayActive[1] = true;
            overlayActive[2] = true;
        }
        else
        {
            overlayActive[0] = true;
            overlayActive[1] = false;
            overlayActive[2] = false;
        }
    }

}
