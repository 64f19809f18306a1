/*
 * Shows a progress bar only at tutorial step 5 and fills it with ten times the TutorialManager
 * value until it is full.
 */
using UnityEngine.UI;
using UnityEngine;

public class ProgressBarScript : MonoBehaviour
{
    public GameObject progressBarGRP;
    public Image progressBar;

    TutorialManager tutManager;

    int max;

    bool filled;

    void Start()
    {
        tutManager = GetComponent<TutorialManager>();
        progressBarGRP.SetActive(false);
        max = 1;
        filled = false;
    }

    void Update()
    {
        if(tutManager.popUpIndex == 5)
        {
            progressBarGRP.SetActive(true);
        }
        else
        {
            progressBarGRP.SetActive(false);
        }

        if(!filled)
        {
            // Image.fillAmount is kept to 0..1, so a value of 0.05 shows half and 0.1 or more
            // shows full.
            progressBar.fillAmount = tutManager.value * 10;
        }

        // Once full, filled latches and the bar stops following the value.
        if(progressBar.fillAmount >= max)
        {
            filled = true;
        }
    }
}
