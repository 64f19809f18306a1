using UnityEngine;

// attach script to the sliders in the GUI

public class skyboxSliderControlScript : MonoBehaviour
{
    // track whether sliders should be visible or hidden
    bool isTrue;

    // parent of GUI
    public Camera mainCam;
    // GUI containing sliders
    public GameObject controls;
    // the parent of the GUI panel
    public GameObject controlsParent;
    // used to permit visibility of GUI panel
    [Space(10f)]
    public OVRInput.Controller controllerRight;

    // the renderer with skinlets (uvmodified, opacitized)
    [Space(10f)]
    public Renderer skyRenderer01;
    public Renderer skyRenderer02;
    public Renderer skyRenderer03;

    // updating view of map on switch
    [Space(10f)]
    public GameObject hideMap;
    public GameObject showMap;
    public GameObject grabControl;

    // Start is called before the first frame update
    void Start()
    {
        // position the GUI out of view
        HideControls();
        // begin with the GUI closed
        isTrue = false;

        // These three states must match the closed branch in Update, since the toggle starts with
        // isTrue false.
        hideMap.SetActive(false);
        showMap.SetActive(true);
        grabControl.SetActive(false);
    }

    // monitor whether or not the button is being pressed etc
    // enables sliders to be shown / not shown
    void Update()
    {
        // GetDown is true only on the press frame, so holding the button toggles once.
        if (OVRInput.GetDown(OVRInput.Button.One, controllerRight))
        {
            if (!isTrue)
            {
                isTrue = true;
                ShowControls();

                hideMap.SetActive(true);
                showMap.SetActive(false);
                grabControl.SetActive(true);
            }
            else if (isTrue)
            {
                isTrue = false;
                HideControls();

                hideMap.SetActive(false);
                showMap.SetActive(true);
                grabControl.SetActive(false);
            }
        }
    }

    // ShowControls places the GUI panel in a position the user can see
    // positioning the GUI according to the user's viewing angle (maincam y rotation)
    void ShowControls()
    {
        controls.SetActive(true);
        // Uses only the camera's yaw, so the panel faces the user's heading whatever the head's
        // pitch or roll.
        controlsParent.transform.localEulerAngles = new Vector3(0, mainCam.transform.eulerAngles.y, 0);
    }

    // HideControls rotates the GUI panel out of the user's view
    void HideControls()
    {
        controls.SetActive(false);
        // Zero local yaw is the resting pose used whenever the panel is closed.
        controlsParent.transform.localEulerAngles = Vector3.zero;
    }

    // the three methods below define what it is to adjust opacity of the three renderer skins
    public void OnSliderChanged01(float value)
    {
        // sharedMaterial changes the material for every renderer using it, and in the editor the
        // change stays in the asset after play.
        skyRenderer01.sharedMaterial.SetFloat("_Opacity", value);
    }

    public void OnSliderChanged02(float value)
    {
        skyRenderer02.sharedMaterial.SetFloat("_Opacity", value);
    }


    public void OnSliderChanged03(float value)
    {
        skyRenderer03.sharedMaterial.SetFloat("_Opacity", value);
    }
}
