/*
 * Each frame, turns the change in value into rotation and turns value itself into year and month
 * labels. The change since last frame spins objectToRotate about its up axis by 360 degrees per
 * unit. The same change orbits secondaryObject around the world origin about world up. The whole
 * part of value picks the year label and index, and the fractional part picks a month in twelfths.
 * The slider is read only in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class spitzerRotateScript : MonoBehaviour
{

    public GameObject objectToRotate;
    public GameObject secondaryObject;
    public Slider slider; // Reference to the UI Slider component
    public Text textElement;
    public Text yearText;
    float start;
    /// <summary>
    /// Month boundaries at k/12 of each unit; start is left at 0.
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
    float monthTwelve = 1;
    int index = 0;
    int yearIndex = 0;
    [Range(0.65f, 17.08f)]
    public float value;

    float previousValue;

    void Awake()
    {
        // Seeds the comparison with the slider, not with value. Example: slider 0 and value 0.65
        // turn objectToRotate by -234 degrees on the first frame.
        previousValue = slider.value;
    }

    void Update()
    {
        OnSliderChanged();
    }

    public void OnSliderChanged()
    {
        // Calculate the change in value since the previous update
        float valueChange = value - previousValue;

        // Rotate the object based on the change in value
        objectToRotate.transform.Rotate(Vector3.up * valueChange * -360f);
        secondaryObject.transform.RotateAround(Vector3.zero, Vector3.up, valueChange * -8.1f);
        //Yearly
        // Update the previous value
        previousValue = value;

        // Each band is one unit wide, so index equals the whole part of value from 0 to 17.
        // Outside 0 to 18 both labels keep their previous text.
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


        //Monthly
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
