/*
 * Checks the pause-menu scripts for each headset and scene: P freezes time, stops the music and
 * shows the menu turned to the camera's yaw, the controller's menu button resumes, and Restart
 * loads a scene index with time running and music stopped. The second test puts a pause script and
 * the narrative overlay manager on one holder and checks that the overlays, pause buttons and
 * controller colours swap on pause and come back after Resume.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PauseMenuTests : EngineTest
{
    /// <summary>
    /// Each row gives the script, the scene index Restart must load and the menu parent's expected
    /// local yaw. Scripts with a levelToLoad field are given 3 below. The yaw follows from the
    /// camera yaw of 70 and, where the script has camRotate, its yaw of 20.
    /// </summary>
    [Theory]
    [InlineData(typeof(PauseMenuScriptOculusSpitzer), 0, 50)]
    [InlineData(typeof(PauseMenuScriptOculusSpitzerInteractive), 0, 50)]
    [InlineData(typeof(PauseMenuScriptOculusTrappist), 0, 50)]
    [InlineData(typeof(PauseMenuScriptViveTrappist), 0, 50)]
    [InlineData(typeof(Tallatra.PauseMenuScriptSpitzerVive), 3, 50)]
    [InlineData(typeof(Tallatra.PauseMenuScriptVive), 3, 70)]
    public void PauseTogglesTimeAudioAndTheMenuAtTheCamerasYawAndRestartLoadsItsScene(Type script, int scene, float menuYaw)
    {
        dynamic menu = TelescopeTests.MakeOf(script);
        // A script with either tracked-object field is taken as a Vive script and resumed with the
        // SteamVR menu button; any other script is resumed with the Oculus Start button.
        bool vive = script.GetField("trackedObject01") != null || script.GetField("trackedObjectR") != null;
        foreach (string tracked in new[] { "trackedObject01", "trackedObjectR" })
        {
            // Each tracked object that is present is given Device1, so that
            // SteamVR_Controller.Input(1) below reaches it.
            if (script.GetField(tracked) != null)
            {
                ((SteamVR_TrackedObject)script.GetField(tracked).GetValue(menu)).index = SteamVR_TrackedObject.EIndex.Device1;
            }
        }
        if (script.GetField("levelToLoad") != null)
        {
            menu.levelToLoad = 3;
        }
        if (script.GetField("camRotate") != null)
        {
            ((GameObject)menu.camRotate).transform.eulerAngles = new Vector3(0, 20, 0);
        }
        ((Camera)menu.mainCam).transform.eulerAngles = new Vector3(15, 70, 0);
        // Music is started before the first frame so the pause can be seen to stop it and the
        // resume to start it again.
        AudioSource music = menu.musicControl;
        music.Play();
        Frame();

        Key(KeyCode.P);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(((GameObject)menu.pauseMenu).activeSelf);
        Assert.False(music.isPlaying);
        AssertNear(menuYaw, ((GameObject)menu.pauseMenuParent).transform.localEulerAngles.y);
        if (script.GetField("script01") != null)
        {
            Assert.Equal(0.002f, (float)menu.script02.laserThickness);
        }

        if (vive)
        {
            SteamVR_Controller.Input(1).Press(SteamVR_Controller.ButtonMask.ApplicationMenu);
            Frame();
        }
        else
        {
            Touch(OVRInput.Button.Start, OVRInput.Controller.RTouch);
        }
        Assert.Equal(1f, Time.timeScale);
        Assert.False(((GameObject)menu.pauseMenu).activeSelf);
        Assert.True(music.isPlaying);

        // The script is paused again before Restart so the test can check that the reload itself
        // sets the time scale back to 1.
        Key(KeyCode.P);
        menu.Restart();
        Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.Equal(scene, SceneManager.lastLoadedIndex);
    }

    [Fact]
    public void ResumeUnpausesAndTheNarrativeOverlaysAndColoursFollowThePause()
    {
        // The holder stays inactive until both components have their fields, so they start with
        // the overlays and renderers already set.
        GameObject holder = Inactive();
        PauseMenuScriptOculusSpitzer menu = Wire<PauseMenuScriptOculusSpitzer>(holder);
        OverlayManagerNarrative overlays = Wire<OverlayManagerNarrative>(holder);
        // Overlay 0 is the playing one and overlays 1 and 2 are the paused ones. On pause the
        // first renderer swaps from the highlight colour to the main colour, while the second
        // takes the highlight.
        overlays.overlays = new[] { new GameObject("Playing"), new GameObject("Paused 1"), new GameObject("Paused 2") };
        overlays.controllerMats = new Renderer[] { new GameObject("Stick").AddComponent<MeshRenderer>(), new GameObject("Start").AddComponent<MeshRenderer>() };
        overlays.highlightColor = Color.red;
        overlays.mainColor = Color.black;
        holder.SetActive(true);
        Frame();
        Assert.True(overlays.overlays[0].activeSelf && !overlays.overlays[1].activeSelf);
        Assert.True(menu.pauseButton.activeSelf && !menu.unpauseButton.activeSelf);
        Assert.Equal(Color.red, overlays.controllerMats[0].material.color);

        Key(KeyCode.P);
        Frame();
        Assert.True(!overlays.overlays[0].activeSelf && overlays.overlays[1].activeSelf && overlays.overlays[2].activeSelf);
        Assert.Equal(Color.black, overlays.controllerMats[0].material.color);
        Assert.Equal(Color.red, overlays.controllerMats[1].material.color);
        Assert.True(menu.unpauseButton.activeSelf && !menu.pauseButton.activeSelf);

        menu.Resume();
        Frame(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(overlays.overlays[0].activeSelf);
        Assert.Equal(Color.red, overlays.controllerMats[0].material.color);
    }
}
