// Stand-in for the Unity engine: renderers and materials, the camera's view frustum, the animator,
// audio sources and clips, and sprites. Nothing is drawn or heard; the values are kept so that
// the host part can read them. Written from what the scripts in src/ call; not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source) : this(source.name)
        {
            color = source.color;
            foreach (KeyValuePair<string, float> pair in source.floats)
            {
                floats[pair.Key] = pair.Value;
            }
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class Renderer : Component
    {
        Material ownMaterial;

        public Material sharedMaterial;

        // The renderer's own copy, made from sharedMaterial on first use.
        public Material material
        {
            get
            {
                if (ownMaterial == null)
                {
                    // The copy keeps the shared material's name in this stub, whereas Unity names
                    // the renderer's instance with " (Instance)" appended.
                    ownMaterial = sharedMaterial == null ? new Material("Default") : new Material(sharedMaterial);
                    sharedMaterial = ownMaterial;
                }
                return ownMaterial;
            }
            set
            {
                ownMaterial = value;
                sharedMaterial = value;
            }
        }

        // A unit cube scaled by the transform.
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);

        internal override void OnCloned()
        {
            ownMaterial = null;
        }
    }

    public class MeshRenderer : Renderer { }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point) => Vector3.Dot(normal, point) + distance;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>
        /// aspect stays 1 until set in this stub, whereas Unity's camera derives it from the screen
        /// or its render target.
        /// </summary>
        public float aspect = 1f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
    }

    public static class GeometryUtility
    {
        // Left, right, bottom, top, near and far, each with its normal pointing into the view.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 p = t.position, f = t.forward, u = t.up, r = t.right;
            float tanV = MathF.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float tanH = tanV * camera.aspect;
            return new[]
            {
                new Plane(Vector3.Cross(u, f - r * tanH), p),
                new Plane(Vector3.Cross(f + r * tanH, u), p),
                new Plane(Vector3.Cross(f - u * tanV, r), p),
                new Plane(Vector3.Cross(r, f + u * tanV), p),
                new Plane(f, p + f * camera.nearClipPlane),
                new Plane(-f, p + f * camera.farClipPlane)
            };
        }

        // False once the box lies wholly behind any one plane.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 half = bounds.size / 2f;
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal;
                Vector3 farthest = bounds.center + new Vector3(Math.Sign(n.x) * Math.Abs(half.x), Math.Sign(n.y) * Math.Abs(half.y), Math.Sign(n.z) * Math.Abs(half.z));
                if (plane.GetDistanceToPoint(farthest) < 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Any name is stored and read back here, whereas Unity's animator warns on a parameter its
        /// controller lacks, and GetBool then gives false.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override void OnCloned()
        {
            bools = new Dictionary<string, bool>(bools);
        }
    }

    public class AudioClip : Object
    {
        float[] data = new float[0];

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        /// <summary>
        /// stream is ignored in this stub; all samples are kept in memory either way.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool SetData(float[] source, int offsetSamples)
        {
            Array.Copy(source, 0, data, offsetSamples * channels, Math.Min(source.Length, data.Length - offsetSamples * channels));
            return true;
        }

        public bool GetData(float[] target, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, target, 0, Math.Min(target.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Nothing but Stop ends playback in this stub, as it has no clip or length; a Unity source
        /// stops at its clip's end unless it loops.
        /// </summary>
        bool playing, paused;
        double startTime;

        public float volume = 1f;

        // Playing once started (after its delay) and neither paused nor stopped.
        public bool isPlaying => playing && !paused && EngineHost.scaledTime >= startTime - 1e-4;

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
            paused = false;
            startTime = EngineHost.scaledTime + delay;
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
