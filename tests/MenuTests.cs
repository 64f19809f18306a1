using CurvedUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Both scripts share one inactive holder, so ButtonScript's wired fields stay with the control
    /// script. The two menu buttons are set and the return button is disabled before waking,
    /// matching a menu with About closed. One frame runs before the pair is returned.
    /// </summary>
    static (T control, ButtonScript buttons) Menu<T>() where T : Component, new()
    {
        GameObject holder = Inactive("Menu");
        ButtonScript buttons = Wire<ButtonScript>(holder);
        buttons.menuButtons = new[] { new GameObject("Spitzer").AddComponent<Button>(), new GameObject("Trappist").AddComponent<Button>() };
        buttons.returnButton.interactable = false;
        T control = Wire<T>(holder);
        holder.SetActive(true);
        Frame();
        return (control, buttons);
    }

    /// <summary>
    /// Shows that choosing a tour locks the menu at once and that the scene change waits three
    /// seconds. lastLoadedIndex is -1 until the first load.
    /// </summary>
    [Fact]
    public void OculusMenuLocksAtOnceAndLoadsTheChosenSceneAfterThreeSeconds()
    {
        var (menu, buttons) = Menu<MenuLevelControlOculus>();

        // The extra frame lets the lock take effect, so every button, the curved panel and the
        // animator's isStarted flag can be checked before any load.
        menu.StartSpitzerTour();
        Frame();

        Assert.All(buttons.menuButtons, button => Assert.False(button.interactable));
        Assert.False(buttons.panel.Interactable);
        Assert.True(buttons.anim.GetBool("isStarted"));
        // At 2.9 seconds nothing has loaded; by 3.1 seconds scene 2 has. So the delay lies between
        // these two times.
        Run(2.9f);
        Assert.Equal(-1, SceneManager.lastLoadedIndex);
        Run(0.2f);
        Assert.Equal(2, SceneManager.lastLoadedIndex);

        // Start on the left controller is held for one frame, then released, and it loads scene 0.
        // Escape then asks the application to quit.
        Touch(OVRInput.Button.Start, OVRInput.Controller.LTouch);
        Assert.Equal(0, SceneManager.lastLoadedIndex);
        Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void AboutLocksTheMenuAndFreesOnlyTheReturnButtonUntilClosed()
    {
        var (menu, buttons) = Menu<MenuLevelControlOculus>();

        // Opening About sets isActive and frees only the return button. Closing it clears isActive
        // and restores every menu button and the panel.
        buttons.MoveForward();
        Frame();
        Assert.True(buttons.anim.GetBool("isActive"));
        Assert.True(buttons.returnButton.interactable);
        Assert.All(buttons.menuButtons, button => Assert.False(button.interactable));

        buttons.MoveBack();
        Frame();
        Assert.False(buttons.anim.GetBool("isActive"));
        Assert.False(buttons.returnButton.interactable);
        Assert.All(buttons.menuButtons, button => Assert.True(button.interactable));
        Assert.True(buttons.panel.Interactable);
    }

    [Fact]
    public void ViveMenuAnswersKeysAndEitherControllersMenuButton()
    {
        var (menu, buttons) = Menu<MenuLevelControlVive>();
        // The device indices are set so that SteamVR_Controller.Input(2) below belongs to the
        // second tracked controller.
        menu.trackedObject01.index = SteamVR_TrackedObject.EIndex.Device1;
        menu.trackedObject02.index = SteamVR_TrackedObject.EIndex.Device2;

        // Keys A and B open and close About here, standing in for the Oculus calls.
        Key(KeyCode.A);
        Assert.True(buttons.anim.GetBool("isActive"));
        Key(KeyCode.B);
        Assert.False(buttons.anim.GetBool("isActive"));

        // T starts the tour that loads scene 6 after the delay, and the first menu button is
        // already locked one frame after the key.
        Key(KeyCode.T);
        Frame();
        Assert.False(buttons.menuButtons[0].interactable);
        Run(3.1f);
        Assert.Equal(6, SceneManager.lastLoadedIndex);

        // The menu button on the second controller loads scene 4 within a frame, with no delay. S
        // then queues scene 5, which loads about three seconds later.
        SteamVR_Controller.Input(2).Press(SteamVR_Controller.ButtonMask.ApplicationMenu);
        Frame();
        Assert.Equal(4, SceneManager.lastLoadedIndex);
        Key(KeyCode.S);
        Run(3.1f);
        Assert.Equal(5, SceneManager.lastLoadedIndex);
    }

    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndQuitScriptReloadsOrQuits()
    {
        spitzerMainMenuScript mainMenu = Make<spitzerMainMenuScript>();
        Make<quitScript>();

        // Both menu calls load at once with no frame between them, giving scenes 2 then 1.
        // quitScript answers R by reloading scene 0 and Escape by quitting.
        mainMenu.LoadInteractive();
        Assert.Equal(2, SceneManager.lastLoadedIndex);
        mainMenu.LoadNarrative();
        Assert.Equal(1, SceneManager.lastLoadedIndex);
        Key(KeyCode.R);
        Assert.Equal(0, SceneManager.lastLoadedIndex);
        Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }
}
