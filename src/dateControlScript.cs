/*
 * Maps a scrubbed timeline value onto a rotating body, an orbiting body and year and month labels.
 * Each whole unit of value is one year, counted from 2003 at 0, and its fractional part is split
 * into twelfths for the month. Each frame Update clamps value, turns both objects by the change
 * since the last frame and relabels, then reads the left Oculus triggers to move value for the
 * next frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class dateControlScript : MonoBehaviour
{
    [Header("Earth and Sun")]
    public GameObject objectToRotate;
    public GameObject secondaryObject;

    /// <summary>
    /// Month boundaries as twelfths of a year: monthN is N/12.
    /// </summary>
    float monthOne = 0.083333336f;
    float monthTwo = 0.16666667f;
    float monthThree = 0.25f;
    float monthFour = 0.33333334f;
    float monthFive = 0.41666666f;
    float monthSix = 0.5f;
    float monthSeven = 0.5833333f;
    float monthEight = 0.6666667f;
    float monthNine = 0.75f;
    float monthTen = 0.8333333f;
    float monthEleven = 0.9166667f;
    float monthTwelve = 1f;

    [Header("Date Text")]
    public Text textElement;
    public Text yearText;
    float start;
    int index;
    int yearIndex;

    [Header("Oculus Controller")]
    public OVRInput.Controller controllerLeft;

    float moveForward;
    float moveBackward;

    [Header("Value of simulation")]
    [Range(0.65f, 17.08f)]
    public float value;
    [Header("Speed of simulation")]
    public float speed;
    float previousValue = 0;

    private void Awake()
    {
        // The first frame therefore turns the objects by the whole starting value, e.g. 1.86 gives
        // a -669.6 degree spin.
        previousValue = 0;
    }

    private void Update()
    {
        // The bounds give November 2004 at 1.86 (0.86 lies between 10/12 and 11/12) and January
        // 2020 at 17.08 (0.08 is below 1/12).
        value = Mathf.Clamp(value, 1.86f, 17.08f);
        OnSliderChanged();

        // The change is clamped and shown on the next frame.
        ChangeValue();
    }


    public void ChangeValue()
    {
        moveForward = OVRInput.Get(OVRInput.Axis1D.PrimaryIndexTrigger, controllerLeft);
        moveBackward = OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger, controllerLeft);

        // Any trigger pressure moves value at the same speed; holding both triggers cancels out.
        if (moveForward > 0)
        {
            value += Time.deltaTime * speed;
        }

        if (moveBackward > 0)
        {
            value -= Time.deltaTime * speed;
        }
    }

    public void OnSliderChanged()
    {
        float posDif = value - previousValue;

        // One full turn of objectToRotate per unit of value, while secondaryObject orbits the
        // world origin by 8.1 degrees per unit; both turn the opposite way when value falls.
        objectToRotate.transform.Rotate(Vector3.up * posDif * -360);
        secondaryObject.transform.RotateAround(Vector3.zero, Vector3.up, posDif * -8.1f);

        previousValue = value;

        // index is the whole-year part of value, e.g. 5.3 gives index 5 and year 2008.
        if (value >= 0 && value < 1)
        {
            index = 0;
            yearText.text = "2003";

        }

        if (value >= 1 && value < 2)
        {
            index = 1;
            yearText.text = "2004";
        }

        if (value >= 2 && value < 3)
        {
            index = 2;
            yearText.text = "2005";
        }

        if (value >= 3 && value < 4)
        {
            index = 3;
            yearText.text = "2006";
        }

        if (value >= 4 && value < 5)
        {
            index = 4;
            yearText.text = "2007";
        }

        if (value >= 5 && value < 6)
        {
            index = 5;
            yearText.text = "2008";
        }

        if (value >= 6 && value < 7)
        {
            index = 6;
            yearText.text = "2009";
        }

        if (value >= 7 && value < 8)
        {
            index = 7;
            yearText.text = "2010";
        }

        if (value >= 8 && value < 9)
        {
            index = 8;
            yearText.text = "2011";
        }

        if(value >= 9 && value < 10)
        {
            index = 9;
            yearText.text = "2012";
        }

        if(value >= 10 && value < 11)
        {
            index = 10;
            yearText.text = "2013";
        }

        if(value >= 11 && value < 12)
        {
            index = 11;
            yearText.text = "2014";
        }

        if(value >= 12 && value < 13)
        {
            index = 12;
            yearText.text = "2015";
        }

        if(value >= 13 && value < 14)
        {
            index = 13;
            yearText.text = "2016";
        }

        if(value >= 14 && value < 15)
        {
            index = 14;
            yearText.text = "2017";
        }

        if(value >= 15 && value < 16)
        {
            index = 15;
            yearText.text = "2018";
        }

        if(value >= 16 && value < 17)
        {
            index = 16;
            yearText.text = "2019";
        }

        if(value >= 17 && value < 18)
        {
            index = 17;
            yearText.text = "2020";
        }

        // Month checks compare value with index plus twelfths: for 5.3, 0.3 falls between 0.25 and
        // 0.3333, so April.
        if (value >= start + index && value < monthOne + index)
        {
            textElement.text = "January";
        }

        if (value >= monthOne + index && value < monthTwo + index)
        {
            textElement.text = "February";
        }

        if (value >= monthTwo + index && value < monthThree + index)
        {
            textElement.text = "March";
        }

        if (value >= monthThree + index && value < monthFour + index)
        {
            textElement.text = "April";
        }

        if (value >= monthFour + index && value < monthFive + index)
        {
            textElement.text = "May";
        }

        if (value >= monthFive + index && value < monthSix + index)
        {
            textElement.text = "June";
        }

        if (value >= monthSix + index && value < monthSeven + index)
        {
            textElement.text = "July";
        }

        if (value >= monthSeven + index && value < monthEight + index)
        {
            textElement.text = "August";
        }

        if (value >= monthEight + index && value < monthNine + index)
        {
            textElement.text = "September";
        }

        if (value >= monthNine + index && value < monthTen + index)
        {
            textElement.text = "October";
        }

        if (value >= monthTen + index && value < monthEleven + index)
        {
            textElement.text = "November";
        }

        if (value >= monthEleven + index && value < monthTwelve + index)
        {
            textElement.text = "December";
        }
    }
}
