// Stand-in for the Oculus SDK's Touch controller input and haptics (OVRInput, OVRHaptics,
// OVRHapticsClip). There is no device: the host part presses buttons and sets triggers, and reads
// back the clips the channels were given. Written from what the scripts in src/ call; not the SDK's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class OVRInput
{
    public enum Button
    {
        None,
        One,
        Two,
        Start
    }

    public enum Controller
    {
        None,
        LTouch,
        RTouch
    }

    public enum Axis1D
    {
        None,
        PrimaryIndexTrigger,
        PrimaryHandTrigger
    }

    static readonly HashSet<(Button, Controller)> held = new HashSet<(Button, Controller)>();
    static HashSet<(Button, Controller)> pressed = new HashSet<(Button, Controller)>();
    static HashSet<(Button, Controller)> down = new HashSet<(Button, Controller)>();
    static readonly Dictionary<(Axis1D, Controller), float> axes = new Dictionary<(Axis1D, Controller), float>();

    // Without a controller, either hand counts.
    public static bool GetDown(Button button) => down.Any(pair => pair.Item1 == button);

    public static bool GetDown(Button button, Controller controller) => down.Contains((button, controller));

    public static float Get(Axis1D axis, Controller controller) => axes.TryGetValue((axis, controller), out float value) ? value : 0f;

    // Host side: held from now until released; reads as pressed down during the next frame only.
    public static void Press(Button button, Controller controller)
    {
        if (held.Add((button, controller)))
        {
            pressed.Add((button, controller));
        }
    }

    public static void Release(Button button, Controller controller)
    {
        held.Remove((button, controller));
    }

    // Host side: the trigger keeps this value until set again.
    public static void SetAxis(Axis1D axis, Controller controller, float value)
    {
        axes[(axis, controller)] = value;
    }

    internal static void BeginFrame()
    {
        down = pressed;
        pressed = new HashSet<(Button, Controller)>();
    }

    internal static void Reset()
    {
        held.Clear();
        pressed.Clear();
        down.Clear();
        axes.Clear();
    }
}

public static class OVRHaptics
{
    public class OVRHapticsChannel
    {
        // The clip this channel was last given.
        public OVRHapticsClip clip { get; private set; }

        public void Preempt(OVRHapticsClip newClip)
        {
            clip = newClip;
        }
    }

    public static OVRHapticsChannel LeftChannel { get; private set; } = new OVRHapticsChannel();
    public static OVRHapticsChannel RightChannel { get; private set; } = new OVRHapticsChannel();

    internal static void Reset()
    {
        LeftChannel = new OVRHapticsChannel();
        RightChannel = new OVRHapticsChannel();
    }
}

public class OVRHapticsClip
{
    readonly List<byte> samples = new List<byte>();

    public byte[] Samples => samples.ToArray();

    public OVRHapticsClip() { }

    // One haptic sample per audio sample (the first channel), its amplitude scaled to 0..255.
    public OVRHapticsClip(AudioClip audioClip)
    {
        var data = new float[audioClip.samples * audioClip.channels];
        audioClip.GetData(data, 0);
        for (int i = 0; i < audioClip.samples; i++)
        {
            WriteSample((byte)Math.Round(Mathf.Clamp01(Math.Abs(data[i * audioClip.channels])) * 255));
        }
    }

    public void WriteSample(byte sample)
    {
        samples.Add(sample);
    }
}
