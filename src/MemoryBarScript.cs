/*
 * Fills a UI image in proportion to the counter read each frame from the SpitzerSetupScript on the
 * same GameObject.
 */
using UnityEngine.UI;
using UnityEngine;

public class MemoryBarScript : MonoBehaviour
{
    public Image memoryBar;
    float currentValue;
    int spawnAmount;

    SpitzerSetupScript spitzerSetup;

    void Start()
    {
        spitzerSetup = GetComponent<SpitzerSetupScript>();
        currentValue = spitzerSetup.counter;
        spawnAmount = spitzerSetup.spawnAmount;
    }

    void Update()
    {
        currentValue = spitzerSetup.counter;
        // Float division, so a counter of 3 with a spawnAmount of 6 fills half the bar;
        // spawnAmount is read once in Start.
        memoryBar.fillAmount = currentValue / spawnAmount;
    }
}
