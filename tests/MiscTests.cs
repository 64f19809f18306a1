/*
 * Tests the smaller scripts one or two at a time: music and voice-over timing, haptic clips, the
 * Vive fade, dashboard placement, the spawn and batch prototypes, controller visibility, the
 * tutorial slate and colour easing. Each script is built with Make, and some fields are set before
 * it wakes. Time is then advanced with Frame, Run or a key press before reading the fields the
 * script wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiscTests : EngineTest
{
    /// <summary>
    /// A mono clip at 320 Hz, one sample per argument. Its data array is exactly that long, so
    /// SetData at offset 0 copies every value.
    /// </summary>
    static AudioClip Clip(params float[] samples)
    {
        AudioClip clip = AudioClip.Create("Beep", samples.Length, 1, 320, false);
        clip.SetData(samples, 0);
        return clip;
    }

    [Fact]
    public void MusicFadesInAndOutAfterTheirDelaysAndTheVoiceOverWaitsItsDelay()
    {
        SoundManager sound = Make<SoundManager>(s =>
        {
            s.fadeDuration = 2;
            s.musicVolume = 0.5f;
            s.delayTimeFadeIn = 1;
        });
        audioControlScript music = Make<audioControlScript>(a =>
        {
            a.musicVolume = 0.8f;
            a.delayTimeFadeOut = 12;
        });
        audioScript voice = Make<audioScript>(a => a.delayTime = 2);
        // After 2 seconds the volume is 0.25. That is one second of delay, then one of the two
        // fade seconds toward 0.5, which is half of 0.5. The voice-over, with its 2 second delay,
        // is not playing yet.
        Run(2);
        AssertNear(0.25f, sound.musicTrack.volume);
        Assert.False(voice.voiceover.isPlaying);
        // By 3.1 seconds the fade in has finished at exactly 0.5, and the voice-over has started.
        Run(1.1f);
        Assert.Equal(0.5f, sound.musicTrack.volume);
        Assert.True(voice.voiceover.isPlaying);
        // A one-second fade out with no delay is started, together with the target chime. After
        // 1.1 seconds the track is silent and only the target chime plays.
        sound.FadeOut(sound.musicTrack, 1, 0);
        sound.PlayTarget();
        Run(1.1f);
        Assert.Equal(0f, sound.musicTrack.volume);
        Assert.True(sound.targetChime.isPlaying);
        Assert.False(sound.completionChime.isPlaying);

        // By 10.2 seconds of run time, the second script's track holds its 0.8. By 22.2 seconds,
        // past its 12 second fade-out delay, that track is at 0.
        Run(6);
        Assert.Equal(0.8f, music.musicTrack.volume);
        Run(12);
        Assert.Equal(0f, music.musicTrack.volume);
    }

    [Fact]
    public void HapticPatternsAndAudioClipsPlayOnTheChosenHandAndHighlightOnlyAUsableButton()
    {
        VibrationManagerSpitzerOculus haptics = Make<VibrationManagerSpitzerOculus>(v =>
        {
            v.controllerL = OVRInput.Controller.LTouch;
            v.controllerR = OVRInput.Controller.RTouch;
            v.targetBeep = Clip(1, -0.5f, 0);
        });
        VibrationManagerMenuOculus menu = Make<VibrationManagerMenuOculus>(v => v.controllerR = OVRInput.Controller.RTouch);

        // The expected left clip is five bytes that alternate 200 and 0, and the right channel
        // gets nothing.
        haptics.TriggerVibration(5, 2, 200, OVRInput.Controller.LTouch);
        Assert.Equal(new byte[] { 200, 0, 200, 0, 200 }, OVRHaptics.LeftChannel.clip.Samples);
        haptics.TargetHaptic();
        // The beep samples 1, -0.5 and 0 become 255, 128 and 0. That is each sample's size times
        // 255, rounded, as 0.5 times 255 is 127.5.
        Assert.Equal(new byte[] { 255, 128, 0 }, OVRHaptics.LeftChannel.clip.Samples);
        Assert.Null(OVRHaptics.RightChannel.clip);

        // A disabled next button gives no right-hand clip. Once it is enabled, the highlight plays
        // 255 then 0 on the right.
        haptics.nextButton.interactable = false;
        haptics.NextButtonHighlight();
        Assert.Null(OVRHaptics.RightChannel.clip);
        haptics.nextButton.interactable = true;
        haptics.NextButtonHighlight();
        Assert.Equal(new byte[] { 255, 0 }, OVRHaptics.RightChannel.clip.Samples);

        // With Controller.None the right channel keeps its previous clip. The audio clip of 0.2
        // samples then plays as 51s, since 0.2 times 255 is 51.
        menu.TriggerVibration(3, 3, 90, OVRInput.Controller.None);
        Assert.Equal(new byte[] { 255, 0 }, OVRHaptics.RightChannel.clip.Samples);
        menu.TriggerVibrationAudio(Clip(0.2f, 0.2f), OVRInput.Controller.RTouch);
        Assert.Equal(new byte[] { 51, 51 }, OVRHaptics.RightChannel.clip.Samples);
    }

    [Fact]
    public void ViveViewFadesInOnAwakeAndOutAfterTheWait()
    {
        // Waking already asks SteamVR_Fade for clear over 2 seconds. After FadeOut, the view stays
        // clear at 9.9 seconds and is black by 10.1.
        ViveFadeScript fade = Make<ViveFadeScript>();
        Assert.Equal(Color.clear, SteamVR_Fade.color);
        Assert.Equal(2f, SteamVR_Fade.duration);

        fade.FadeOut();
        Run(9.9f);
        Assert.Equal(Color.clear, SteamVR_Fade.color);
        Run(0.2f);
        Assert.Equal(Color.black, SteamVR_Fade.color);
    }

    [Fact]
    public void DashboardMovesBelowTheCameraTwoSecondsAfterStart()
    {
        // The dashboard stays at zero until two seconds have passed. It then ends at the camera's
        // x, 0.45 below its height of 1.6, and 0.65 ahead of its z of 0.1.
        dashboardPositionSetup dashboard = Make<dashboardPositionSetup>(d => d.vrCam.transform.localPosition = new Vector3(0.2f, 1.6f, 0.1f));
        Run(1.9f);
        Assert.Equal(Vector3.zero, dashboard.dashboardControl.transform.localPosition);
        Run(0.2f);
        AssertNear(new Vector3(0.2f, 1.15f, 0.75f), dashboard.dashboardControl.transform.localPosition);
    }

    [Fact]
    public void SpawnPrototypeFillsEachTargetsPictureSlotAndKillsThemAll()
    {
        // Sprites are named by index, so Assert.Same can check which one each slot received.
        Sprite[] sprites = { new Sprite("0"), new Sprite("1"), new Sprite("2"), new Sprite("3") };
        Test01Script spawner = Make<Test01Script>(t =>
        {
            t.spriteArray = sprites;
            t.type01IdText = new[] { new GameObject("Id 1").AddComponent<Text>(), new GameObject("Id 2").AddComponent<Text>() };
            t.type01DescriptionText = new[] { new GameObject("Text 1").AddComponent<Text>(), new GameObject("Text 2").AddComponent<Text>() };
            t.type01Image = new[] { new GameObject("Image 1").AddComponent<Image>(), new GameObject("Image 2").AddComponent<Image>() };
        });
        // The first frame spawns target T-01 into type-01 slot 0 with sprite 0. Three presses of B
        // add T-02, T-03 and T-04; T-04 is type 01 again, so it fills slot 1 with sprite 3.
        Frame();
        Assert.Equal("T-01", spawner.type01IdText[0].text);
        Assert.Same(sprites[0], spawner.type01Image[0].sprite);
        Key(KeyCode.B);
        Key(KeyCode.B);
        Key(KeyCode.B);
        Assert.Equal("T-02", spawner.type02IdText.text);
        Assert.Equal("A glowing nebula where stars are born.", spawner.type03DescriptionText.text);
        Assert.Equal("T-04", spawner.type01IdText[1].text);
        Assert.Same(sprites[3], spawner.type01Image[1].sprite);
        Assert.Equal(4, spawner.skyboxBase.transform.childCount);

        // A destroys every spawned target, leaving the skybox base with no children.
        Key(KeyCode.A);
        Assert.Equal(0, spawner.skyboxBase.transform.childCount);
    }

    [Fact]
    public void BatchPrototypeShowsItsPicturesOnceAFullBatchIsHitAndAClickedPictureOnTheMainPanel()
    {
        // The template lives under an inactive holder. Its hierarchy is Slot (Image and Button),
        // then Id (Text), then Description (Text), and the sphere is a sibling.
        GameObject assets = Inactive("Assets");
        var slot = new GameObject("Slot");
        slot.transform.SetParent(assets.transform);
        slot.AddComponent<Image>();
        slot.AddComponent<Button>();
        var id = new GameObject("Id");
        id.AddComponent<Text>();
        id.transform.SetParent(slot.transform);
        var description = new GameObject("Description");
        description.AddComponent<Text>();
        description.transform.SetParent(id.transform);
        var sphere = new GameObject("Sphere");
        sphere.AddComponent<SphereCollider>().radius = 0.2f;
        sphere.transform.SetParent(assets.transform);
        Test03Script batch = Make<Test03Script>(t =>
        {
            t.panel = new[] { new GameObject("Panel 1"), new GameObject("Panel 2"), new GameObject("Panel 3") };
            t.imagePrefab = new[] { slot, slot, slot };
            t.spriteArray = new[] { new Sprite("0"), new Sprite("1"), new Sprite("2"), new Sprite("3"), new Sprite("4"), new Sprite("5") };
            t.maxImages = 2;
            t.maxTargets = 5;
            t.spawnAmount = 3;
            t.spherePrefab = sphere;
        });
        Frame();
        // Three times, A spawns a batch and the panel 0 picture is checked to be still locked. The
        // Spitzer is then aimed along that target's direction for a frame.
        foreach (Vector3 target in new[] { new Vector3(0, 1, 0), new Vector3(-1, 1, 0), new Vector3(-1, 0, 0) })
        {
            Key(KeyCode.A);
            Assert.False(batch.panel[0].GetComponentInChildren<Button>().interactable);
            batch.spitzer.transform.rotation = Quaternion.LookRotation(target, Vector3.forward);
            Frame();
        }
        Key(KeyCode.A);
        // The last batch holds only rows 3 and 4; row 4 lies straight down.
        batch.spitzer.transform.rotation = Quaternion.LookRotation(Vector3.down, Vector3.forward);
        Frame();
        Assert.Empty(EngineHost.errors);

        // After every batch is hit, panel 1's picture becomes clickable. Clicking it copies its
        // id, sprite and description onto the main panel.
        Button picture = batch.panel[1].GetComponentInChildren<Button>();
        Assert.True(picture.interactable);
        picture.onClick.Invoke();
        Assert.Equal("T-02", batch.mainId.text);
        Assert.Equal("1", batch.mainImage.sprite.name);
        Assert.Equal("A dusty spiral galaxy seen face on.", batch.mainDescription.text);

        // The hierarchy runs Id text, then the object holding Test02Script and its Image, then a
        // Description child. MaximizeImage reads the sprite from its own object, the id from its
        // parent and the description from its child.
        Text pictureId = new GameObject("Id").AddComponent<Text>();
        pictureId.text = "T-09";
        Test02Script maximize = Make<Test02Script>();
        maximize.gameObject.AddComponent<Image>().sprite = batch.mainImage.sprite;
        maximize.transform.SetParent(pictureId.transform);
        Text pictureDescription = new GameObject("Description").AddComponent<Text>();
        pictureDescription.text = "Seen edge on.";
        pictureDescription.transform.SetParent(maximize.transform);
        maximize.MaximizeImage();
        Assert.Equal("1", maximize.mainImage.sprite.name);
        Assert.Equal("T-09", maximize.mainId.text);
        Assert.Equal("Seen edge on.", maximize.mainDescription.text);

        // A pitch of 90 leaves the text hidden, and all angles at zero show it, with a planet
        // tagged Target at (0, 10, 0).
        raycastScript ray = Make<raycastScript>(r => r.spitzer.transform.eulerAngles = new Vector3(90, 0, 0));
        Planet("Target", new Vector3(0, 10, 0));
        Frame();
        Assert.False(ray.text.activeSelf);
        ray.spitzer.transform.eulerAngles = Vector3.zero;
        Frame();
        Assert.True(ray.text.activeSelf);
    }

    [Fact]
    public void ButtonTwoOnTheRightHandHidesThenShowsBothControllers()
    {
        ControllerScriptOculusSpitzer controllers = Make<ControllerScriptOculusSpitzer>();
        Frame();
        // Button Two on the left hand changes nothing. On the right hand the first press hides
        // both controllers and the second shows both again.
        Touch(OVRInput.Button.Two, OVRInput.Controller.LTouch);
        Assert.True(controllers.controllerL.activeSelf);
        Touch(OVRInput.Button.Two, OVRInput.Controller.RTouch);
        Assert.False(controllers.controllerL.activeSelf || controllers.controllerR.activeSelf);
        Touch(OVRInput.Button.Two, OVRInput.Controller.RTouch);
        Assert.True(controllers.controllerL.activeSelf && controllers.controllerR.activeSelf);
    }

    [Fact]
    public void SlateShowsTheSpawnedPanelAndExitHidesThemAll()
    {
        TutorialSlateTest slate = Make<TutorialSlateTest>(s => s.panels = new[] { new GameObject("0"), new GameObject("1"), new GameObject("2") });
        Frame();
        // SpawnPanel(1) shows only the middle panel. Exit then hides it.
        slate.SpawnPanel(1);
        Frame();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(slate.panels, panel => panel.activeSelf));
        slate.Exit();
        Frame();
        Assert.False(slate.panels[1].activeSelf);
    }

    [Fact]
    public void SpaceAndAToggleEachRendererBetweenTheColoursEasingTenPercentAFrame()
    {
        test3 colours = Make<test3>(t =>
        {
            t.myRenderer = new[] { new GameObject("0").AddComponent<MeshRenderer>(), new GameObject("1").AddComponent<MeshRenderer>() };
            t.redColor = Color.red;
            t.blueColor = new Color(0, 0, 1);
        });
        // Space starts renderer 0 toward blue, and each frame closes 10 percent of the remaining
        // gap: red (1, 0, 0) becomes (0.9, 0, 0.1) after the key's one frame. Renderer 1 stays
        // red.
        Frame();
        Key(KeyCode.Space);
        AssertNear(new Color(0.9f, 0, 0.1f), colours.myRenderer[0].material.color);
        Frame(100);
        AssertNear(new Color(0, 0, 1), colours.myRenderer[0].material.color);
        AssertNear(Color.red, colours.myRenderer[1].material.color);
        // A starts renderer 1 toward blue, and Space sends renderer 0 back toward red. Renderer 1
        // gets two frames, 1 to 0.9 to 0.81; renderer 0 gets one frame, 0 to 0.1.
        Key(KeyCode.A);
        Key(KeyCode.Space);
        AssertNear(new Color(0.1f, 0, 0.9f), colours.myRenderer[0].material.color);
        AssertNear(new Color(0.81f, 0, 0.19f), colours.myRenderer[1].material.color);
    }
}
