/*
 * Builds haptic clips for Oculus Touch controllers and plays them, preempting whatever is already
 * playing on the matching channel. TriggerVibration writes one byte per sample, and
 * TriggerVibrationAudio derives its clip from an AudioClip.
 */
using UnityEngine;

public class VibrationManagerMenuOculus : MonoBehaviour
{
    public OVRInput.Controller controllerL, controllerR;

    public void ButtonHighlight ()
    {
        TriggerVibration(2, 2, 255, controllerR);
    }

    public void TriggerVibration(int iteration, int frequency, int strength, OVRInput.Controller controller)
    {
        var clip = new OVRHapticsClip();

        // ButtonHighlight example: iteration 2 and frequency 2 give sample 0 → 0%2==0 → 255 and
        // sample 1 → 0, so the clip is [255, 0]. A frequency of 0 throws on the modulo.
        for (int j = 0; j < iteration; j++)
        {
            if (j % frequency == 0)
            {
                clip.WriteSample((byte)strength);
            }
            else
            {
                clip.WriteSample(0);
            }
        }

        // A controller value other than LTouch or RTouch matches neither check, so nothing plays.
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
        var clip = new OVRHapticsClip(vibrationAudio);

        if (controller == OVRInput.Controller.LTouch)
        {
            OVRHaptics.LeftChannel.Preempt(clip);
        }

        if (controller == OVRInput.Controller.RTouch)
        {
            OVRHaptics.RightChannel.Preempt(clip);
        }
    }
}
