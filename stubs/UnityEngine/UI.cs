// Stand-in for the Unity engine's UI package (UnityEngine.UI), its events and pointer data.
// Nothing is drawn; colours, alphas, texts and clicks are kept for the host part to read and drive.
// Written from what the scripts in src/ call; not the package's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class CanvasRenderer
    {
        float from = 1f, to = 1f, duration;
        double start;
        bool unscaled;

        public void SetAlpha(float alpha)
        {
            from = to = alpha;
            duration = 0;
        }

        public float GetAlpha()
        {
            double now = unscaled ? EngineHost.unscaledTime : EngineHost.scaledTime;
            float t = duration <= 0 ? 1f : (float)((now - start) / duration);
            return Mathf.Lerp(from, to, t);
        }

        internal void Fade(float alpha, float seconds, bool ignoreTimeScale)
        {
            from = GetAlpha();
            to = alpha;
            duration = seconds;
            unscaled = ignoreTimeScale;
            start = ignoreTimeScale ? EngineHost.unscaledTime : EngineHost.scaledTime;
        }
    }

    public class Graphic : MonoBehaviour
    {
        Material ownMaterial;

        public Color color = Color.white;

        public CanvasRenderer canvasRenderer { get; private set; } = new CanvasRenderer();

        public Material material
        {
            get => ownMaterial ??= new Material("Default UI Material");
            set => ownMaterial = value;
        }

        // The alpha reaches the given value after duration seconds.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.Fade(alpha, duration, ignoreTimeScale);
        }

        internal override void OnCloned()
        {
            base.OnCloned();
            canvasRenderer = new CanvasRenderer();
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        // The host part clicks a button with onClick.Invoke(), where the engine would pass a click.
        public UnityEvent onClick { get; private set; } = new UnityEvent();

        internal override void OnCloned()
        {
            base.OnCloned();
            onClick = new UnityEvent();
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
