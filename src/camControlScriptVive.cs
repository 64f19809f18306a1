/*
 * Snap-turns a camera rig around its local Y axis when the Vive touchpad is pressed near its left
 * or right edge. Update refreshes the device and the touchpad position, then Rotate turns once per
 * press; isActive ignores repeat turns until the pad is released.
 */
using UnityEngine;
using Valve.VR;

public class camControlScriptVive : MonoBehaviour
{
    public GameObject localCam;
    public float rotationValue;

    private float currentValue;
    private bool isActive;

    private float storedValue;

    public SteamVR_TrackedObject trackedObject01;
    public SteamVR_Controller.Device device01;

    Vector2 touchpad;

    // Start is called before the first frame update
    void Start()
    {
        // currentValue tracks the yaw itself rather than rereading the transform, so each turn
        // builds on the last applied angle.
        currentValue = localCam.transform.localEulerAngles.y;
        Debug.Log(currentValue);

        isActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        device01 = SteamVR_Controller.Input((int)trackedObject01.index);
        touchpad = device01.GetAxis(Valve.VR.EVRButtonId.k_EButton_Axis0);

        Rotate();

        Debug.Log(touchpad.x);
    }

    void Rotate()
    {
        // GetPressDown is true only on the frame the press begins, and the touchpad position is
        // read in that same frame.
        if (device01.GetPressDown(SteamVR_Controller.ButtonMask.Touchpad))
        {
            // x above 0.7 adds rotationValue and x below -0.7 subtracts it; a press nearer the
            // centre does not turn.
            if (touchpad.x > 0.7f)
            {
                if (isActive)
                {
                    // Here a right press adds rotationValue: with rotationValue 30 and a yaw of
                    // 90, it gives 120.
                    float value = currentValue + rotationValue;

                    localCam.transform.localEulerAngles = new Vector3(0, value, 0);

                    currentValue = value;

                    isActive = false;
                }
            }
            else if (touchpad.x < -0.7f)
            {
                if (isActive)
                {
                    float value = currentValue - rotationValue;

                    localCam.transform.localEulerAngles = new Vector3(0, value, 0);

                    currentValue = value;

                    isActive = false;
                }
            }
        }

        // Release re-arms turning. A centre press never cleared isActive, so releasing it changes
        // nothing.
        if(device01.GetPressUp(SteamVR_Controller.ButtonMask.Touchpad))
        {
            isActive = true;
        }


    }
}
