// The host's part for one scene, the Spitzer interactive tutorial: it builds the objects and
// components the scene holds and wires their fields and button clicks as the scene would.
using CurvedUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene by hand in three stages. First come inactive prefab objects, then the
/// world and canvas objects, then one root carrying every tutorial script. The scripts' fields are
/// set to those objects before the root is activated. Session reads the public fields to drive and
/// report the scene.
/// </summary>
public class SpitzerInteractiveScene
{
    /// <summary>
    /// Handed to the tutorial as its popUpString; the runner prints whatever the tutorial puts in
    /// its pop-up text, together with its popUpIndex.
    /// </summary>
    public static readonly string[] PopUps =
    {
        "Welcome aboard the telescope. Press Next to begin.",
        "Switching to the infrared map. Next unlocks once it has faded in.",
        "Tilt the telescope up to 10 degrees (Horizontal axis -1).",
        "Now tilt it down to -30 degrees (Horizontal axis 1).",
        "Well done. Press Next.",
        "Turn the telescope one full turn (Vertical axis).",
        "Good. Press Next.",
        "Both controls are yours now; the reticle shows where the telescope points. Press Next.",
        "Find the first target and point the telescope at it.",
        "Target found. Press Next.",
        "Find the other two targets.",
        "Memory full: press button One on the right controller to downlink.",
        "Downlink complete. Press Next.",
        "Your images are in the gallery. Press Next.",
        "Open an image in the gallery, then press Next.",
        "Next takes you forward in time.",
        "This is the timeline: scrub it with the left index trigger and grip. Press Next.",
        "Find three new targets.",
        "Memory full again: downlink with button One.",
        "Second downlink complete. Press Next.",
        "Tutorial complete. Press Finish.",
        "Returning to the menu."
    };

    public readonly GameObject root;
    public readonly TutorialManager tutorial;
    public readonly SpitzerSetupScript setup;
    public readonly spitzerControlScript control;
    public readonly PauseMenuScriptOculusSpitzerInteractive pauseMenu;
    public readonly Button advance, exit, resume, restart;
    /// <summary>
    /// The three gallery panels under the curved canvas. The same array goes to setup.panel and is
    /// read by Slot, so Slot searches the very objects the setup script was given.
    /// </summary>
    public readonly GameObject[] panels = new GameObject[3];

    public SpitzerInteractiveScene()
    {
        // Prefabs are assets, not scene objects: they wait under an inactive holder.
        var assets = new GameObject("Assets");
        assets.SetActive(false);
        GameObject sphere = Child("TargetSphere", assets);
        sphere.AddComponent<SphereCollider>();
        sphere.AddComponent<MeshRenderer>();
        sphere.transform.localScale = Vector3.one * 5;
        GameObject empty = Child("TargetParent", assets);
        GameObject slot = Child("Slot", assets);
        slot.AddComponent<Image>();
        slot.AddComponent<Button>();
        // The slot prefab is an Image and Button with an Id text child, which has a Description
        // text child of its own.
        GameObject slotId = Child("Id", slot);
        slotId.AddComponent<Text>();
        Child("Description", slotId).AddComponent<Text>();

        var rig = new GameObject("CameraRig");
        Camera camera = Child("MainCamera", rig).AddComponent<Camera>();
        // Child has just zeroed the local position, so any offset is set afterwards, as for the
        // orbit below.
        camera.transform.localPosition = new Vector3(0, 1.6f, 0);
        var skybox = new GameObject("Skybox");
        skybox.transform.localScale = Vector3.one * 100;
        var globalSpitzer = new GameObject("SpitzerGlobal");
        GameObject localSpitzer = Child("SpitzerLocal", globalSpitzer);
        GameObject rayOrigin = Child("RayOrigin", localSpitzer);
        GameObject telescope = Child("Telescope", localSpitzer);
        GameObject body = Child("SpitzerBody", telescope);
        var earth = new GameObject("Earth");
        // The Earth sits 50 units back along z, with its orbit child 10 units to its side; both go
        // to the date script as the objects it turns.
        earth.transform.position = new Vector3(0, 0, -50);
        GameObject orbit = Child("EarthOrbit", earth);
        orbit.transform.localPosition = new Vector3(10, 0, 0);

        var canvas = new GameObject("Canvas");
        TextMeshProUGUI popUp = Child("PopUp", canvas).AddComponent<TextMeshProUGUI>();
        advance = Child("Advance", canvas).AddComponent<Button>();
        TextMeshProUGUI nextLabel = Child("Label", advance.gameObject).AddComponent<TextMeshProUGUI>();
        nextLabel.text = "Next";
        Button close = Child("Close", canvas).AddComponent<Button>();
        // Slot buttons sit under this CurvedUISettings, so Click consults its Interactable flag
        // for them; the other buttons have no such parent.
        CurvedUISettings gallery = Child("Gallery", canvas).AddComponent<CurvedUISettings>();
        for (int i = 0; i < 3; i++)
        {
            panels[i] = Child("Panel " + (i + 1), gallery.gameObject);
        }
        GameObject canvasImage = Child("MainPanel", canvas);
        Image mainImage = canvasImage.AddComponent<Image>();
        TextMeshProUGUI mainId = Child("MainId", canvasImage).AddComponent<TextMeshProUGUI>();
        TextMeshProUGUI mainDescription = Child("MainDescription", canvasImage).AddComponent<TextMeshProUGUI>();
        exit = Child("Exit", canvas).AddComponent<Button>();
        GameObject progressGroup = Child("ProgressBar", canvas);
        Image progress = Child("Fill", progressGroup).AddComponent<Image>();
        Image memory = Child("MemoryBar", canvas).AddComponent<Image>();
        Text month = Child("Month", canvas).AddComponent<Text>();
        Text year = Child("Year", canvas).AddComponent<Text>();
        // The pause menu hangs under its own root object, not under the canvas.
        GameObject pauseParent = new GameObject("PauseMenuParent");
        GameObject pauseMenuPanel = Child("PauseMenu", pauseParent);
        resume = Child("Resume", pauseMenuPanel).AddComponent<Button>();
        restart = Child("Restart", pauseMenuPanel).AddComponent<Button>();

        // Four overlays go under the canvas and four controller renderers under the rig, each
        // renderer with a Material of its own, all handed to the overlay manager.
        var overlays = new GameObject[4];
        var controllerParts = new Renderer[4];
        for (int i = 0; i < 4; i++)
        {
            overlays[i] = Child("Overlay " + i, canvas);
            controllerParts[i] = Child("ControllerPart " + i, rig).AddComponent<MeshRenderer>();
            controllerParts[i].sharedMaterial = new Material("Controller");
        }
        MeshRenderer mapOverlay = new GameObject("MapOverlay").AddComponent<MeshRenderer>();
        mapOverlay.sharedMaterial = new Material("Overlay");
        MeshRenderer infraredMap = new GameObject("InfraredMap").AddComponent<MeshRenderer>();
        infraredMap.sharedMaterial = new Material("Infrared");
        Animator fadeSphere = new GameObject("FadeSphere").AddComponent<Animator>();
        Animator downlinkAnimator = Child("DownlinkDisplay", canvas).AddComponent<Animator>();
        // This one AudioSource is both the sound manager's music track and the pause menu's music
        // control.
        AudioSource music = NewAudio("Music");

        // The tutorial's own object, with every script the scene joins on it.
        root = new GameObject("Tutorial");
        // Kept inactive until the constructor's last line, after every field and listener below is
        // set.
        root.SetActive(false);
        tutorial = root.AddComponent<TutorialManager>();
        control = root.AddComponent<spitzerControlScript>();
        setup = root.AddComponent<SpitzerSetupScript>();
        dateControlScript date = root.AddComponent<dateControlScript>();
        camControlScriptOculus camControl = root.AddComponent<camControlScriptOculus>();
        SoundManager sound = root.AddComponent<SoundManager>();
        VibrationManagerSpitzerOculus vibration = root.AddComponent<VibrationManagerSpitzerOculus>();
        pauseMenu = root.AddComponent<PauseMenuScriptOculusSpitzerInteractive>();
        ProgressBarScript progressBar = root.AddComponent<ProgressBarScript>();
        MemoryBarScript memoryBar = root.AddComponent<MemoryBarScript>();
        OverlayManager overlayManager = root.AddComponent<OverlayManager>();

        tutorial.popUpString = PopUps;
        tutorial.popUpText = popUp;
        tutorial.overlay = mapOverlay.gameObject;
        tutorial.reticle = Child("Reticle", canvas);
        tutorial.ray = Child("Ray", rayOrigin);
        tutorial.advanceButton = advance;
        tutorial.closeButton = close;
        tutorial.panel = gallery;
        tutorial.fadeSphere = fadeSphere;
        tutorial.camRotation = rig;
        tutorial.newRotationValue = 180;
        tutorial.nextButton = nextLabel;
        tutorial.masterSpeed = 90;
        tutorial.iRMap = infraredMap;
        tutorial.iRSpeed = 0.5f;

        control.localSpitzer = localSpitzer;
        control.globalSpitzer = globalSpitzer;
        // The telescope control and the tutorial share one Ray object under the ray origin.
        control.ray = tutorial.ray;

        setup.mainImage = mainImage;
        setup.mainId = mainId;
        setup.mainDescription = mainDescription;
        setup.panel = panels;
        // All three panels use the same slot prefab.
        setup.imagePrefab = new[] { slot, slot, slot };
        // One sprite per reference sheet row, named "Picture 1" upward, so the sprite count
        // follows ReferenceData.sheet1.Length.
        setup.spriteArray = new Sprite[ReferenceData.sheet1.Length];
        for (int i = 0; i < setup.spriteArray.Length; i++)
        {
            setup.spriteArray[i] = new Sprite("Picture " + (i + 1));
        }
        // maxImages also bounds the slot numbers that the runner's "click slot" accepts.
        setup.maxImages = 4;
        setup.maxTargets = 6;
        setup.spawnAmount = 3;
        setup.spherePrefab = sphere;
        setup.empty = empty;
        setup.spitzer = rayOrigin;
        setup.range = 200;
        setup.radius = 3;
        setup.skybox = skybox;
        setup.controllerRight = OVRInput.Controller.RTouch;
        setup.exitButton = exit.gameObject;
        setup.canvasImage = canvasImage;
        setup.target = earth;
        setup.telescope = telescope;
        setup.spitzerBody = body;
        // Button One on the right controller, which is what the memory-full pop-ups ask for.
        setup.vrButton = OVRInput.Button.One;
        setup.delay = 2;
        setup.speed = 1;
        setup.downlinkAnim = downlinkAnimator;

        date.objectToRotate = earth;
        date.secondaryObject = orbit;
        date.textElement = month;
        date.yearText = year;
        date.controllerLeft = OVRInput.Controller.LTouch;
        date.speed = 1;

        camControl.localCam = rig;
        camControl.rotationValue = 45;

        sound.musicTrack = music;
        sound.fadeDuration = 2;
        sound.musicVolume = 0.5f;
        sound.completionChime = NewAudio("CompletionChime");
        sound.targetChime = NewAudio("TargetChime");
        sound.click = NewAudio("Click");
        sound.delayTimeFadeIn = 1;

        vibration.controllerL = OVRInput.Controller.LTouch;
        vibration.controllerR = OVRInput.Controller.RTouch;
        vibration.advanceBeep = Beep("AdvanceBeep", 0.8f);
        vibration.targetBeep = Beep("TargetBeep", 0.4f);
        vibration.nextButton = advance;

        pauseMenu.mainCam = camera;
        pauseMenu.pauseMenu = pauseMenuPanel;
        pauseMenu.pauseMenuParent = pauseParent;
        pauseMenu.musicControl = music;
        pauseMenu.camRotate = rig;

        progressBar.progressBarGRP = progressGroup;
        progressBar.progressBar = progress;
        memoryBar.memoryBar = memory;
        overlayManager.overlays = overlays;
        overlayManager.controllerMats = controllerParts;
        overlayManager.highlightColor = new Color(1, 0.8f, 0);
        overlayManager.mainColor = Color.white;

        // Clicks from the runner reach the scripts only through these listeners, by way of Click.
        advance.onClick.AddListener(tutorial.Advance);
        exit.onClick.AddListener(setup.HideCanvas);
        resume.onClick.AddListener(pauseMenu.Resume);
        restart.onClick.AddListener(pauseMenu.Restart);

        // The music starts before the root and its scripts are activated.
        music.Play();
        root.SetActive(true);
    }

    // Gallery slot k of panel p (0-based), in the order the panel holds them.
    public Button Slot(int panel, int slot) => panels[panel].GetComponentsInChildren<Button>()[slot];

    // A click reaches a button only while it is shown, interactable and its curved canvas takes input.
    public static bool Click(Button button)
    {
        // The search goes up from the button, so a slot button finds the gallery's settings.
        // Advance, exit, resume and restart find none and face only the first two checks.
        CurvedUISettings canvas = button.GetComponentInParent<CurvedUISettings>();
        if (!button.gameObject.activeInHierarchy || !button.interactable || (canvas != null && !canvas.Interactable))
        {
            return false;
        }
        // The listeners run before Click returns; true means only that the click got through, not
        // that a listener changed anything.
        button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// Parents the new object, then zeroes its local position so it sits on its parent's origin;
    /// callers that want an offset set it afterwards.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = Vector3.zero;
        return child;
    }

    /// <summary>
    /// A root-level object holding a new AudioSource.
    /// </summary>
    static AudioSource NewAudio(string name) => new GameObject(name).AddComponent<AudioSource>();

    static AudioClip Beep(string name, float loudness)
    {
        // 8 samples, 1 channel, 320 Hz, not streamed: 0.025 seconds of sound.
        AudioClip clip = AudioClip.Create(name, 8, 1, 320, false);
        var samples = new float[8];
        for (int i = 0; i < samples.Length; i++)
        {
            // Alternates loudness and silence: for 0.8 the samples are 0.8, 0, 0.8, 0 and so on.
            // An OVRHapticsClip built from this clip would hold 204, 0, 204, 0 (0.8 × 255
            // rounded); for 0.4 the peaks are 102.
            samples[i] = i % 2 == 0 ? loudness : 0;
        }
        clip.SetData(samples, 0);
        return clip;
    }
}
