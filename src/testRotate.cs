/*
 * Reads the slider value as years since the start of 2003: the whole part picks the year label,
 * and the fraction picks the month in twelfths. Each change also spins objectToRotate about its
 * own up axis and swings secondaryObject around the world origin, both in proportion to the
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class testRotate : MonoBehaviour
{
    public GameObject objectToRotate;
    public GameObject secondaryObject;
    public Slider slider;
    public Text textElement;
    public Text yearText;
    /// <summary>
    /// Not assigned here, so it stays 0 and January starts at each whole value.
    /// </summary>
    private float start;

    /// <summary>
    /// The month bounds are k/12 as floats, so each month covers one twelfth of a slider unit.
    /// </summary>
    private float monthOne = 0.083333336f;
    private float monthTwo = 0.16666667f;
    private float monthThree = 0.25f;
    private float monthFour = 0.33333334f;
    private float monthFive = 0.41666666f;
    private float monthSix = 0.5f;
    private float monthSeven = 0.5833333f;
    private float monthEight = 0.6666667f;
    private float monthNine = 0.75f;
    private float monthTen = 0.8333333f;
    private float monthEleven = 0.9166667f;
    private float monthTwelve = 1f;

    private int index;
    private int yearIndex;

    private float previousValue;

    private void Awake()
    {
        previousValue = slider.value;
    }

    public void OnSliderChanged(float value)
    {
        float difference = value - previousValue;
        // One full turn per slider unit, while secondaryObject moves 8.1 degrees around the world
        // up axis; for example, going from 2.0 to 2.5 turns the first object by -180 degrees and
        // the second by -4.05 degrees.
        objectToRotate.transform.Rotate(Vector3.up * difference * -360);
        secondaryObject.transform.RotateAround(Vector3.zero, Vector3.up, difference * -8.1f);
        previousValue = value;

        // Covers values 0 to just under 18; outside that range no branch matches, so index and
        // yearText keep their last values. For example, 2.5 gives index 2 and 2005.
        if(value >= 0 && value < 1)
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
        if (value >= 9 && value < 10)
        {
            index = 9;
            yearText.text = "2012";
        }
        if (value >= 10 && value < 11)
        {
            index = 10;
            yearText.text = "2013";
        }
        if (value >= 11 && value < 12)
        {
            index = 11;
            yearText.text = "2014";
        }
        if (value >= 12 && value < 13)
        {
            index = 12;
            yearText.text = "2015";
        }
        if (value >= 13 && value < 14)
        {
            index = 13;
            yearText.text = "2016";
        }
        if (value >= 14 && value < 15)
        {
            index = 14;
            yearText.text = "2017";
        }
        if (value >= 15 && value < 16)
        {
            index = 15;
            yearText.text = "2018";
        }
        if (value >= 16 && value < 17)
        {
            index = 16;
            yearText.text = "2019";
        }
        if (value >= 17 && value < 18)
        {
            index = 17;
            yearText.text = "2020";
        }

        Debug.Log("The value is " + value);

        // The bounds are offset by index, so only the fraction decides the month; for example, 2.5
        // is at least 2.5 and below about 2.583, which gives July. With a value of 18 or more, no
        // month matches and textElement stays unchanged.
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
