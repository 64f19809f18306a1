/*
 * Plays the Spitzer interactive tutorial scene through Session, which reads newline-separated
 * commands such as click, wait, axis, key and button, and writes a text log that the tests search.
 * xUnit builds a new instance, and so a new scene, for every test. Within one test, successive
 * Play calls go on from the state left by the earlier calls, and PlayUntil also moves a cursor
 * through tutorial.txt. The last two tests switch the tutorial component off and drive the target
 * setup and steering in batches.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The Spitzer interactive tutorial, played as the example plays it: the scene it builds, driven
// with the commands of tests/tutorial.txt, whose comments mark where each pop-up begins.
public class TutorialTests : EngineTest
{
    /// <summary>
    /// Read once for the class from the test output folder; a missing file fails every test in the
    /// class.
    /// </summary>
    static readonly string[] playThrough = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "tutorial.txt"));

    readonly SpitzerInteractiveScene scene;
    /// <summary>
    /// Number of tutorial.txt lines already consumed by PlayUntil, counting each stop comment it
    /// skips over.
    /// </summary>
    int played;

    public TutorialTests()
    {
        scene = new SpitzerInteractiveScene();
    }

    /// <summary>
    /// Each call runs a fresh Session on the same scene. Commands are joined with newlines, so a
    /// single argument may itself hold several commands, as the steering constants below do.
    /// </summary>
    string Play(params string[] commands)
    {
        var output = new StringWriter();
        new Session(scene, output).Play(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    // Plays tutorial.txt on from where it was left, up to the comment that starts with the given words.
    void PlayUntil(string comment)
    {
        // TakeWhile stops before the matching comment, and the +1 skips that comment line, so the
        // next call starts just after it. If no line matches, every remaining line is played and
        // the cursor passes the end, so later calls play nothing.
        string[] commands = playThrough.Skip(played).TakeWhile(line => !line.StartsWith(comment)).ToArray();
        played += commands.Length + 1;
        Play(commands);
    }

    [Fact]
    public void TheWholeTutorialPlaysFromPopUp0ToTheLoadOfScene4()
    {
        string output = Play(playThrough);

        // A log line such as "Pop-up 7: ..." is split on the space and the colon, and the piece at
        // index 1 is parsed as the number. The numbers must run from 0 to 21 in order, each
        // appearing once.
        int[] shown = output.Split('\n').Where(line => line.StartsWith("Pop-up ")).Select(line => int.Parse(line.Split(' ', ':')[1])).ToArray();
        Assert.Equal(Enumerable.Range(0, 22), shown);
        Assert.Equal(4, SceneManager.lastLoadedIndex);
        Assert.Equal(0f, scene.tutorial.GetComponent<SoundManager>().musicTrack.volume);
        Assert.Equal("Finish", scene.tutorial.nextButton.text);
        Assert.Empty(EngineHost.errors);
    }

    [Fact]
    public void EachStepWaitsForItsConditionThenChimesAndBuzzesOnce()
    {
        // After 1.5 s the step is not yet complete. It completes within 0.4 s more, which makes
        // advance interactable, plays the chime and sends this exact sample buffer on the right
        // haptic channel.
        Play("click advance", "wait 1.5");
        Assert.False(scene.advance.interactable);
        Assert.False(scene.tutorial.GetComponent<SoundManager>().completionChime.isPlaying);

        Play("wait 0.4");
        Assert.True(scene.advance.interactable);
        Assert.True(scene.tutorial.GetComponent<SoundManager>().completionChime.isPlaying);
        Assert.Equal(new byte[] { 204, 0, 204, 0, 204, 0, 204, 0 }, OVRHaptics.RightChannel.clip.Samples);

        Play("click advance", "axis Horizontal -1", "wait 0.1");
        Assert.Equal(2, scene.tutorial.popUpIndex);
        Assert.False(scene.advance.interactable);
        // While advance is not interactable, a click on it is refused and reported in the log
        // rather than advancing the step.
        Assert.Contains("does not take a click", Play("click advance"));
        Play("wait 0.1");
        Assert.True(scene.advance.interactable);
    }

    [Fact]
    public void PauseFreezesTheStepsAndTheirCoroutinesUntilResumed()
    {
        AudioSource music = scene.tutorial.GetComponent<SoundManager>().musicTrack;
        Play("click advance", "key P");
        float infrared = scene.tutorial.iRMap.sharedMaterial.GetFloat("_Opacity");
        // With the time scale at 0, three seconds of waiting leave the infrared map's opacity
        // unchanged, so the step's fading is held by the pause as well.
        Play("wait 3");

        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, music.volume);
        Assert.False(music.isPlaying);
        Assert.Equal(infrared, scene.tutorial.iRMap.sharedMaterial.GetFloat("_Opacity"));
        Assert.Contains("does not take a click", Play("click advance"));

        Play("click resume", "wait 3");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.5f, music.volume);
        Assert.True(scene.advance.interactable);
    }

    [Fact]
    public void ProgressBarMemoryBarAndOverlaysFollowTheTutorial()
    {
        GameObject[] overlays = scene.tutorial.GetComponent<OverlayManager>().overlays;
        ProgressBarScript progress = scene.tutorial.GetComponent<ProgressBarScript>();
        Image memory = scene.tutorial.GetComponent<MemoryBarScript>().memoryBar;
        PlayUntil("# pop-up 5");
        Assert.True(overlays[0].activeSelf);

        // Two seconds of full Vertical fill the progress bar to 0.5.
        Play("axis Vertical -1", "wait 2", "axis Vertical 0");
        Assert.True(progress.progressBarGRP.activeSelf);
        AssertNear(0.5f, progress.progressBar.fillAmount);

        PlayUntil("# pop-up 10");
        Assert.False(progress.progressBarGRP.activeSelf);
        AssertNear(1f / 3, memory.fillAmount);
        Assert.False(overlays[3].activeSelf);

        PlayUntil("# pop-up 11");
        Assert.Equal(1f, memory.fillAmount);
        Assert.True(overlays[3].activeSelf);
        Assert.Equal(new Color(1, 0.8f, 0), scene.tutorial.GetComponent<OverlayManager>().controllerMats[3].material.color);
    }

    [Fact]
    public void DownlinkFillsTheGalleryByTypeAndAClickedSlotShowsOnTheMainPanel()
    {
        PlayUntil("# pop-up 14");

        for (int panel = 0; panel < 3; panel++)
        {
            Button slot = scene.Slot(panel, 0);
            Assert.Equal("T-0" + (panel + 1), slot.GetComponentsInChildren<Text>()[0].text);
            Assert.Equal("Picture " + (panel + 1), slot.GetComponent<Image>().sprite.name);
            Assert.True(slot.interactable);
            Assert.False(scene.Slot(panel, 1).interactable);
        }
        // The setup is also expected to name each sphere's collider after its index.
        Assert.Equal("3", scene.setup.sphereParents[3].transform.GetComponentInChildren<SphereCollider>().name);

        Assert.True(SpitzerInteractiveScene.Click(scene.Slot(1, 0)));
        Assert.Equal("T-02", scene.setup.mainId.text);
        Assert.Equal("A dusty spiral galaxy seen face on.", scene.setup.mainDescription.text);
        Assert.Equal("Picture 2", scene.setup.mainImage.sprite.name);
        Assert.True(scene.setup.canvasImage.activeSelf);

        Assert.True(SpitzerInteractiveScene.Click(scene.exit));
        // Exit leaves the main id as two spaces, not as an empty string.
        Assert.Equal("  ", scene.setup.mainId.text);
        Assert.False(scene.setup.canvasImage.activeSelf);
    }

    [Fact]
    public void TargetsCountOnceAndTheDownlinkWaitsForAFullBatchThenTurnsBackAfterItsDelay()
    {
        PlayUntil("# pop-up 10");
        Transform telescope = scene.setup.telescope.transform;
        // A single target counted is not a full batch, so button One does not start the downlink.
        Play("wait 1", "button One R", "wait 0.1");
        Assert.Equal(1, scene.setup.counter);
        Assert.False(scene.setup.downlinkAnim.GetBool("downlinkActive"));
        Assert.True(scene.control.localSpitzer.transform.rotation == telescope.rotation);

        Play("axis Vertical -1", "wait 1", "axis Vertical 0");
        Quaternion before = telescope.rotation;
        Play("button One R");
        Quaternion towardEarth = Quaternion.LookRotation(scene.setup.target.transform.position - telescope.position, Vector3.left);
        Assert.True(towardEarth == telescope.rotation);
        Assert.True(Quaternion.Euler(90, 180, 0) == scene.setup.spitzerBody.transform.localRotation);
        Assert.True(scene.setup.downlinkAnim.GetBool("downlinkActive"));

        // The counter still holds 3 at 1.9 s and is cleared by 2.1 s; by then the telescope is
        // back at its rotation from before the downlink and the tutorial has moved on to pop-up
        // 12.
        Play("wait 1.9");
        Assert.Equal(3, scene.setup.counter);
        Play("wait 0.2");
        Assert.Equal(0, scene.setup.counter);
        Assert.True(before == telescope.rotation);
        Assert.Equal(12, scene.tutorial.popUpIndex);
    }

    // Steering commands for the setup and steering scripts as the tutorial joins them, without its
    // steps; the rows lie 45 degrees of turn apart, rows 3 and 5 a little above and below the level.
    const string turn = "axis Vertical -1\nwait 0.5\naxis Vertical 0";
    const string up = "axis Horizontal -1\nwait 0.04\naxis Horizontal 0", down = "axis Horizontal 1\nwait 0.04\naxis Horizontal 0";

    /// <summary>
    /// The tutorial is disabled so its steps do not act on the input. With both speeds at 90, turn
    /// gives 45 degrees and up or down gives 3.6 degrees. SpawnTargets is called only after an
    /// empty Play has run the scene once.
    /// </summary>
    void SpawnInBatchesOf(int spawnAmount)
    {
        scene.tutorial.enabled = false;
        scene.setup.spawnAmount = spawnAmount;
        scene.control.localSpeed = scene.control.globalSpeed = 90;
        Play();
        scene.setup.SpawnTargets();
    }

    [Fact]
    public void ThreeBatchesOfTwoAreEachCountedAndDownlinkedIntoTheGallery()
    {
        SpawnInBatchesOf(2);
        // Each batch of commands brings the next two rows into view. After each downlink, row r
        // appears in gallery panel r % 3, slot r / 3; for example row 4 is "T-05" in panel 1, slot
        // 1.
        string[][] batches = { new[] { "wait 0.1", turn }, new[] { turn, up, turn }, new[] { down, turn, down, turn } };

        for (int batch = 0; batch < 3; batch++)
        {
            Play(batches[batch]);
            Assert.Equal(2, scene.setup.counter);
            Play("button One R", "wait 2.1");
            Assert.Equal(0, scene.setup.counter);
            for (int row = 2 * batch; row < 2 * batch + 2; row++)
            {
                Assert.Equal("T-0" + (row + 1), scene.Slot(row % 3, row / 3).GetComponentsInChildren<Text>()[0].text);
            }
        }
        Assert.Empty(EngineHost.errors);
    }

    [Fact]
    public void ALastBatchShorterThanSpawnAmountIsSpawnedAndCounted()
    {
        SpawnInBatchesOf(4);
        Play("wait 0.1", turn, turn, up, turn);
        Assert.Equal(4, scene.setup.counter);
        // Once the first full batch of four has been downlinked, the next batch is still spawned
        // even though it holds fewer than four targets, and one of them is counted after the
        // following down and turn.
        Play("button One R", "wait 2.1", down, turn);
        Assert.Equal(1, scene.setup.counter);
        Assert.Empty(EngineHost.errors);
    }
}
