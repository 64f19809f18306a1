/*
 * Plays controller haptics, either as a pulse pattern written sample by sample or as a clip built
 * from an AudioClip. Preempt replaces whatever is already playing on that channel, and controllers
 * other than LTouch or RTouch get nothing. AdvanceHaptic goes to controllerR and TargetHaptic to
 * controllerL.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationManagerSpitzerOculus : MonoBehaviour
{
    public OVRInput.Controller controllerL;
    public OVRInput.Controller controllerR;
    public AudioClip advanceBeep;
    public AudioClip targetBeep;


    public Button nextButton;

    /// <summary>
    /// Writes iteration samples, using strength on every frequency-th one and 0 on the rest.
    /// Example: 2, 2, 255 gives samples 255 then 0. strength is cast to byte, so values above 255
    /// wrap, and a frequency of 0 throws on the modulo.
    /// </summary>
    public void TriggerVibration(int iteration, int frequency, int strength, OVRInput.Controller controller)
    {
        OVRHapticsClip clip = new OVRHapticsClip();

        for (int i = 0; i < iteration; i++)
        {
            if (i % frequency == 0)
            {
                clip.WriteSample((byte)strength);
            }
            else
            {
                clip.WriteSample(0);
            }
        }

        if (controller == OVRInput.Controller.LTouch)
        {
            OVRHaptics.LeftChannel.Preempt(clip);
        }

        if (controller == OVRInput.Controller.RTouch)
        {
            OVRHaptics.RightChannel.Preempt(clip);
        }


    }


    public void TriggerVibrationAudio(AudioClip vibrationAudio, OVRInput.Controller controller)
    {
        OVRHapticsClip clip = new OVRHapticsClip(vibrationAudio);


        if (controller == OVRInput.Controller.LTouch)
        {
            OVRHaptics.LeftChannel.Preempt(clip);
        }

        if (controller == OVRInput.Controller.RTouch)
        {
            OVRHaptics.RightChannel.Preempt(clip);
        }


    }

    public void AdvanceHaptic()
    {
        TriggerVibrationAudio(advanceBeep, controllerR);
    }

    public void TargetHaptic()
    {
        TriggerVibrationAudio(targetBeep, controllerL);
    }

    public void NextButtonHighlight()
    {
        // Pulses only while the next button can be pressed.
        if (nextButton.interactable == true)
        {
            TriggerVibration(2, 2, 255, controllerR);
        }

    }

    public void ButtonHighlight()
    {
        TriggerVibration(2, 2, 255, controllerR);
    }
}
