using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene and plays the engine's part: it builds the objects a scene
// would hold, wires them, then runs frames with input.
public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
    }

    // An object that wakes its scripts once SetActive(true) is called, after they are wired.
    protected static GameObject Inactive(string name = "Holder")
    {
        var holder = new GameObject(name);
        holder.SetActive(false);
        return holder;
    }

    // Adds T to owner and fills each empty public field that holds an object or component with a
    // new one, as the scene's inspector would.
    protected static T Wire<T>(GameObject owner) where T : Component, new()
    {
        T script = owner.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, new GameObject(field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
            {
                object part = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(new GameObject(field.Name), null);
                if (part is Renderer renderer)
                {
                    renderer.sharedMaterial = new Material(field.Name);
                }
                field.SetValue(script, part);
            }
        }
        return script;
    }

    // Wires T on its own object and wakes it.
    protected static T Make<T>(Action<T> settings = null) where T : Component, new()
    {
        GameObject holder = Inactive(typeof(T).Name);
        T script = Wire<T>(holder);
        settings?.Invoke(script);
        holder.SetActive(true);
        return script;
    }

    protected static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(0.02f);
        }
    }

    protected static void Run(float seconds)
    {
        EngineHost.Run(seconds);
    }

    protected static void Key(KeyCode key)
    {
        Input.PressKey(key);
        Frame();
    }

    protected static void Touch(OVRInput.Button button, OVRInput.Controller controller)
    {
        OVRInput.Press(button, controller);
        Frame();
        OVRInput.Release(button, controller);
    }

    protected static GameObject Planet(string tag, Vector3 position)
    {
        var planet = new GameObject(tag);
        planet.tag = tag;
        planet.transform.position = position;
        planet.AddComponent<SphereCollider>().radius = 1;
        return planet;
    }

    protected static void AssertNear(float expected, float actual, float tolerance = 0.01f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    protected static void AssertNear(Color expected, Color actual)
    {
        AssertNear(new Vector3(expected.r, expected.g, expected.b), new Vector3(actual.r, actual.g, actual.b));
        AssertNear(expected.a, actual.a);
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True((expected - actual).magnitude <= tolerance, $"expected {expected}, got {actual}");
    }
}
