/*
 * Public menu callbacks that synchronously load scene 1 or scene 2 by build index, replacing the
 * current scene.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.XR;
using UnityEngine.SceneManagement;

public class spitzerMainMenuScript : MonoBehaviour
{
    public void LoadNarrative()
    {
        SceneManager.LoadScene(1);
    }

    public void LoadInteractive()
    {
        SceneManager.LoadScene(2);
    }
}
