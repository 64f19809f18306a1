/*
 * Handles menu input and scene changes for the Oculus build. Update reloads scene 0 on R or the
 * controller Start button, and quits on Escape. The public Start methods begin a delayed
 * asynchronous load of scene 1, 2 or 3 and lock the sibling ButtonScript through Deactivate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuLevelControlOculus : MonoBehaviour
{
    private ButtonScript buttonScript;

    // Start is called before the first frame update
    void Start()
    {
        // ButtonScript must sit on the same GameObject; if it is absent, every Start method throws
        // when it calls buttonScript.
        buttonScript = GetComponent<ButtonScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R) || OVRInput.GetDown(OVRInput.Button.Start))
        {
            Restart();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void Restart ()
    {
        SceneManager.LoadScene(0);
    }

    public void StartSpitzerInteractive()
    {
        LoadLevel(1);
        buttonScript.Deactivate();
    }

    public void StartSpitzerTour()
    {
        LoadLevel(2);
        buttonScript.Deactivate();
    }

    public void StartTrappist1()
    {
        LoadLevel(3);
        buttonScript.Deactivate();
    }

    private void StartAbout ()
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
        // Deactivate has already run by the time this wait begins, so the menu stays locked for
        // three seconds before loading starts.
        yield return new WaitForSeconds(3);

        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        // Logs the load progress once per frame until the operation reports it is done.
        while (!operation.isDone)
        {
            Debug.Log(operation.progress);
            yield return null;
        }
    }
}
