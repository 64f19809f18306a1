/*
 * Toggles a VR pause menu from the P key or either tracked controller's menu button, using
 * Time.timeScale as the pause flag, where 1 means running and 0 means paused. Pausing shows the
 * menu at the camera, pauses voiceover and music, and gives both laser pointers a visible beam;
 * unpausing reverses each step. Resume and Restart leave the paused state the same way, and
 * Restart also stops the audio and loads the scene at build index levelToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tallatra{
    public class PauseMenuScriptSpitzerVive : MonoBehaviour {
        //Unity Components
        public SteamVR_TrackedObject trackedObject01;
        public SteamVR_TrackedObject trackedObject02;
        public Camera mainCam;
        public GameObject pauseMenu;
        public GameObject pauseMenuParent;
        public AudioSource voiceoverControl;
        public AudioSource musicControl;
        public ViveUILaserPointer script01;
        public ViveUILaserPointer script02;
        public GameObject camRotate;

        //variables
        public int levelToLoad;
        
        // Use this for initialization
        void Start () {
            // Start forces the running state and hides both beams, so the first press in Update
            // takes the pause branch.
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            script01.laserThickness = 0f;
            script01.laserHitScale = 0;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0;
        }
        
        // Update is called once per frame
        void Update () {
            SteamVR_Controller.Device device01 = SteamVR_Controller.Input((int)trackedObject01.index);
            SteamVR_Controller.Device device02 = SteamVR_Controller.Input((int)trackedObject02.index);
            // The key and button checks are true only on the frame the press begins, so holding a
            // button toggles once.
            if (Input.GetKeyDown(KeyCode.P) || device01.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu) ||
                device02.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu)) { //User presses P key or a menu button
                // The checks are exact, so a timeScale other than 1 or 0 makes a press do nothing.
                if (Time.timeScale == 1) {
                    pauseMenu.SetActive(true);
                    pauseMenuParent.transform.position = mainCam.transform.position;
                    // Spitzer
                    pauseMenuParent.transform.localEulerAngles = new Vector3(0, mainCam.transform.eulerAngles.y - camRotate.transform.eulerAngles.y, 0);
                    voiceoverControl.Pause();
                    musicControl.Pause();
                    script01.laserThickness = 0.002f;
                    script01.laserHitScale = 0.02f;
                    script02.laserThickness = 0.002f;
                    script02.laserHitScale = 0.02f;

                    // Update still runs at timeScale 0, which is why the next press can unpause.
                    Time.timeScale = 0;
                }
                else if (Time.timeScale == 0) {
                    pauseMenu.SetActive(false);
                    pauseMenuParent.transform.localEulerAngles = new Vector3(0, 0, 0);
                    voiceoverControl.UnPause();
                    musicControl.UnPause();
                    script01.laserThickness = 0f;
                    script01.laserHitScale = 0;
                    script02.laserThickness = 0f;
                    script02.laserHitScale = 0;
                    Time.timeScale = 1;
                }
            }
        }
        
        public void Resume(){
            // Unlike the unpause branch in Update, this leaves the menu rotation as it was; the
            // next pause sets it again.
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            voiceoverControl.UnPause();
            musicControl.UnPause();
            script01.laserThickness = 0f;
            script01.laserHitScale = 0;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0;
        }
        
        public void Restart(){
            // Time.timeScale is global, so it is set back to 1 before loading, or the new scene
            // would start frozen.
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            voiceoverControl.Stop();
            musicControl.Stop();
            script01.laserThickness = 0f;
            script01.laserHitScale = 0;
            script02.laserThickness = 0f;
            script02.laserHitScale = 0;
            SceneManager.LoadScene(levelToLoad);
        }

        
    }
}
