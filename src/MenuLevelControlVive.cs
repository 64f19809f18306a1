/*
 * Reads keyboard keys and both tracked Vive controllers each frame and maps them to menu actions.
 * R or either controller's application menu button reloads scene 4, and Escape quits. S and T
 * start scenes 5 and 6, and A and B slide the menu forward or back through ButtonScript. Scene
 * starts wait three seconds, then load asynchronously while the menu stays deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuLevelControlVive : MonoBehaviour
{
    private ButtonScript buttonScript;

    // Start is called before the first frame update
    void Start()
    {
        // ButtonScript must be on the same GameObject; the start and About methods dereference it.
        buttonScript = GetComponent<ButtonScript>();
    }

    public SteamVR_TrackedObject trackedObject01, trackedObject02;
    SteamVR_Controller.Device device01, device02;

    // Update is called once per frame
    void Update()
    {
        // Devices are fetched again every frame from each tracked object's current index, so the
        // lookup always follows whatever index the tracked object holds.
        device01 = SteamVR_Controller.Input((int)trackedObject01.index);
        device02 = SteamVR_Controller.Input((int)trackedObject02.index);

        if (Input.GetKeyDown(KeyCode.R) || device01.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu) 
            || device02.GetPressDown(SteamVR_Controller.ButtonMask.ApplicationMenu))
        {
            Restart();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            StartSpitzer();
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            StartTrappist();
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            StartAbout();
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            EscAbout();
        }
    }

    private void Restart()
    {
        // Unlike the loads below, this is a synchronous load with no delay.
        SceneManager.LoadScene(4);
    }

    public void StartSpitzer()
    {
        LoadLevel(5);
        buttonScript.Deactivate();
    }

    public void StartTrappist()
    {
        LoadLevel(6);
        buttonScript.Deactivate();
    }

    private void StartAbout()
    {
        buttonScript.MoveForward();
    }

    private void EscAbout()
    {
        buttonScript.MoveBack();
    }

    void LoadLevel(int sceneIndex)
    {
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        // Deactivate was called right after this coroutine started, so the menu is locked
        // throughout the three-second wait.
        yield return new WaitForSeconds(3);

        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            Debug.Log(operation.progress);
            yield return null;
        }
    }
}
