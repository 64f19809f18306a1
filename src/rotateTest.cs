/*
 * Turns objectToRotate about its own x axis to follow a slider, and lets the horizontal input axis
 * move that slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotateTest : MonoBehaviour
{
    public GameObject objectToRotate;
    public Slider slider;

    private float previousValue;

    private void Awake()
    {
        previousValue = slider.value;
    }

    private void Update()
    {
        ControlSlider();
    }

    public void ControlSlider()
    {
        // One slider unit, a full turn, per second that the axis is held.
        if (Input.GetAxis("Horizontal") > 0)
        {
            slider.value += Time.deltaTime;
        }

        if (Input.GetAxis("Horizontal") < 0)
        {
            slider.value -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Rotates by the change since the last call, one slider unit per full turn; for example, going
    /// from 0.25 to 0.5 turns 90 degrees. Awake seeds previousValue, so the first change is
    /// measured from the starting value.
    /// </summary>
    public void OnSliderChanged(float value)
    {
        float difference = value - previousValue;
        objectToRotate.transform.Rotate(Vector3.right * difference * 360);
        previousValue = value;
    }
}
