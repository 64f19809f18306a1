// Starts the Spitzer interactive tutorial scene on the engine stand-in and plays it with the
// commands typed on standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        EngineHost.Reset();
        new Session(new SpitzerInteractiveScene(), Console.Out).Play(Console.In);
    }
}

/// <summary>
/// Drives the scene in fixed frames of Step seconds. Each typed command becomes a simulated key,
/// controller, axis or click input. After each batch of frames it prints any new pop-up text and
/// one status line.
/// </summary>
public class Session
{
    /// <summary>
    /// Seconds per simulated frame: "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    const float Step = 0.02f;

    readonly SpitzerInteractiveScene scene;
    readonly TextWriter output;
    /// <summary>
    /// Last pop-up text printed; it starts null, so the first frame prints the pop-up even when its
    /// text is empty.
    /// </summary>
    string shownPopUp;

    public Session(SpitzerInteractiveScene scene, TextWriter output)
    {
        this.scene = scene;
        this.output = output;
    }

    // Runs each command in turn; stops at the end of input or once a scene load is asked for.
    public void Play(TextReader input)
    {
        // One frame runs before any input is read, so the opening pop-up and status line come out
        // even for empty input.
        RunFrames(1);
        string line;
        // A negative lastLoadedIndex means no scene load has been asked for; once one is, the
        // lines still waiting are left unread.
        while ((line = input.ReadLine()) != null && SceneManager.lastLoadedIndex < 0)
        {
            // RemoveEmptyEntries drops the empty words that runs of spaces would give, so a blank
            // line has no words and is skipped below.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // A failing command only prints its message after "! "; the loop goes on with the next
            // line.
            string problem = Command(words);
            if (problem != null)
            {
                output.WriteLine("! " + problem);
            }
        }
    }

    string Command(string[] words)
    {
        // Each case's guard checks the word count and parses its numbers; a failed guard drops to
        // the default, so "wait soon" reads as an unknown command.
        switch (words[0].ToLowerInvariant())
        {
            case "key" when words.Length == 2:
                // TryParse also accepts a number, so "key 9999" parses but IsDefined rejects it;
                // None is rejected by name.
                if (!Enum.TryParse(words[1], true, out KeyCode key) || key == KeyCode.None || !Enum.IsDefined(key))
                {
                    return "unknown key: " + words[1];
                }
                Input.PressKey(key);
                RunFrames(1);
                return null;
            case "button" when words.Length >= 2:
                if (!Enum.TryParse(words[1], true, out OVRInput.Button button) || button == OVRInput.Button.None || !Enum.IsDefined(button))
                {
                    return "unknown button: " + words[1];
                }
                OVRInput.Controller hand = Hand(words.Length > 2 ? words[2] : "R");
                // Press, one frame, then release: the press reads as down during that frame only.
                // Releasing lets the same button register again on a later command, since Press
                // ignores a button that is still held.
                OVRInput.Press(button, hand);
                RunFrames(1);
                OVRInput.Release(button, hand);
                return null;
            case "axis" when words.Length == 3 && Number(words[2], out float axisValue):
                // No frame runs here; the new value is seen only when a later command runs frames.
                Input.SetAxis(words[1], axisValue);
                return null;
            case "trigger" when words.Length == 4 && Number(words[3], out float pressure):
                // Any word but "grip", in any case, picks the index trigger.
                OVRInput.Axis1D trigger = words[1].ToLowerInvariant() == "grip" ? OVRInput.Axis1D.PrimaryHandTrigger : OVRInput.Axis1D.PrimaryIndexTrigger;
                OVRInput.SetAxis(trigger, Hand(words[2]), pressure);
                return null;
            case "click" when words.Length >= 2:
                Button target = Target(words);
                if (target == null)
                {
                    return "no such button: " + string.Join(' ', words, 1, words.Length - 1);
                }
                if (!SpitzerInteractiveScene.Click(target))
                {
                    return target.name + " does not take a click now";
                }
                RunFrames(1);
                return null;
            case "wait" when words.Length == 2 && Number(words[1], out float seconds):
                // A zero or negative wait runs no frames but still prints the status line.
                RunFrames((int)Math.Round(seconds / Step));
                return null;
            default:
                return "unknown command: " + string.Join(' ', words);
        }
    }

    Button Target(string[] words)
    {
        // "click slot 2 4" gives Slot(1, 3): panel and slot are 1-based here, checked against 1..3
        // and 1..maxImages, and made 0-based for the scene.
        switch (words[1].ToLowerInvariant())
        {
            case "advance":
                return scene.advance;
            case "exit":
                return scene.exit;
            case "resume":
                return scene.resume;
            case "restart":
                return scene.restart;
            case "slot" when words.Length == 4 && int.TryParse(words[2], out int panel) && int.TryParse(words[3], out int slot)
                && panel >= 1 && panel <= 3 && slot >= 1 && slot <= scene.setup.maxImages:
                return scene.Slot(panel - 1, slot - 1);
            default:
                return null;
        }
    }

    /// <summary>
    /// Any word starting with L, in any case, is the left controller; every other word is the
    /// right.
    /// </summary>
    static OVRInput.Controller Hand(string word) => word.ToUpperInvariant().StartsWith("L") ? OVRInput.Controller.LTouch : OVRInput.Controller.RTouch;

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    void RunFrames(int count)
    {
        // Stops early once a scene load is asked for, so no frame runs after it.
        for (int i = 0; i < count && SceneManager.lastLoadedIndex < 0; i++)
        {
            EngineHost.Frame(Step);
            string popUp = scene.tutorial.popUpText.text;
            // Only changes are printed, so a pop-up that stays up for many frames shows once.
            if (popUp != shownPopUp)
            {
                shownPopUp = popUp;
                output.WriteLine($"Pop-up {scene.tutorial.popUpIndex}: {popUp}");
            }
        }
        // Printed once per call, after all its frames, whatever the count.
        output.WriteLine($"  [pop-up {scene.tutorial.popUpIndex}, tilt {scene.control.localAngle:F1}, turn {scene.control.globalAngle:F1}, targets {scene.setup.counter}{(scene.pauseMenu.isPaused ? ", paused" : "")}]");
        if (SceneManager.lastLoadedIndex >= 0)
        {
            output.WriteLine($"Scene {SceneManager.lastLoadedIndex} asked for: this scene ends here.");
        }
        // A quit request is only reported: Play keeps reading commands, because its loop checks
        // only for scene loads.
        if (Application.quitRequested)
        {
            output.WriteLine("Quit asked for.");
        }
    }
}
