/*
 * Ramps currentSpeed from the left controller: the grip pushes it up toward maxSpeed and the index
 * trigger pushes it down toward minSpeed. With both released, the speed decays back toward 0
 * without crossing it. Inputs are read in Update and applied in FixedUpdate. Holding both adds and
 * then subtracts the same step, so the speed holds.
 */
using UnityEngine;

public class timeControlScript : MonoBehaviour
{
    [Header("Speed Control")]
    public float acceleration = 1f; // Rate at which the speed gets incremented
    public float minSpeed = -30f;
    public float maxSpeed = 30f;
    public float currentSpeed;
    float moveForward;
    float moveBackward;



    [Space(10)]
    [Header("Oculus Setup")]
    public OVRInput.Controller controllerLeft;





    // Update is called once per frame
    void Update()
    {
        moveForward = OVRInput.Get(OVRInput.Axis1D.PrimaryHandTrigger, controllerLeft);
        moveBackward = OVRInput.Get(OVRInput.Axis1D.PrimaryIndexTrigger, controllerLeft);
        Debug.Log("The speed is " + currentSpeed);
    }

    void FixedUpdate()
    {
        SpeedForward();
        SpeedBackward();
    }
    void SpeedForward()
    {
        // The limit is checked before the step, so the speed can pass maxSpeed by one step.
        // Example: acceleration 1 and a 0.02 fixed step take 29.99 to 30.01.
        if (moveForward > 0)
        { if (currentSpeed < maxSpeed)
            { currentSpeed += acceleration * Time.deltaTime; } }
        else if (currentSpeed > 0 && moveBackward <= 0)
        { currentSpeed -= acceleration * Time.deltaTime; if (currentSpeed < 0) { currentSpeed = 0; } }
    }

    void SpeedBackward()
    {
        if (moveBackward > 0)
        {
            if (currentSpeed > minSpeed)
            { currentSpeed -= acceleration * Time.deltaTime;}
        }
        else if (currentSpeed < 0 && moveForward <= 0)
        { currentSpeed += acceleration * Time.deltaTime; if (currentSpeed > 0) { currentSpeed = 0; } }

    }



}
