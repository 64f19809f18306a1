using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pressing B turns the telescope toward target for delay seconds, then eases it back to the
/// rotation it had when B was pressed. A press during a downlink aims again and restarts the wait.
/// </summary>
public class DownlinkScript : MonoBehaviour
{
    public GameObject target;
    public GameObject telescope;

    public float delay;

    public Animator downlinkAnim;

    Quaternion defaultRotation;
    Quaternion destinationPos;


    bool downlinkActive;
    bool getRotation;
    Coroutine waitThenRotate;

    void Start()
    {
    }

    void Update()
    {
        LookAt();

        // Captures the starting rotation in the same frame as the B press, before any turning, and
        // only for a press that starts a downlink.
        if (downlinkActive && getRotation)
        {
            defaultRotation = telescope.transform.rotation;
            getRotation = false;
        }

        if (downlinkActive && !getRotation)
        {
            downlinkAnim.SetBool("downlinkActive", true);
            // Closes 5% of the remaining angle each frame, so turning speed follows frame rate.
            telescope.transform.rotation = Quaternion.Lerp(telescope.transform.rotation, destinationPos, 0.05f);
        }

        if (!downlinkActive)
        {
            telescope.transform.rotation = Quaternion.Lerp(telescope.transform.rotation, defaultRotation, 0.05f);
        }

    }
    void LookAt()
    {
        if (Input.GetKeyDown("b"))
        {
            // The aim is fixed at the press, so a target that moves afterwards is not followed.
            destinationPos = Quaternion.LookRotation(target.transform.position - telescope.transform.position, Vector3.up);
            getRotation = !downlinkActive;
            downlinkActive = true;
            Begin();
        }
    }

    void Begin()
    {
        if (waitThenRotate != null)
        {
            StopCoroutine(waitThenRotate);
        }
        waitThenRotate = StartCoroutine(WaitThenRotate(delay));
    }

    IEnumerator WaitThenRotate(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        downlinkActive = false;
        getRotation = false;

    }
}
