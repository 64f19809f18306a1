/*
 * Escape quits the application; R or the Oculus Start button reloads scene 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class quitScript : MonoBehaviour
{

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if(Input.GetKeyDown(KeyCode.R) || OVRInput.GetDown(OVRInput.Button.Start))
        {
            SceneManager.LoadScene(0);
        }
    }
}
