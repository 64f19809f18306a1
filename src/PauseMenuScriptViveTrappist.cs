/*
 * Pause toggle for a SteamVR setup: the P key or the right controller's application menu button
 * flips isPaused, and Update then reapplies audio pause, menu visibility and Time.timeScale every
 * frame. Resume and Restart flip the same flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class PauseMenuScriptViveTrappist : MonoBehaviour
{
    public Camera mainCam;
    public GameObject pauseMenu;
    public GameObject pauseMenuParent;
    public AudioSource voiceoverControl;
    public AudioSource musicControl;

    public GameObject camRotate;

    public bool isPaused;


    public SteamVR_TrackedObject trackedObjectR;

    void Start()
    {
        isPaused = false;
        Time.timeScale = 1f;

        pauseMenu.SetActive(false);

    }

    void Update()
    {
        // The controller is looked up each frame from the tracked object's current device index.
        var rDevice = SteamVR_Controller.Input((int)trackedObjectR.index);
        if (Input.GetKeyDown(KeyCode.P) || rDevice.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu))
        {
            isPaused = !isPaused;        
            pauseMenuParent.transform.position = mainCam.transform.position;
            // Recenters the menu on the camera, turned by the camera yaw relative to camRotate.
            pauseMenuParent.transform.localEulerAngles = new Vector3(0, mainCam.transform.eulerAngles.y - camRotate.transform.eulerAngles.y,0);
        }

        if(isPaused)
        {
            voiceoverControl.Pause();
            musicControl.Pause();

            pauseMenu.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            voiceoverControl.UnPause();
            musicControl.UnPause();

            pauseMenu.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    public void Resume()
    {
        isPaused = !isPaused;

    }

    public void Restart()
    {
        isPaused = !isPaused;
        // timeScale persists across loads, so it is set back to 1 before reloading scene 0.
        Time.timeScale = 1f;

        pauseMenu.SetActive(false);

        voiceoverControl.Stop();
        musicControl.Stop();

        SceneManager.LoadScene(0);
    }
}
