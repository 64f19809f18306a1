/*
 * Exercises the telescope-scene scripts through the engine harness: steering, date timelines, snap
 * turns, the model viewer, sky sliders, downlink, time speed and a renderer visibility check. Most
 * tests create a script with Make, or with MakeOf where the type comes from InlineData. They set
 * axes or buttons on Input, OVRInput or SteamVR_Controller, advance with Frame (counted in frames)
 * or Run (counted in seconds), and then assert on the script's fields and transforms. Several
 * assertions encode worked numbers, such as speed times seconds, so changing a speed or duration
 * means reworking the expected values.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TelescopeTests : EngineTest
{
    // Make<T> for a type known only at run time; the test reads the script's fields through dynamic.
    internal static dynamic MakeOf(Type type) =>
        typeof(EngineTest).GetMethod("Make", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type).Invoke(null, new object[] { null });

    /// <summary>
    /// Both steering copies must tilt the horizontal axis only between limits, while the vertical
    /// axis keeps adding up without wrapping.
    /// </summary>
    [Theory]
    [InlineData(typeof(spitzerControlScript))]
    [InlineData(typeof(spitzerControlScriptCopy))]
    public void HorizontalTiltsWithinItsLimitsAndVerticalTurnsWithoutLimit(Type script)
    {
        dynamic steering = MakeOf(script);
        steering.localSpeed = 90f;
        steering.globalSpeed = 90f;

        Input.SetAxis("Horizontal", -1);
        Run(1);
        // At 90 degrees per second, one second of -1 would reach 90 degrees without a limit, so a
        // value near 10 shows that the tilt stops at its limit. The transform's x reads 360 minus
        // the angle because local Euler angles come back in the 0 to 360 range.
        Assert.InRange((float)steering.localAngle, 10f, 11.81f);
        AssertNear(360 - (float)steering.localAngle, ((GameObject)steering.localSpitzer).transform.localEulerAngles.x);

        Input.SetAxis("Horizontal", 1);
        Run(2);
        Assert.InRange((float)steering.localAngle, -31.81f, -30f);

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", -1);
        Run(5);
        // Five seconds at 90 degrees per second gives 450 on the angle field itself, while the
        // transform's z, wrapped, reads 90.
        AssertNear(450, (float)steering.globalAngle, 0.1f);
        AssertNear(90, ((GameObject)steering.globalSpitzer).transform.localEulerAngles.z, 0.1f);
    }

    /// <summary>
    /// Value 5.5 reads as 2008 and July, and the Earth object turns -360 degrees per unit of value.
    /// The secondary object is swung about the world up axis by -8.1 degrees per unit from its
    /// start at (10, 0, 0).
    /// </summary>
    [Fact]
    public void TimelineLabelsTheYearAndMonthTurnsEarthAndScrubsWithTheLeftTriggers()
    {
        dateControlScript date = Make<dateControlScript>(d =>
        {
            d.controllerLeft = OVRInput.Controller.LTouch;
            d.speed = 1;
            d.value = 5.5f;
            d.secondaryObject.transform.position = new Vector3(10, 0, 0);
        });
        Frame();
        Assert.Equal("2008", date.yearText.text);
        Assert.Equal("July", date.textElement.text);
        Assert.True(Quaternion.Euler(0, -5.5f * 360, 0) == date.objectToRotate.transform.rotation);
        AssertNear(Quaternion.AngleAxis(-5.5f * 8.1f, Vector3.up) * new Vector3(10, 0, 0), date.secondaryObject.transform.position);

        // A full index trigger for 0.5 s at speed 1 moves the value from 5.5 to 6. A grip of only
        // 0.3 then takes it back by a full 1.1 over 1.1 s, to 4.9, so the grip is not scaled by
        // how far it is pressed. At 4.9 the year label drops to 2007.
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryIndexTrigger, OVRInput.Controller.LTouch, 1);
        Run(0.5f);
        AssertNear(6f, date.value);
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryIndexTrigger, OVRInput.Controller.LTouch, 0);
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryHandTrigger, OVRInput.Controller.LTouch, 0.3f);
        Run(1.1f);
        AssertNear(4.9f, date.value);
        Assert.Equal("2007", date.yearText.text);
    }

    /// <summary>
    /// The rows show the year changing at whole values (3 gives 2006 January, 2.999 gives 2005
    /// December) and each twelfth of a unit being one month. Value 0.5 is raised to a value that
    /// reads as 2004 November, and 17.5 is lowered to one that reads as 2020 January.
    /// </summary>
    [Theory]
    [InlineData(0.5f, "2004", "November")]
    [InlineData(17.5f, "2020", "January")]
    [InlineData(3f, "2006", "January")]
    [InlineData(2.999f, "2005", "December")]
    public void TimelineClampsItsValueAndSplitsYearsAndMonthsAtTheirEdges(float value, string year, string month)
    {
        dateControlScript date = Make<dateControlScript>(d => d.value = value);
        Frame();
        Assert.Equal(year, date.yearText.text);
        Assert.Equal(month, date.textElement.text);
    }

    [Fact]
    public void SliderTimelinesLabelAndTurnByTheChangeOfTheirValue()
    {
        spitzerRotateScript rotate = Make<spitzerRotateScript>(r => r.value = 3.5f);
        testRotate slider = Make<testRotate>();
        Frame();
        slider.OnSliderChanged(3.5f);

        foreach (var (year, month, turned) in new[] { (rotate.yearText, rotate.textElement, rotate.objectToRotate), (slider.yearText, slider.textElement, slider.objectToRotate) })
        {
            Assert.Equal("2006", year.text);
            Assert.Equal("July", month.text);
            Assert.True(Quaternion.Euler(0, -3.5f * 360, 0) == turned.transform.rotation);
        }
        // 3.75 has a fraction of 0.75, and 0.75 × 12 = 9, which gives October when January counts
        // as 0. The Earth rotation is again -360 degrees per unit.
        rotate.value = 3.75f;
        Frame();
        Assert.Equal("October", rotate.textElement.text);
        Assert.True(Quaternion.Euler(0, -3.75f * 360, 0) == rotate.objectToRotate.transform.rotation);
    }

    /// <summary>
    /// The thumbstick held right for 10 frames turns the Oculus camera once by -45 (yaw 315). After
    /// a release, a half push left turns it back once, to 0.
    /// </summary>
    [Fact]
    public void OculusAndViveSnapTurnOnceAPushOrPress()
    {
        camControlScriptOculus stick = Make<camControlScriptOculus>(c =>
        {
            c.rotationValue = 45;
            c.rotateSpeed = 1;
        });
        camControlScriptVive touchpad = Make<camControlScriptVive>(c =>
        {
            c.rotationValue = 30;
            c.trackedObject01.index = SteamVR_TrackedObject.EIndex.Device1;
        });
        const string thumbstick = "Oculus_CrossPlatform_SecondaryThumbstickHorizontal";

        Input.SetAxis(thumbstick, 1);
        Frame(10);
        AssertNear(315, stick.localCam.transform.localEulerAngles.y);
        Input.SetAxis(thumbstick, 0);
        Frame();
        Input.SetAxis(thumbstick, -0.5f);
        Frame(10);
        AssertNear(0, stick.localCam.transform.localEulerAngles.y);

        // A Vive touchpad press turns by 30 toward the side of the touch, once per press, however
        // many frames it is held. A press at the centre (x of 0) does not turn.
        SteamVR_Controller.Device device = SteamVR_Controller.Input(1);
        device.SetAxis(new Vector2(0.9f, 0));
        device.Press(SteamVR_Controller.ButtonMask.Touchpad);
        Frame(5);
        AssertNear(30, touchpad.localCam.transform.localEulerAngles.y);
        device.Release(SteamVR_Controller.ButtonMask.Touchpad);
        Frame();
        device.SetAxis(new Vector2(0, 0));
        device.Press(SteamVR_Controller.ButtonMask.Touchpad);
        Frame();
        AssertNear(30, touchpad.localCam.transform.localEulerAngles.y);
        device.Release(SteamVR_Controller.ButtonMask.Touchpad);
        Frame();
        device.SetAxis(new Vector2(-0.9f, 0));
        device.Press(SteamVR_Controller.ButtonMask.Touchpad);
        Frame();
        AssertNear(0, touchpad.localCam.transform.localEulerAngles.y);
    }

    [Fact]
    public void ModelScalesWithinLimitsTurnsSnapsToTheSphereAndPlanetsOrbitUntilButtonOne()
    {
        var letter = new GameObject("Letter");
        letter.transform.position = new Vector3(0, 0, 5);
        SnapToScript model = Make<SnapToScript>(s =>
        {
            s.planets = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                s.planets[i] = new GameObject("Planet " + i);
            }
            s.orbitSpeed = new float[] { 30, 30, 30, 30, 30, 30, 30 };
            s.letters = new[] { letter };
            s.rotateSpeed = 2;
            s.cube.transform.localScale = Vector3.one * 0.2f;
            s.sphere.transform.SetPositionAndRotation(new Vector3(1, 2, 3), Quaternion.Euler(0, 40, 0));
        });
        // Sixty frames of full Vertical take the cube from 0.2 up to a maximum of 0.5 on every
        // axis. Sixty frames down take x and y to 0.05 while z stays at 0.5.
        Input.SetAxis("Vertical", 1);
        Frame(60);
        AssertNear(new Vector3(0.5f, 0.5f, 0.5f), model.cube.transform.localScale);
        Input.SetAxis("Vertical", -1);
        Frame(60);
        AssertNear(new Vector3(0.05f, 0.05f, 0.5f), model.cube.transform.localScale);
        Input.SetAxis("Vertical", 0);

        Input.SetAxis("Horizontal", 1);
        Frame(10);
        // Ten frames at rotateSpeed 2 give a yaw of 20, which is 2 degrees per frame at full
        // Horizontal.
        AssertNear(20, model.cube.transform.eulerAngles.y);
        Input.SetAxis("Horizontal", 0);
        Quaternion orbit = model.planets[0].transform.rotation;
        Run(1);
        // With orbitSpeed 30, one second turns the planet 30 degrees about its own z axis; the
        // Euler term is multiplied on the right, so the turn is local. The letter at (0, 0, 5) is
        // turned to look along (0, 0, -5), toward the origin.
        Assert.True(orbit * Quaternion.Euler(0, 0, 30) == model.planets[0].transform.rotation);
        Assert.True(Quaternion.LookRotation(new Vector3(0, 0, -5), Vector3.up) == letter.transform.rotation);

        // A left index trigger of only 0.2 is enough to snap the cube to the sphere's position and
        // rotation.
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryIndexTrigger, OVRInput.Controller.LTouch, 0.2f);
        Frame();
        AssertNear(new Vector3(1, 2, 3), model.cube.transform.position);
        Assert.True(Quaternion.Euler(0, 40, 0) == model.cube.transform.rotation);

        OVRInput.Press(OVRInput.Button.One, OVRInput.Controller.RTouch);
        Frame(4);
        OVRInput.Release(OVRInput.Button.One, OVRInput.Controller.RTouch);
        Quaternion stopped = model.planets[3].transform.rotation;
        Run(1);
        Assert.True(stopped == model.planets[3].transform.rotation);
    }

    [Fact]
    public void ButtonOneOpensTheSkySlidersAtTheCamerasYawAndEachSliderSetsItsLayersOpacity()
    {
        // Button One opens the controls turned only to the camera's yaw, so the camera's 10
        // degrees of pitch is dropped. A second press closes them and resets the parent's rotation
        // to zero.
        skyboxSliderControlScript sky = Make<skyboxSliderControlScript>(s => s.controllerRight = OVRInput.Controller.RTouch);
        opacityTest layers = Make<opacityTest>();
        TestOpacity follower = Make<TestOpacity>();
        follower.spitzerControl = Make<spitzerControlScript>();
        follower.overlay.AddComponent<MeshRenderer>().sharedMaterial = new Material("Overlay");
        sky.mainCam.transform.eulerAngles = new Vector3(10, 120, 0);
        Frame();
        Assert.False(sky.controls.activeSelf);

        Touch(OVRInput.Button.One, OVRInput.Controller.RTouch);
        Assert.True(sky.controls.activeSelf);
        Assert.True(sky.hideMap.activeSelf && sky.grabControl.activeSelf && !sky.showMap.activeSelf);
        AssertNear(new Vector3(0, 120, 0), sky.controlsParent.transform.localEulerAngles);
        Touch(OVRInput.Button.One, OVRInput.Controller.RTouch);
        Assert.False(sky.controls.activeSelf);
        AssertNear(Vector3.zero, sky.controlsParent.transform.localEulerAngles);

        // Each slider handler writes its value straight to the _Opacity float of its own
        // renderer's shared material.
        sky.OnSliderChanged02(0.4f);
        layers.OnSliderChanged03(0.7f);
        Assert.Equal(0.4f, sky.skyRenderer02.sharedMaterial.GetFloat("_Opacity"));
        Assert.Equal(0.7f, layers.skyRenderer03.sharedMaterial.GetFloat("_Opacity"));

        // A globalAngle of -90 on the steering script gives the following overlay an opacity of
        // 0.25.
        follower.spitzerControl.globalAngle = -90;
        Frame();
        AssertNear(0.25f, follower.overlay.GetComponent<Renderer>().sharedMaterial.GetFloat("_Opacity"));
    }

    [Fact]
    public void DownlinkDemoTurnsTowardTheTargetForItsDelayAndBack()
    {
        // The downlink, with delay 1 and a target on +x, is expected to face near yaw 90 with its
        // animation active 1.4 s after the first B press. About two seconds later it should be
        // back near its starting rotation.
        DownlinkScript downlink = Make<DownlinkScript>(d =>
        {
            d.delay = 1;
            d.target.transform.position = new Vector3(10, 0, 0);
        });
        rotateTowardsTest towards = Make<rotateTowardsTest>(r =>
        {
            r.speed = 90;
            r.target.transform.position = new Vector3(0, 0, -10);
        });
        Frame();
        Key(KeyCode.B);
        Run(0.5f);
        Key(KeyCode.B);
        Run(0.9f);
        Assert.True(downlink.downlinkAnim.GetBool("downlinkActive"));
        Assert.InRange(Quaternion.Angle(downlink.telescope.transform.rotation, Quaternion.Euler(0, 90, 0)), 0f, 10f);
        Run(2);
        Assert.InRange(Quaternion.Angle(downlink.telescope.transform.rotation, Quaternion.identity), 0f, 5f);

        // At 90 degrees per second, the 180-degree turn toward the target at (0, 0, -10) takes 2
        // s, well within the 3.4 s that the test runs in total.
        Assert.True(Quaternion.Euler(0, 180, 0) == towards.telescope.transform.rotation);
        Assert.True(Quaternion.Euler(90, 0, 0) == towards.cube.transform.localRotation);
    }

    [Fact]
    public void GripSpeedsTimeUpIndexSlowsItAndWithNeitherItDecaysToZero()
    {
        timeControlScript speed = Make<timeControlScript>(t => t.controllerLeft = OVRInput.Controller.LTouch);
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryHandTrigger, OVRInput.Controller.LTouch, 1);
        Run(2);
        // A full grip for 2 s brings the speed to about 2. After the grip is released, the speed
        // decays to exactly 0 and does not go below it. Once minSpeed is lowered to -1, the index
        // trigger takes the speed down to -1.
        AssertNear(2, speed.currentSpeed, 0.05f);
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryHandTrigger, OVRInput.Controller.LTouch, 0);
        Run(3);
        Assert.Equal(0, speed.currentSpeed);
        OVRInput.SetAxis(OVRInput.Axis1D.PrimaryIndexTrigger, OVRInput.Controller.LTouch, 1);
        speed.minSpeed = -1;
        Run(3);
        AssertNear(-1, speed.currentSpeed, 0.05f);
    }

    [Fact]
    public void HorizontalMovesTheSliderAndItsChangeTurnsTheObject()
    {
        rotateTest rotate = Make<rotateTest>();
        Input.SetAxis("Horizontal", 1);
        Frame(3);
        // Three frames of full Horizontal move the slider by 0.02 each, to 0.06. Passing 0.06 to
        // the handler gives 0.06 × 360 = 21.6 degrees about x.
        AssertNear(0.06f, rotate.slider.value);
        rotate.OnSliderChanged(rotate.slider.value);
        Assert.True(Quaternion.Euler(21.6f, 0, 0) == rotate.objectToRotate.transform.rotation);
    }

    [Fact]
    public void SimpleMotionsTurnSpinFaceTheTargetAndSpawnOneCopy()
    {
        globalScript global = Make<globalScript>(g => g.speed = 10);
        localScript local = Make<localScript>(l => l.speed = 100);
        rotationScript spin = Make<rotationScript>(r => r.speed = 90);
        lookAtScript look = Make<lookAtScript>(l => l.list = new[] { new GameObject("Face") });
        look.target.position = new Vector3(0, 0, -3);
        instantiateTest spawner = Make<instantiateTest>();
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        Run(1);

        // One second of full input turns the global script -10 about z (350), with the spin script
        // at 90 turning -90 about y (270). The look script turns its face object to yaw 180,
        // toward the target at (0, 0, -3).
        AssertNear(350, global.transform.localEulerAngles.z, 0.1f);
        AssertNear(348, local.transform.localEulerAngles.x, 0.1f);
        AssertNear(270, spin.transform.eulerAngles.y, 0.1f);
        AssertNear(180, look.list[0].transform.eulerAngles.y, 0.1f);
        Assert.Equal(1, spawner.parent.childCount);
        // The spawner makes one copy under its parent, named with Unity's "(Clone)" suffix.
        Assert.Equal("test(Clone)", spawner.parent.GetChild(0).name);
    }

    [Fact]
    public void RendererIsVisibleOnlyInsideTheCamerasFrustum()
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        Renderer cube = new GameObject("Cube").AddComponent<MeshRenderer>();

        // The camera at the origin looks along +z, so (2, 1, 10) is inside its frustum, a point
        // behind it is not, and (30, 0, 10) lies about 71.6 degrees off to the side. Turning the
        // camera to a yaw of 70 brings that point to within about 1.6 degrees of its view
        // direction.
        cube.transform.position = new Vector3(2, 1, 10);
        Assert.True(cube.IsVisibleFrom(camera));
        cube.transform.position = new Vector3(0, 0, -10);
        Assert.False(cube.IsVisibleFrom(camera));
        cube.transform.position = new Vector3(30, 0, 10);
        Assert.False(cube.IsVisibleFrom(camera));
        camera.transform.eulerAngles = new Vector3(0, 70, 0);
        Assert.True(cube.IsVisibleFrom(camera));
    }
}
