/*
 * Opens and closes a VR pause menu from the P key or either controller's application-menu button,
 * freezing game time and pausing the voiceover and music while it is open. Whether the menu is
 * open is read from Time.timeScale rather than a separate flag, so the toggle, Resume and Restart
 * stay in step by setting it back to 1. Lasers are hidden by zeroing their thickness and hit
 * scale, and shown only while paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tallatra
{
    public class PauseMenuScriptVive : MonoBehaviour
    {
        public SteamVR_TrackedObject trackedObject01;
        public SteamVR_TrackedObject trackedObject02;
        public Camera mainCam;
        SteamVR_Controller.Device device01;
        SteamVR_Controller.Device device02;
        public GameObject pauseMenu;
        public GameObject pauseMenuParent;
        public AudioSource voiceoverControl;
        public AudioSource musicControl;
        public ViveUILaserPointer script01;
        public ViveUILaserPointer script02;
        public int levelToLoad;


        // Start is called before the first frame update
        void Start()
        {
            // Time.timeScale carries over between scene loads, so forcing it to 1 here makes the
            // first press open the menu.
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            script01.laserThickness = 0f;
            script01.laserHitScale = 0f;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0f;
        }

        // Update is called once per frame
        void Update()
        {
            // GetPressDown is true only on the frame the button goes down, so holding it toggles
            // once.
            device01 = SteamVR_Controller.Input((int)trackedObject01.index);
            device02 = SteamVR_Controller.Input((int)trackedObject02.index);
            // Vive controller canvas UI stuff -_-
            if (Input.GetKeyDown(KeyCode.P) || device01.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu)
                 || device02.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu))
            {
                // A timeScale other than exactly 1 or 0 makes the press do nothing.
                if (Time.timeScale == 1)
                {
                    pauseMenu.SetActive(true);
                    // Copying only the camera's yaw puts the menu where the player faces while
                    // keeping it level.
                    pauseMenuParent.transform.localEulerAngles =
                        new Vector3(0, mainCam.transform.eulerAngles.y, 0);

                    voiceoverControl.Pause();
                    musicControl.Pause();
                    script01.laserThickness = 0.002f;
                    script01.laserHitScale = 0.02f;
                    script02.laserThickness = 0.002f;
                    script02.laserHitScale = 0.02f;
                    // Update still runs at timeScale 0, so the next press can unpause.
                    Time.timeScale = 0;
                }
                else if (Time.timeScale == 0)
                {
                    pauseMenu.SetActive(false);
                    pauseMenuParent.transform.localEulerAngles = Vector3.zero;

                    voiceoverControl.UnPause();
                    musicControl.UnPause();
                    script01.laserThickness = 0f;
                    script01.laserHitScale = 0f;
                    script02.laserThickness = 0f;
                    script02.laserHitScale = 0f;
                    Time.timeScale = 1;
                }
            }
        }
        public void Resume()
        {
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            voiceoverControl.UnPause();
            musicControl.UnPause();
            script01.laserThickness = 0f;
            script01.laserHitScale = 0f;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0f;
        }
        public void Restart()
        {
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            voiceoverControl.Stop();
            musicControl.Stop();
            script01.laserThickness = 0f;
            script01.laserHitScale = 0f;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0f;
            // The int overload loads by build index.
            SceneManager.LoadScene(levelToLoad);
        }
    }
}
