/*
 * Pause toggle for a scene with music only: P or the Oculus Start button flips isPaused, and
 * Update reapplies music pause, menu visibility and Time.timeScale every frame from that flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class PauseMenuScriptOculusSpitzerInteractive : MonoBehaviour
{
    public Camera mainCam;
    public GameObject pauseMenu;
    public GameObject pauseMenuParent;
    public AudioSource musicControl;

    public GameObject camRotate;

    public bool isPaused;

    void Start()
    {
        isPaused = false;
        Time.timeScale = 1f;

        pauseMenu.SetActive(false);

    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.P) || OVRInput.GetDown(OVRInput.Button.Start))
        {
            isPaused = !isPaused;
            // Moves the menu to the camera and yaws it relative to camRotate, so it faces where
            // the player looks.
            pauseMenuParent.transform.position = mainCam.transform.position;
            pauseMenuParent.transform.localEulerAngles = new Vector3(0, mainCam.transform.eulerAngles.y - camRotate.transform.eulerAngles.y, 0);
        }

        if(isPaused)
        {
            musicControl.Pause();

            pauseMenu.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            musicControl.UnPause();

            pauseMenu.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    public void Resume()
    {
        // Takes effect on the next Update.
        isPaused = !isPaused;

    }

    public void Restart()
    {
        isPaused = !isPaused;
        // timeScale survives a scene load, so it is reset here before reloading scene 0.
        Time.timeScale = 1f;

        pauseMenu.SetActive(false);

        musicControl.Stop();

        SceneManager.LoadScene(0);
    }
}
