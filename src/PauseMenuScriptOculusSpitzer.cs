/*
 * Pauses and resumes the scene from the P key or the Oculus Start button. A press only flips
 * isPaused; Update then reapplies the full state every frame: button swap, voiceover and music
 * pause, menu visibility and Time.timeScale. Resume and Restart work by flipping the same flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class PauseMenuScriptOculusSpitzer : MonoBehaviour
{
    public Camera mainCam;
    public GameObject pauseMenu;
    public GameObject pauseMenuParent;
    public AudioSource voiceoverControl;
    public AudioSource musicControl;

    public GameObject camRotate;

    public GameObject pauseButton;
    public GameObject unpauseButton;

    public bool isPaused;


    void Start()
    {
        isPaused = false;
        Time.timeScale = 1f;

        ShowObjects();

        pauseMenu.SetActive(false);

    }

    void Update()
    {
        // Update keeps running at timeScale 0, so this toggle can also unpause.
        if(Input.GetKeyDown(KeyCode.P) || OVRInput.GetDown(OVRInput.Button.Start))
        {
            isPaused = !isPaused;
            // Places the menu at the head and turns it by the camera's yaw relative to camRotate,
            // so it opens in front of the view.
            pauseMenuParent.transform.position = mainCam.transform.position;
            pauseMenuParent.transform.localEulerAngles = new Vector3(0, mainCam.transform.eulerAngles.y - camRotate.transform.eulerAngles.y, 0);
        }

        if(isPaused)
        {
            HideObjects();

            voiceoverControl.Pause();
            musicControl.Pause();

            pauseMenu.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            ShowObjects();

            voiceoverControl.UnPause();
            musicControl.UnPause();

            pauseMenu.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    public void Resume()
    {
        // The next Update applies the change; nothing else is needed here.
        isPaused = !isPaused;

    }

    public void Restart()
    {
        // Sets timeScale back to 1 before loading, because timeScale persists across scene loads;
        // the new scene's Start then resets the flag.
        isPaused = !isPaused;
        Time.timeScale = 1f;

        pauseMenu.SetActive(false);

        voiceoverControl.Stop();
        musicControl.Stop();

        SceneManager.LoadScene(0);
    }

    public void HideObjects()
    {
        pauseButton.SetActive(false);
        unpauseButton.SetActive(true);
    }

    public void ShowObjects()
    {
        pauseButton.SetActive(true);
        unpauseButton.SetActive(false);
    }
}
