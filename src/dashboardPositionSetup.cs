/*
 * After a two-second scaled-time wait, places the dashboard 0.45 below the camera height at the
 * camera's local x and 0.75 forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class dashboardPositionSetup : MonoBehaviour
{
    public GameObject dashboardControl;
    public Camera vrCam;

    private void Start()
    {
        StartCoroutine(Wait());
    }
    void SetPosition()
    {
        dashboardControl.transform.localPosition = new Vector3(vrCam.transform.localPosition.x, vrCam.transform.localPosition.y - 0.45f, 0.75f);
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        SetPosition();
    }
}
