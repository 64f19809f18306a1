using UnityEngine;

// contains code for spitzer control + constraints on that control
public class spitzerControlScript : MonoBehaviour
{
    // two spitzers, as the rotation occurs on global planes
    public GameObject localSpitzer;
    public GameObject globalSpitzer;

    // local and global speed of rotation
    public float localSpeed, globalSpeed;

    // current angle of rotations on global and local planes
    public float globalAngle, localAngle;

    // helper axes of rotation
    public float horizontal, vertical;

    // spitzer raycast object - currently not in use
    public GameObject ray;

    // Update is called once per frame
    void Update()
    {
        // call methods to rotate on local -> global planes
        LocalRotateNew();
        GlobalRotateNew();
    }

    // local rotation method, using horizontal axis of rotation
    // implements angle constraints
    void LocalRotateNew()
    {
        // Clamped before this frame's step is added, so the applied angle can pass -30 or 10 by
        // one step.
        localAngle = Mathf.Clamp(localAngle, -30f, 10f);
        // The "Horizontal" axis drives the tilt about X, and the angle is negated when applied.
        vertical = -Input.GetAxis("Horizontal");
        localAngle += vertical * localSpeed * Time.deltaTime;
        localSpitzer.transform.localEulerAngles = new Vector3(-localAngle, 0, 0);
    }

    // global rotation method, using vertical axis of rotation
    void GlobalRotateNew()
    {
        horizontal = -Input.GetAxis("Vertical");
        // Not clamped, so the turn about Z is unlimited; at speed 90 and full input it adds 90
        // degrees per second.
        globalAngle += horizontal * globalSpeed * Time.deltaTime;
        globalSpitzer.transform.localEulerAngles = new Vector3(0, 0, globalAngle);
    }

}
