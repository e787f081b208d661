/*
 * Loads the example's level or an end scene, drives the players through World with named controls,
 * and checks the positions, velocities, camera, area music and scene index that follow. Each test
 * starts with its own load. The expected music volume of 0.50 matches the value MenuTests restores
 * after changing it. The timings fit 0.02 s per step: the 3100 steps in the music test make the 62
 * s its comment names.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8, 9, 11, 12 and 27 through the example's level and end scenes.</summary>
public class LevelTests
{
    [Fact]
    public void TobyWalksJumpsAndCrouches()
    {
        World.Level();
        PlayerSmall toby = World.Find<PlayerSmall>("PlayerSmall");
        World.Hold("HorizontalToby");
        World.Step(20);
        // Twenty steps (0.4 s) of held input bring Toby to his full speed of 7. He rests at 0.6 on
        // the ground, the height other tests place him at.
        Assert.Equal(7f, toby.velocity.x);
        Assert.Equal(0.6f, toby.transform.position.y, 3);
        World.Release("HorizontalToby");
        // The horizontal input is released first, so the jump is checked straight up: above 2
        // within 10 steps, and back at rest height 40 steps later.
        World.Press("JumpToby");
        World.Step(10);
        Assert.True(toby.transform.position.y > 2f);
        World.Step(40);
        Assert.Equal(0.6f, toby.transform.position.y, 3);
        // Crouch is held before the walk input. After 2 steps the collider has the crouch size and
        // the speed is 3.5, half of the 7 above.
        World.Hold("CrouchToby");
        World.Hold("HorizontalToby");
        World.Step(2);
        Assert.Equal(toby.crouchboxsize, toby.GetComponent<BoxCollider2D>().size);
        Assert.Equal(3.5f, toby.velocity.x);
    }

    [Fact]
    public void CameraFollowsTogglesAndCancels()
    {
        World.Level();
        GameObject camera = World.Find("MainCamera");
        World.Hold("HorizontalMindy");
        World.Step(20);
        // Without a toggle the camera's x equals Mindy's (PlayerBig) exactly; one step after
        // ToggleCamera it equals Toby's instead.
        Assert.Equal(World.Find("PlayerBig").transform.position.x, camera.transform.position.x);
        World.Release("HorizontalMindy");
        World.Press("ToggleCamera");
        World.Step();
        Assert.Equal(World.Find("PlayerSmall").transform.position.x, camera.transform.position.x);
        // No step follows Cancel, so the scene index must already be the menu's 0 when Press
        // returns.
        World.Press("Cancel");
        Assert.Equal(0, Engine.sceneIndex);
    }

    [Fact]
    public void StartMusicLeftOfTheChangerCaveMusicRightOfIt()
    {
        World.Load(1);
        World.Step(2);
        // Two steps in, the start-area source plays its first song at volume 0.50.
        Assert.Contains("sound StartSong0 at volume 0.50 (StartAreaAudio)", World.Printed());
        World.Step(3100);
        // Placing Mindy 5 units right of the cave entrance sets the camera's area to Cave, stops
        // the start source and plays the cave source.
        World.Find("PlayerBig").transform.position = new Vector3(Scenes.CaveEntranceX + 5f, 1f);
        World.Step(2);
        Assert.Contains("sound CaveSong0 at volume 0.50 (CaveAreaAudio)", World.Printed());
        Assert.Equal("Cave", World.Find<MoveCamera>("MainCamera").area);
        Assert.False(World.Find<AudioSource>("StartAreaAudio").isPlaying);
        Assert.True(World.Find<AudioSource>("CaveAreaAudio").isPlaying);
        // 62 s is past the 60 s cave song but not the 90 s start song, so the list moves on.
        World.Find("PlayerBig").transform.position = new Vector3(0f, 1f);
        World.Step(2);
        Assert.Contains("sound StartSong1 at volume 0.50 (StartAreaAudio)", World.Printed());
    }

    [Theory]
    [InlineData(2, "Cancel")]
    [InlineData(3, "Escape")]
    public void EndScenesReturnToTheMenu(int scene, string control)
    {
        World.Load(scene);
        // The end scene stays loaded for 499 steps and has returned to the menu by step 501, about
        // 10 s at 0.02 s per step.
        World.Step(499);
        Assert.Equal(scene, Engine.sceneIndex);
        World.Step(2);
        Assert.Equal(0, Engine.sceneIndex);
        World.Load(scene);
        // On a fresh load the control is used after only 5 steps, and it must leave the scene at
        // once, well before that 10 s timeout.
        World.Step(5);
        // Escape is a raw key rather than a named control, so it is set for one step and then
        // cleared so that it is not left down afterwards.
        if (control == "Escape")
        {
            Input.SetKey(KeyCode.Escape, true);
            World.Step();
            Input.SetKey(KeyCode.Escape, false);
        }
        else
        {
            World.Press(control);
        }
        Assert.Equal(0, Engine.sceneIndex);
    }
}
