// Stand-in for the SteamVR SDK's Vive controller input, view fade and UI laser pointer. There is
// no device: the host part presses buttons and sets the touchpad, and reads back the fade colour
// and the laser sizes. Written from what the scripts in src/ call; not the SDK's code.
using System.Collections.Generic;
using UnityEngine;

namespace Valve.VR
{
    public enum EVRButtonId
    {
        k_EButton_Axis0
    }
}

public class SteamVR_TrackedObject : MonoBehaviour
{
    public enum EIndex
    {
        None = -1,
        Hmd,
        Device1,
        Device2,
        Device3
    }

    public EIndex index = EIndex.None;
}

public static class SteamVR_Controller
{
    public static class ButtonMask
    {
        public const ulong ApplicationMenu = 1;
        public const ulong Touchpad = 2;
    }

    public class Device
    {
        ulong held, pressed, released, down, up;
        Vector2 axis;

        public bool GetPressDown(ulong buttonMask) => (down & buttonMask) != 0;

        public bool GetPressUp(ulong buttonMask) => (up & buttonMask) != 0;

        public Vector2 GetAxis(Valve.VR.EVRButtonId buttonId) => axis;

        // Host side: a press or release reads as such during the next frame only.
        public void Press(ulong buttonMask)
        {
            pressed |= buttonMask & ~held;
            held |= buttonMask;
        }

        public void Release(ulong buttonMask)
        {
            released |= buttonMask & held;
            held &= ~buttonMask;
        }

        public void SetAxis(Vector2 value)
        {
            axis = value;
        }

        internal void BeginFrame()
        {
            down = pressed;
            up = released;
            pressed = released = 0;
        }
    }

    static readonly Dictionary<int, Device> devices = new Dictionary<int, Device>();

    public static Device Input(int deviceIndex)
    {
        if (!devices.TryGetValue(deviceIndex, out Device device))
        {
            device = devices[deviceIndex] = new Device();
        }
        return device;
    }

    internal static void BeginFrame()
    {
        foreach (Device device in devices.Values)
        {
            device.BeginFrame();
        }
    }

    internal static void Reset()
    {
        devices.Clear();
    }
}

public static class SteamVR_Fade
{
    // The colour last faded to and how long that fade takes.
    public static Color color { get; private set; } = Color.clear;
    public static float duration { get; private set; }

    public static void View(Color newColor, float fadeDuration)
    {
        color = newColor;
        duration = fadeDuration;
    }

    public static void Start(Color newColor, float fadeDuration)
    {
        View(newColor, fadeDuration);
    }

    internal static void Reset()
    {
        View(Color.clear, 0f);
    }
}

public class ViveUILaserPointer : MonoBehaviour
{
    public float laserThickness = 0.002f;
    public float laserHitScale = 0.02f;
}
