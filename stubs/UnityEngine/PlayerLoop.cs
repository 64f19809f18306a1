// Stand-in for the Unity engine: the player loop (Awake, Start, FixedUpdate, Update, coroutines),
// time, keyboard and axis input, scene loads, quitting and the log. The host part (example and
// tests) builds a scene, then calls EngineHost.Frame once a frame. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives scripts the way the engine's player loop does. Each EngineHost.Frame call reads
    /// input, starts new behaviours, runs the due FixedUpdate steps of 0.02 seconds, calls Update
    /// and then resumes coroutines. Messages are called by reflection, and script exceptions are
    /// logged into errors.
    /// </summary>
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void WakeUp()
        {
            if (!awoken)
            {
                awoken = true;
                EngineHost.Call(this, "Awake");
            }
        }

        internal override void OnCloned()
        {
            awoken = false;
            started = false;
        }

        // Runs the routine to its first yield at once, then on from the loop, as the engine does.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A coroutine is started here even when its object is inactive, whereas Unity refuses
            // to start it and logs an error.
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (EngineHost.Advance(coroutine))
            {
                EngineHost.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineHost.coroutines.Remove(routine);
        }
    }

    public static class Time
    {
        // Inside FixedUpdate, the fixed step.
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal const float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        None,
        A,
        B,
        P,
        R,
        S,
        T,
        Space,
        Escape
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>
        /// Only the enum's names parse here, and an unknown name gives false. Unity takes its own
        /// key names and throws on an unknown one.
        /// </summary>
        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);

        /// <summary>
        /// The host's value comes back at once, and an axis never set reads 0. Unity smooths
        /// GetAxis over time and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // Host side: the key reads as pressed down during the next frame only.
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        // Host side: the axis keeps this value until set again.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        readonly int startFrame = EngineHost.frameCount;

        public bool isDone => EngineHost.frameCount > startFrame;

        public float progress => isDone ? 1f : 0f;
    }

    // The host part's side of the engine: it resets the scene and runs the frames.
    public static class EngineHost
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        internal static double scaledTime, unscaledTime, fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Exceptions thrown by the scripts; the engine logs them and goes on with the frame.
        public static readonly List<Exception> errors = new List<Exception>();

        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.scene.ToList())
            {
                gameObject.destroyed = true;
            }
            GameObject.scene.Clear();
            coroutines.Clear();
            errors.Clear();
            frameCount = 0;
            scaledTime = unscaledTime = fixedTime = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Input.Reset();
            OVRInput.Reset();
            OVRHaptics.Reset();
            SteamVR_Controller.Reset();
            SteamVR_Fade.Reset();
            SceneManagement.SceneManager.Reset();
            Application.quitRequested = false;
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Frame(step);
            }
        }

        public static void Frame(float step)
        {
            frameCount++;
            Input.BeginFrame();
            OVRInput.BeginFrame();
            SteamVR_Controller.BeginFrame();
            unscaledTime += step;
            float scaledStep = step * Time.timeScale;
            scaledTime += scaledStep;

            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }

            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime + Time.fixedDeltaTime <= scaledTime + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour behaviour in Running())
                {
                    Call(behaviour, "FixedUpdate");
                }
            }

            Time.deltaTime = scaledStep;
            foreach (MonoBehaviour behaviour in Running())
            {
                Call(behaviour, "Update");
            }

            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (frameCount >= coroutine.resumeFrame && scaledTime >= coroutine.resumeTime - 1e-4 && !Advance(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        // Taken whole before any script runs, so scripts may add or destroy objects meanwhile.
        static List<MonoBehaviour> Running() => GameObject.scene
            .Where(gameObject => gameObject.activeInHierarchy)
            .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>())
            .Where(behaviour => behaviour.enabled)
            .ToList();

        // Steps a coroutine to its next yield; false once it has finished.
        internal static bool Advance(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Report(exception);
                return false;
            }
            if (more)
            {
                coroutine.resumeFrame = frameCount + 1;
                // Only WaitForSeconds delays a coroutine here, and any other yield, a Coroutine
                // included, resumes it on the next frame, where Unity would wait for that
                // coroutine to end.
                coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? scaledTime + wait.seconds : 0;
            }
            return more;
        }

        // The engine calls its messages whatever their access.
        internal static void Call(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                Report(exception.InnerException);
            }
        }

        static void Report(Exception exception)
        {
            errors.Add(exception);
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Host side: the build index of the last scene asked for, -1 before any.
        public static int lastLoadedIndex { get; private set; } = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Nothing is loaded or unloaded here, so the current objects stay, whereas Unity
            // destroys the current scene's objects when it loads another.
            lastLoadedIndex = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            lastLoadedIndex = sceneBuildIndex;
            return new AsyncOperation();
        }

        internal static void Reset()
        {
            lastLoadedIndex = -1;
        }
    }
}
