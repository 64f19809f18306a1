/*
 * Rotates two objects each frame from the Horizontal and Vertical input axes: one tilts on its
 * local X axis within a limited range, the other spins freely about Z.
 */
using UnityEngine;

// identical to spitzerControlScript - can ignore

public class spitzerControlScriptCopy : MonoBehaviour
{
    public GameObject localSpitzer;
    public GameObject globalSpitzer;

    public float localSpeed, globalSpeed;

    public float globalAngle, localAngle;

    public float horizontal, vertical;

    public GameObject ray;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        LocalRotateNew();
        GlobalRotateNew();
    }

    void LocalRotateNew()
    {
        // The clamp runs before the step is added, so the angle can briefly pass a limit. For
        // example, at 10 with a step of 1, it reaches 11 before being clamped back.
        localAngle = Mathf.Clamp(localAngle, -30f, 10f);
        vertical = -Input.GetAxis("Horizontal");
        localAngle += vertical * localSpeed * Time.deltaTime;
        localSpitzer.transform.localEulerAngles = new Vector3(-localAngle, 0, 0);
    }

    void GlobalRotateNew()
    {
        horizontal = -Input.GetAxis("Vertical");
        // This angle has no limit and keeps accumulating.
        globalAngle += horizontal * globalSpeed * Time.deltaTime;
        globalSpitzer.transform.localEulerAngles = new Vector3(0, 0, globalAngle);
    }
}
