/*
 * Snap-turns a camera rig around its local Y axis from the right thumbstick's horizontal axis.
 * Each push away from zero turns the rig once by rotationValue; isActive blocks repeat turns until
 * the axis reads exactly zero again.
 */
using UnityEngine;
using Valve.VR;

public class camControlScriptOculus : MonoBehaviour
{
    public GameObject localCam;
    public float rotationValue;

    private float currentValue;
    private bool isActive;

    public float storedValue;

    public float rotateSpeed;

    // Start is called before the first frame update
    void Start()
    {
        currentValue = localCam.transform.localEulerAngles.y;

        isActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        Rotate();
    }

    void Rotate()
    {
        // Only the sign of storedValue matters, so a zero rotateSpeed disables turning and a
        // negative one reverses it.
        storedValue = Input.GetAxisRaw("Oculus_CrossPlatform_SecondaryThumbstickHorizontal") * rotateSpeed;

        if (storedValue > 0)
        {
            if (isActive)
            {
                // A rightward push subtracts rotationValue: with rotationValue 45 and a starting
                // yaw of 0, one push sets the yaw to -45.
                var value = currentValue - rotationValue;

                // X and Z are reset to zero on every turn.
                localCam.transform.localEulerAngles = new Vector3(0, value, 0);

                currentValue = value;

                isActive = false;
            }
        }
        else if (storedValue < 0)
        {
            if (isActive)
            {
                var value = currentValue + rotationValue;

                localCam.transform.localEulerAngles = new Vector3(0, value, 0);

                currentValue = value;

                isActive = false;
            }
        }
        else
        {
            isActive = true;
        }
    }
}
