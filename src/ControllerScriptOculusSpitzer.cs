using UnityEngine;

public class ControllerScriptOculusSpitzer : MonoBehaviour
{
    private bool isActive;
    public GameObject controllerL, controllerR;

    // Start is called before the first frame update
    void Start()
    {
        isActive = true;        
    }

    // Update is called once per frame
    void Update()
    {
        HideController();
    }

    private void HideController ()
    {
        if (OVRInput.GetDown(OVRInput.Button.Two, OVRInput.Controller.RTouch))
        {
            // isActive starts true, so the first press of button Two hides both controllers and
            // the next one shows them.
            isActive = !isActive;

            controllerL.SetActive(isActive);
            controllerR.SetActive(isActive);
        }
    }
}
