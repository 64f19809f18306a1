/*
 * Tests how turning the camera toward five tagged planets highlights one planet at a time. Planets
 * A to E sit 20 units from the origin; Look sets the camera's yaw and then runs scaled time. The
 * tests then read ring colours, sphere material colours, label alphas and the stat images'
 * transforms. The first test drives RaycastScriptOneController. The second drives the testScript
 * and testsScript prototypes together, with both sharing one camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GazeTests : EngineTest
{
    /// <summary>
    /// Each script gets plain as colorOne and lit as colorTwo, so an asserted lit means that item
    /// is highlighted and plain means it is released.
    /// </summary>
    static readonly Color plain = Color.white, lit = new Color(0, 0.5f, 1);

    // Planets A to E around the camera, at yaw 0, 60, 120, 180 and 240 degrees; yaw 300 is empty sky.
    static GameObject[] Planets() => "ABCDE".Select((letter, i) => Planet("Target" + letter, Quaternion.Euler(0, 60 * i, 0) * new Vector3(0, 0, 20))).ToArray();

    /// <summary>
    /// Index i of each array pairs with planet letter i, so Parts&lt;Image&gt;("Ring")[2] is the
    /// ring that belongs to planet C.
    /// </summary>
    static T[] Parts<T>(string name) where T : Component, new() =>
        Enumerable.Range(0, 5).Select(i => new GameObject(name + i).AddComponent<T>()).ToArray();

    /// <summary>
    /// Only the yaw is set, so pitch and roll stay zero; the planets all lie on the horizontal
    /// plane, so yaw alone picks one of them.
    /// </summary>
    static void Look(GameObject camera, float yaw, float seconds)
    {
        camera.transform.eulerAngles = new Vector3(0, yaw, 0);
        Run(seconds);
    }

    [Fact]
    public void GazeLightsThePlanetFadesItsLabelInAndEasesTheStatsUntilAnotherPlanetIsLookedAt()
    {
        // Only the planets' presence in the scene matters here, so the returned array is dropped.
        Planets();
        // Wire has already filled every empty public field, such as cam and the stat images, with
        // a fresh object; the settings then replace the three arrays before the holder wakes.
        RaycastScriptOneController gaze = Make<RaycastScriptOneController>(g =>
        {
            g.ringRenderer = Parts<Image>("Ring");
            g.planetRenderer = Parts<MeshRenderer>("Sphere");
            g.planetText = Parts<Text>("Label");
            g.colorOne = plain;
            g.colorTwo = lit;
            g.speed = 10;
        });
        Frame();
        // One frame in, label A's alpha is 0, so labels start hidden rather than only fading out
        // later.
        AssertNear(0f, gaze.planetText[0].canvasRenderer.GetAlpha());

        // With speed 10, one second at yaw 0 is enough for the colours, the label fade and the
        // eased stat images to land within the 0.01 tolerance.
        Look(gaze.cam, 0, 1);
        AssertNear(lit, gaze.ringRenderer[0].color);
        AssertNear(lit, gaze.planetRenderer[0].material.color);
        AssertNear(1f, gaze.planetText[0].canvasRenderer.GetAlpha());
        AssertNear(gaze.targetPosA, gaze.illImage.transform.localPosition);
        AssertNear(gaze.targetScaleA, gaze.sizeImage.transform.localScale);
        AssertNear(358.4f, gaze.densityImage.transform.localEulerAngles.z);
        AssertNear(plain, gaze.planetRenderer[1].material.color);

        // Half a second on the empty sky at yaw 300 leaves A lit: looking at nothing does not
        // release the last planet.
        Look(gaze.cam, 300, 0.5f);
        AssertNear(lit, gaze.ringRenderer[0].color);

        // Turning to B does release A: its ring goes back to plain and its label fades to 0, while
        // the ill image eases to B's position.
        Look(gaze.cam, 60, 1);
        AssertNear(plain, gaze.ringRenderer[0].color);
        AssertNear(0f, gaze.planetText[0].canvasRenderer.GetAlpha());
        AssertNear(lit, gaze.ringRenderer[1].color);
        AssertNear(gaze.targetPosB, gaze.illImage.transform.localPosition);

        // Straight on to C, with no empty sky between: B lets go.
        Look(gaze.cam, 120, 1);
        AssertNear(plain, gaze.ringRenderer[1].color);
        AssertNear(lit, gaze.ringRenderer[2].color);
    }

    [Fact]
    public void PrototypeGazeScriptsLightEaseAndReleaseTheirPlanets()
    {
        Planets();
        // speed 50 here, so two seconds per look leaves every ease settled.
        testScript map = Make<testScript>(t =>
        {
            t.ringRenderer = Parts<Image>("Ring");
            t.planetRenderer = Parts<MeshRenderer>("Sphere");
            t.planetText = Parts<Text>("Label");
            t.colorOne = plain;
            t.colorTwo = lit;
            t.speed = 50;
        });
        testsScript single = Make<testsScript>(t => t.speed = 50);
        // The single-planet prototype is pointed at the map script's camera, so one Look drives
        // both scripts.
        single.cam = map.cam;
        Frame();
        // After the first frame, the ray object is stretched to 500 units long and 0.5 wide.
        Assert.Equal(new Vector3(0.5f, 500, 0.5f), map.ray.transform.localScale);

        Look(map.cam.gameObject, 0, 2);
        AssertNear(lit, map.ringRenderer[0].material.color);
        AssertNear(1f, map.planetText[0].canvasRenderer.GetAlpha());
        AssertNear(map.targetPosA, map.illImage.transform.position);
        AssertNear(map.targetAngleA, map.densityImage.transform.eulerAngles);
        // testsScript tracks planet A on its own: its A image fades in, turns red, and its sphere
        // eases to A's target scale and position.
        AssertNear(1f, single.a_Image.canvasRenderer.GetAlpha());
        Assert.Equal(Color.red, single.a_Image.color);
        AssertNear(single.targetScaleA, single.sphere.transform.localScale);
        AssertNear(single.targetPosA, single.sphere.transform.position);

        // A short glance at empty sky, then two seconds on C: A is released in both scripts, and
        // the A and B images both end at alpha 0.
        Look(map.cam.gameObject, 300, 0.1f);
        Look(map.cam.gameObject, 120, 2);
        AssertNear(plain, map.ringRenderer[0].material.color);
        AssertNear(0f, map.planetText[0].canvasRenderer.GetAlpha());
        AssertNear(lit, map.ringRenderer[2].material.color);
        AssertNear(0f, single.a_Image.canvasRenderer.GetAlpha());
        AssertNear(0f, single.b_Image.canvasRenderer.GetAlpha());

        // Straight from planet to planet, with no empty sky between: each lets go of the last.
        Look(map.cam.gameObject, 60, 1);
        AssertNear(plain, map.ringRenderer[2].material.color);
        AssertNear(1f, single.b_Image.canvasRenderer.GetAlpha());
        // From B straight back to A, with B's image fading out. The final turn to B then shows
        // that A is released too.
        Look(map.cam.gameObject, 0, 1);
        AssertNear(plain, map.ringRenderer[1].material.color);
        AssertNear(0f, single.b_Image.canvasRenderer.GetAlpha());
        Look(map.cam.gameObject, 60, 1);
        AssertNear(plain, map.ringRenderer[0].material.color);
        AssertNear(0f, single.a_Image.canvasRenderer.GetAlpha());
    }
}
