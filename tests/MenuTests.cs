/*
 * Loads the menu scene and drives it through Program.Run with command lines split into words, such
 * as "call Menu OptionsPress", "call Menu ContinueGame 3" or "enter KeyConfig X". The Menu and
 * CONFIG components in that scene are then read back: which canvases are enabled, the scene index
 * and quit flag, the screen size and mode, the active configuration picture, the key binding text
 * and the audio volumes. Audio volumes are static, so the test that changes them puts both back to
 * 0.5 in a finally block.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 6 through the example's menu scene and its typed commands.</summary>
public class MenuTests
{
    /// <summary>
    /// Reloads scene 0 on each call. StartContinueAndQuit calls it again after each command that
    /// leaves the menu, so that the next command finds a Menu.
    /// </summary>
    static Menu Menu()
    {
        World.Load(0);
        return World.Find<Menu>("Menu");
    }

    /// <summary>
    /// Splitting on single spaces makes every word its own argument, so no argument can hold a
    /// space; "ResolutionDropdown=0" travels as one word.
    /// </summary>
    static void Run(string command)
    {
        Program.Run(command.Split(' '));
    }

    [Fact]
    public void ButtonsSwitchTheCanvases()
    {
        Menu menu = Menu();
        Assert.True(menu.StartMenu.enabled);
        // At load, the start canvas is the only one enabled.
        Assert.False(menu.OptionsMenu.enabled || menu.ExitMenu.enabled || menu.CreditsMenu.enabled || menu.KeyConfigMenu.enabled);
        Run("call Menu OptionsPress");
        Assert.True(menu.OptionsMenu.enabled);
        Assert.False(menu.StartMenu.enabled);
        Run("call Menu KeyConfig");
        Assert.True(menu.KeyConfigMenu.enabled);
        Assert.False(menu.OptionsMenu.enabled);
        // Accept and back both leave the key configuration canvas; only accept is checked to
        // return to the options canvas.
        Run("call Menu KeyConfigAcceptPress");
        Assert.True(menu.OptionsMenu.enabled);
        Run("call Menu KeyConfig");
        Run("call Menu KeyConfigBackPress");
        Assert.False(menu.KeyConfigMenu.enabled);
        // Accepting the options re-enables both the start canvas and the background canvas.
        Run("call Menu OptionsAcceptPress");
        Assert.True(menu.StartMenu.enabled && menu.BackGroundCanvas.enabled);
        Assert.False(menu.OptionsMenu.enabled);
        Run("call Menu OptionsPress");
        Run("call Menu OptionsBackPress");
        Assert.True(menu.StartMenu.enabled);
        Run("call Menu CreditsPress");
        Assert.True(menu.CreditsMenu.enabled);
        Assert.False(menu.StartMenu.enabled);
        Run("call Menu CreditsBackPress");
        Assert.False(menu.CreditsMenu.enabled);
        Run("call Menu ExitPress");
        Assert.True(menu.ExitMenu.enabled);
        Assert.False(menu.StartMenu.enabled);
        Run("call Menu ExitNoPress");
        Assert.False(menu.ExitMenu.enabled);
        Assert.True(menu.StartMenu.enabled);
    }

    [Fact]
    public void StartContinueAndQuit()
    {
        Menu();
        Run("call Menu StartGame");
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Contains("scene 1 loaded", World.Printed());
        Menu();
        // The number after ContinueGame is the scene to load, so 3 gives sceneIndex 3.
        Run("call Menu ContinueGame 3");
        Assert.Equal(3, Engine.sceneIndex);
        Menu();
        Run("call Menu ExitGame");
        // Quitting is checked through the engine's flag and the printed line.
        Assert.True(Engine.QuitRequested);
        Assert.Contains("application quit", World.Printed());
    }

    [Fact]
    public void FullscreenAndResolutionFollowTheControls()
    {
        Menu();
        // Windowed mode is chosen first, and resolution option 0 then gives a height of 1200 and
        // stays windowed. After fullscreen is turned back on, option 1 gives 1080 and stays
        // fullscreen.
        Run("call Menu toggleFullscreen false");
        Assert.False(Screen.fullScreen);
        Run("call Menu SwitchReso ResolutionDropdown=0");
        Assert.Equal(1200, Screen.currentResolution.height);
        Assert.False(Screen.fullScreen);
        Run("call Menu toggleFullscreen true");
        Run("call Menu SwitchReso ResolutionDropdown=1");
        Assert.Equal(1080, Screen.currentResolution.height);
        Assert.True(Screen.fullScreen);
        // Resolution option 2 followed by aspect option 0 ends at 1920 by 1080.
        Run("call Menu SwitchReso ResolutionDropdown=2");
        Run("call Menu SwitchAspectratio AspectDropdown=0");
        Assert.Equal(1920, Screen.currentResolution.width);
        Assert.Equal(1080, Screen.currentResolution.height);
    }

    [Fact]
    public void ControllerToggleShowsOnePicture()
    {
        Menu menu = Menu();
        Run("call Menu ControllerToggle ControllerImage");
        Assert.True(menu.controllerConfigImage.activeSelf);
        Assert.False(menu.keyConfigImage.activeSelf);
        // An argument that names neither picture object leaves the pictures as they were, with the
        // controller picture still shown.
        Run("call Menu ControllerToggle StartMenu");
        Assert.True(menu.controllerConfigImage.activeSelf);
        Assert.False(menu.keyConfigImage.activeSelf);
        Run("call Menu ControllerToggle KeyboardImage");
        Assert.True(menu.keyConfigImage.activeSelf);
        Assert.False(menu.controllerConfigImage.activeSelf);
    }

    [Fact]
    public void KeyBindingsComeFromTheFileAndTheFieldWritesOne()
    {
        Menu();
        CONFIG config = World.Find<CONFIG>("KeyConfig");
        // These bindings line up with the one-character slots of the text checked below:
        // togglecamera is slot 0 (a space), mindyleft slot 1, tobyright slot 7 and tobyuse slot 12
        // of " ADXSCQLJIKNO".
        Assert.Equal(" ", config.keybinds.togglecamera);
        Assert.Equal("A", config.keybinds.mindyleft);
        Assert.Equal("L", config.keybinds.tobyright);
        Assert.Equal("O", config.keybinds.tobyuse);
        // Selecting index 3 and entering X leaves X in slot 3 of the 13-character text.
        Run("call KeyConfig GetKeybindIndex 3");
        Run("enter KeyConfig X");
        Assert.Equal(" ADXSCQLJIKNO", config.text);
        InputField field = World.Find<InputField>("KeyConfig");
        // An empty entry makes the end-edit listener throw IndexOutOfRangeException out of Invoke,
        // and the text still holds X in slot 3.
        Assert.Throws<IndexOutOfRangeException>(() => field.onEndEdit.Invoke(string.Empty));
        Assert.Equal(" ADXSCQLJIKNO", config.text);
    }

    [Fact]
    public void VolumeSlidersReachMusicAndSounds()
    {
        // The volumes live in static AudioManager fields that outlast this test. The finally block
        // restores 0.5 so that the level tests still hear volume 0.50.
        try
        {
            World.Load(1);
            World.Step(30);
            Run("call MainCamera MusicVolumeChanger 0.25");
            // A music volume of 0.25 reaches the start-area source unchanged.
            Assert.Equal(0.25f, World.Find<AudioSource>("StartAreaAudio").volume);
            Run("call MainCamera SoundVolumeChanger 0.9");
            // The result is read and dropped so that the next read holds only what the action
            // printed. This relies on each read of Printed returning the output since the previous
            // read.
            World.Printed();
            World.Press("ActionMindy");
            string sound = World.Printed();
            // The pattern accepts any printed volume from 0.70 to 0.99, not only 0.90, so the
            // action sound's volume may differ from the 0.9 setting.
            Assert.Matches(@"sound PlayerBigAction\d at volume 0\.(7|8|9)", sound);
        }
        finally
        {
            AudioManager.MusicVolume = AudioManager.SoundVolume = .5f;
        }
    }
}
