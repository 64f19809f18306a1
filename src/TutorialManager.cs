/*
 * Runs a step-by-step VR tutorial in which popUpIndex selects the current step. Each frame
 * CheckActive shows that step's text, and PopUpControl sets up the step and tests its goal,
 * enabling the advance button when the goal is met. Advance moves to the next step, except at step
 * 15, where it fades out and FadeBackIn moves on after 3 seconds. The tutorial drives other
 * components on the same GameObject: it sets rotation speeds and reads angles on spitzerControl,
 * and it spawns targets and reads hit counts on SpitzerSetupScript. isTriggered is a shared
 * one-shot latch for sound and haptic cues, cleared by Advance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class TutorialManager : MonoBehaviour
{
    [Header("Text String")]
    [TextArea(3, 10)]
    public string[] popUpString;

    [Header ("Text Mesh Object")]
    public TextMeshProUGUI popUpText;

    [Header ("Current Pop Up Index")]
    public int popUpIndex;

    [Header ("Overlay")]
    public GameObject overlay;
    [Header("Reticle")]
    public GameObject reticle;
    [Header("Ray")]
    public GameObject ray;

    [Header("Advance Button")]
    public Button advanceButton;

    [Header("Close Button")]
    public Button closeButton;

    [Header("360 Meter")]
    [Range(0f, 360f)]
    public float value;

    [Header("Curved UI panel")]
    public CurvedUI.CurvedUISettings panel;

    [Header("Fade Animator")]
    public Animator fadeSphere;

    [Header("Camera Rotation")]
    public GameObject camRotation;
    /// <summary>
    /// Y angle given to camRotation when the step 15 fade completes.
    /// </summary>
    public float newRotationValue;

    [Header("Next Button")]
    public TextMeshProUGUI nextButton;

    [Header("Master Speed")]
    public float masterSpeed;

    [Header("IR Map")]
    public Renderer iRMap;

    [Header("IR Transition Speed")]
    public float iRSpeed;

    //Script References
    camControlScriptOculus camControl;
    spitzerControlScript spitzerControl;
    SpitzerSetupScript spitzerSetup;
    dateControlScript dateControl;
    VibrationManagerSpitzerOculus vibManager;
    SoundManager soundManagerScript;
    PauseMenuScriptOculusSpitzerInteractive pauseMenu;

    //Boolean 
    bool isActive;
    /// <summary>
    /// Cleared by Advance at step 15 so the advance button stays disabled during that fade.
    /// </summary>
    bool indexTransition;
    bool isTriggered;

    //IR Value
    float iRValue;




    // Start is called before the first frame update
    void Start()
    {
        // Setup shader values.
        iRMap.sharedMaterial.SetFloat("_Opacity", 0f);
        overlay.GetComponent<Renderer>().sharedMaterial.SetFloat("_Opacity", 0f);


        // Set UI initial parameters.
        reticle.SetActive(false);
        ray.SetActive(false);

        //Set initial pop up index.
        popUpIndex = 0;

        // Get Sciprt Component
        camControl = GetComponent<camControlScriptOculus>();
        spitzerControl = GetComponent<spitzerControlScript>();
        spitzerSetup = GetComponent<SpitzerSetupScript>();
        dateControl = GetComponent<dateControlScript>();
        vibManager = GetComponent<VibrationManagerSpitzerOculus>();
        soundManagerScript = GetComponent<SoundManager>();
        pauseMenu = GetComponent<PauseMenuScriptOculusSpitzerInteractive>();

        //Initialize values.
        spitzerControl.localSpeed = 0f;
        spitzerControl.globalSpeed = 0f;

        //Call Text
        CheckActive();

        isActive = true; //UI needs to be active one time
        indexTransition = true;
        // The curved panel ignores input until step 14.
        panel.Interactable = false;
        panel.BlocksRaycasts = false;

        //fadeIn;
        FadeIn();
    }

    // Update is called once per frame
    void Update()
    {
        CheckActive();
        PopUpControl();
        
    }

    /// <summary>
    /// Same as SetText(popUpString[popUpIndex]); when popUpIndex is past the end of the array, the
    /// text stays as it was.
    /// </summary>
    private void CheckActive()
    {
        for (int i = 0; i < popUpString.Length; i++)
        {
            if (i == popUpIndex)
            {
                popUpText.SetText(popUpString[i]);
            }
            else
            {
                continue;
            }
        }
    }



    private void PopUpControl()
    {

        // While paused, only the advance button is disabled; speeds set by earlier steps keep
        // running.
        if (pauseMenu.isPaused != true)
        {


            if (popUpIndex == 0)
            {
                camControl.rotateSpeed = 0f;
                advanceButton.interactable = true;
                
            }
            else if (popUpIndex == 1)
            {

                // Example: with iRSpeed 0.5, iRValue reaches 0.9 after about 1.8 seconds.
                // TriggerComplete1 plays once because the latch stays set until Advance.
                FadeInIR();
                if(iRValue >= 0.9f)
                {
                    advanceButton.interactable = true; //wait for some value

                    TriggerComplete1();

                }
                else
                {
                    advanceButton.interactable = false;
                }

            }   else if (popUpIndex == 2)
            {
                // Rotates locally until localAngle reaches 10; step 3 does the same until it is
                // -30 or less.
                spitzerControl.localSpeed = masterSpeed;
                if (spitzerControl.localAngle >= 10)
                {  
                    spitzerControl.localSpeed = 0f; //wait for some value
                    advanceButton.interactable = true;

                    TriggerComplete1();
                }
                    
                }
             else if (popUpIndex == 3)
            {
                spitzerControl.localSpeed = masterSpeed;


                if (spitzerControl.localAngle <= -30)
                {
                   
                    spitzerControl.localSpeed = 0f; //wait for some value
                    advanceButton.interactable = true;

                    TriggerComplete1();
                }


            }else if (popUpIndex == 4)
            {
                advanceButton.interactable = true;

            }else if (popUpIndex == 5)
            {
                spitzerControl.localSpeed = 0f;
                spitzerControl.globalSpeed = masterSpeed;
                // Example: a globalAngle of 180 or -180 gives 0.05, and a full turn either way
                // gives 0.1 and ends the step.
                value = Mathf.Abs(spitzerControl.globalAngle / 3600);
                overlay.GetComponent<Renderer>().sharedMaterial.SetFloat("_Opacity", value);

                if (spitzerControl.globalAngle >= 360f || spitzerControl.globalAngle <= -360f) //one global rot.
                {
                    advanceButton.interactable = true; //wait for some value
                    spitzerControl.globalSpeed = 0f;
                    TriggerComplete1();

                }


            }else if (popUpIndex == 6)
            {
                advanceButton.interactable = true;

            }else if (popUpIndex == 7)
            {
                // Both rotations run and the aiming reticle and ray appear.
                spitzerControl.globalSpeed=masterSpeed;
                spitzerControl.localSpeed = masterSpeed;
                reticle.SetActive(true);
                ray.SetActive(true);
                advanceButton.interactable = true;

            }else if (popUpIndex == 8)
            {
                // Spawns the first batch once, then hides targets 1 and 2 by disabling their
                // colliders and scaling them to zero, so only target 0 can be hit. The first hit
                // plays the target cue and jumps straight to step 9 without Advance, so
                // isTriggered stays set.
                if (isActive)
                {
                    spitzerSetup.SpawnTargets();
                    isActive = false;
                }

                spitzerSetup.sphereParents[1].GetComponentInChildren<Collider>().enabled = false;
                spitzerSetup.sphereParents[2].GetComponentInChildren<Collider>().enabled = false;

                //Vector3.zero --> invisible.
                spitzerSetup.sphereParents[1].transform.localScale = Vector3.zero;
                spitzerSetup.sphereParents[2].transform.localScale = Vector3.zero;

                if (spitzerSetup.counter == 1)
                {
                    TriggerTarget1();
                    popUpIndex++;

                }

            }else if (popUpIndex == 9)
            {
                // Plays only if step 8's hit left the latch set, then clears it, so the cue sounds
                // once.
                TriggerComplete2();
                advanceButton.interactable = true;

            }
            else if (popUpIndex == 10)
            {
                // Passing true also finds colliders on inactive objects. Targets 1 and 2 return.
                // The second hit sets the latch with TriggerTarget1 and the third clears it with
                // TriggerTarget2, so each hit cues once.
                spitzerSetup.sphereParents[1].GetComponentInChildren<Collider>(true).enabled = true;
                spitzerSetup.sphereParents[2].GetComponentInChildren<Collider>(true).enabled = true;
                //Vector3.one --> visible.
                spitzerSetup.sphereParents[1].transform.localScale = Vector3.one;
                spitzerSetup.sphereParents[2].transform.localScale = Vector3.one;

                if (spitzerSetup.counter == 2)
                {
                    TriggerTarget1();
                }

                if (spitzerSetup.counter == 3)
                {
                    TriggerTarget2();
                    popUpIndex++;
                }
            }
            else if (popUpIndex == 11)
            {
                TriggerComplete1();
                reticle.SetActive(false);
                ray.SetActive(false);
                spitzerControl.localSpeed = 0f;
                spitzerControl.globalSpeed = 0f;

                // Waits for MoveBack to reset counter, which happens only after the downlink
                // started by PrepareDownlink once counter reaches spawnAmount.
                if (spitzerSetup.counter == 0)
                {
                    popUpIndex++;
                }
            }
            else if (popUpIndex == 12)
            {
                spitzerSetup.downlinkAnim.SetBool("downlinkActive", false);
                advanceButton.interactable = true;

            }
            else if (popUpIndex == 13)
            {
                
                advanceButton.interactable = true;


            }
            else if (popUpIndex == 14)
            {
                panel.Interactable = true;
                panel.BlocksRaycasts = true;

                advanceButton.interactable = true;

            }
            else if (popUpIndex == 15)
            {
                // Enabled until step 15's Advance starts the fade, then disabled until FadeBackIn
                // moves on.
                if (indexTransition)
                {
                    advanceButton.interactable = true;
                }
                else
                {
                    advanceButton.interactable = false;

                }

            }
            else if (popUpIndex == 16)
            {
                dateControl.value = 2;
                advanceButton.interactable = true;

            }
            else if (popUpIndex == 17)
            {
                // Advance cleared the latch, so hits 1, 2 and 3 alternate TriggerTarget1,
                // TriggerTarget2 and TriggerTarget1, each playing once; the third leaves the latch
                // set for step 18.
                reticle.SetActive(true);
                ray.SetActive(true);
                spitzerControl.localSpeed = masterSpeed;
                spitzerControl.globalSpeed = masterSpeed;

                if (spitzerSetup.counter == 1)
                {
                    TriggerTarget1();
                }

                if (spitzerSetup.counter == 2)
                {
                    TriggerTarget2();
                }

                if (spitzerSetup.counter == 3)
                {
                    TriggerTarget1();
                    popUpIndex++;

                }
            }
            else if (popUpIndex == 18)
            {
                // Uses the latch left set by the third hit to play the completion cue once.
                if (isTriggered)
                {
                    soundManagerScript.PlayCompletion();
                    vibManager.AdvanceHaptic();
                    isTriggered = false;
                }

                reticle.SetActive(false);
                ray.SetActive(false);
                spitzerControl.localSpeed = 0f;
                spitzerControl.globalSpeed = 0f;

                if (spitzerSetup.counter == 0)
                {
                    popUpIndex++;
                }
            }
           else if (popUpIndex == 19)
           {
                spitzerSetup.downlinkAnim.SetBool("downlinkActive", false);
                advanceButton.interactable = true;
           }
            else if (popUpIndex ==20)
            {

                advanceButton.interactable = true;

                nextButton.SetText("Finish");

            }else if (popUpIndex == 21 && isTriggered != true)
                {
                    // The final step fades out the music and the view, then loads the scene at
                    // build index 4. It sets isTriggered, which Advance cleared, so this runs once.
                    spitzerSetup.HideCanvas();
                    soundManagerScript.FadeOut(soundManagerScript.musicTrack, soundManagerScript.fadeDuration, 0f);
                    FadeOut();
                    StartCoroutine(LoadAsynchronously());
                    isTriggered = true;
                }
            }
        else
        {
            // Paused.
            advanceButton.interactable = false;

        }
    }

    /// <summary>
    /// Most steps clear the latch, move to the next index and disable the button; the next
    /// PopUpControl call re-enables it once the new step's goal holds. Step 15 leaves the index
    /// alone and lets FadeBackIn raise it after the fade.
    /// </summary>
    public void Advance()
    {
        if (popUpIndex == 15)
        {
            isTriggered = false;
            indexTransition = false;
            spitzerSetup.HideCanvas();
            FadeOut();
            StartCoroutine(FadeBackIn());
        }
        else
        {
            isTriggered = false;
            popUpIndex++;
            advanceButton.interactable = false;

        }
       


    }

    /// <summary>
    /// The *1 triggers play only when the latch is clear and then set it, while the *2 triggers
    /// play only when it is set and then clear it. Calling them in turn gives one cue per call, and
    /// repeated calls of the same one stay silent.
    /// </summary>
    private void TriggerComplete1()
    {
        if (isTriggered != true)
        {
            soundManagerScript.PlayCompletion();
            vibManager.AdvanceHaptic();
            isTriggered = true;
        }
    }
    private void TriggerComplete2()
    {
        if (isTriggered == true)
        {
            soundManagerScript.PlayCompletion();
            vibManager.AdvanceHaptic();
            isTriggered = false;
        }

    }



    private void TriggerTarget1()
    {
        if (isTriggered != true)
        {
            soundManagerScript.PlayTarget();
            vibManager.TargetHaptic();
            isTriggered = true;
        }
    }

    private void TriggerTarget2()
    {
        if (isTriggered == true)
        {
            soundManagerScript.PlayTarget();
            vibManager.TargetHaptic();
            isTriggered = false;
        }
    }

    private void FadeOut()
    {
        fadeSphere.SetBool("isTrue", true);

       
        
    }

    private void FadeIn()
    {
        fadeSphere.SetBool("isTrue", false);
    }

    private void FadeInIR()
    {
        // MoveTowards stops at exactly 1 without overshooting.
        iRValue = Mathf.MoveTowards(iRValue, 1, iRSpeed * Time.deltaTime);
        iRMap.sharedMaterial.SetFloat("_Opacity", iRValue);
    }

    IEnumerator LoadAsynchronously()
    {
       
        // Matches the length of the fade started just before; progress is then logged each frame
        // until the load completes.
        yield return new WaitForSeconds(3); //time to fade out
        AsyncOperation operation = SceneManager.LoadSceneAsync(4);

        while (operation.isDone == false)
        {
            Debug.Log(operation.progress);
            yield return null;
        }
    }

    IEnumerator FadeBackIn()
    {
        // Waits 3 seconds, long enough for the fade out to cover the camera turn before fading
        // back in.
        yield return new WaitForSeconds(3);
        popUpIndex++;
        camRotation.transform.localEulerAngles = new Vector3(0, newRotationValue, 0); //Manipulate camera
        FadeIn();
    }
}
