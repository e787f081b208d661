/*
 * Builds small scenes from the Scenes helpers and checks Mindy's walking, facing, jumping and
 * crouching, and a falling box, against positions and collision results. Each Mindy scene has a
 * 60-wide ground with its top at y 0, a 1-wide wall centred at x 10.5, and a ceiling whose x each
 * test chooses. Mindy starts at x 0 and is given a vines object on the pass layer. The numbers fit
 * 0.02 s per step and a walking speed of 6 for Mindy.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 7 (and 8 in the example's level): the players move through CharacterController2D.</summary>
public class MovementTests
{
    /// <summary>
    /// The default ceilingX of 100 puts the ceiling beyond the wall, out of Mindy's path. The
    /// crouch test passes 4, so the 4-wide ceiling spans x 2 to 6 with its underside at 1.5.
    /// </summary>
    static PlayerBig Mindy(float ceilingX = 100f)
    {
        World.Load(() =>
        {
            Scenes.Solid("Ground", "Floor", 0f, -1f, 60f, 2f);
            Scenes.Solid("Wall", "Floor", 10.5f, 2f, 1f, 4f);
            Scenes.Solid("Ceiling", "Floor", ceilingX, 2f, 4f, 1f);
            Scenes.Mindy(0f, Scenes.Solid("Vines", "Untagged", -6f, 1f, 1f, 2f, Scenes.PassLayer));
        });
        World.Step();
        return World.Find<PlayerBig>("PlayerBig");
    }

    [Fact]
    public void MindyWalksFacesAndStopsAtAWall()
    {
        PlayerBig mindy = Mindy();
        World.Hold("HorizontalMindy");
        World.Step(150);
        // After 150 steps (3 s) Mindy stands at 9.5, half a unit short of the wall's left face at
        // 10, and still at rest height 1.
        Assert.Equal(9.5f, mindy.transform.position.x, 3);
        Assert.Equal(1f, mindy.transform.position.y, 3);
        Assert.False(mindy.GetComponent<SpriteRenderer>().flipX);
        World.Hold("HorizontalMindy", -1f);
        World.Step(10);
        Assert.True(mindy.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(mindy.AnimationRUN, mindy.animator.GetFloat("AnimationSwitchValue"));
        // The expected 8.3 is 9.5 less 6 units per second over the 0.2 s of the 10 steps with left
        // held.
        Assert.Equal(9.5f - 6f * 0.2f, mindy.transform.position.x, 2);
    }

    [Fact]
    public void MindyJumpsOnlyFromTheGroundAndLands()
    {
        PlayerBig mindy = Mindy();
        // Twenty steps first let her settle on the ground. The highest y over the next 20 steps is
        // kept as the peak.
        World.Step(20);
        World.Press("JumpMindy");
        float top = 0f;
        for (int i = 0; i < 20; i++)
        {
            World.Step();
            top = System.Math.Max(top, mindy.transform.position.y);
        }
        Assert.True(mindy.velocity.y < 0f);
        // By now she is falling, and a second press in the air leaves her velocity pointing down.
        World.Press("JumpMindy");
        Assert.True(mindy.velocity.y < 0f);
        World.Step(40);
        // Precision 0 rounds both sides to whole numbers, so any peak from 3.5 to 4.5 passes.
        Assert.Equal(4f, top, 0);
        Assert.Equal(1f, mindy.transform.position.y, 3);
        Assert.True(mindy.GetComponent<CharacterController2D>().collisions.below);
    }

    [Fact]
    public void MindyCrouchesAtHalfSpeedAndStaysCrouchedUnderACeiling()
    {
        PlayerBig mindy = Mindy(ceilingX: 4f);
        World.Hold("CrouchMindy");
        World.Hold("HorizontalMindy");
        World.Step(2);
        Assert.Equal(mindy.crouchboxsize, mindy.GetComponent<BoxCollider2D>().size);
        // The crouched walking speed is 3, half of the standing speed of 6.
        Assert.Equal(3f, mindy.velocity.x);
        // After 42 steps at 3 units per second she is at about x 2.5, under the ceiling, so
        // releasing crouch leaves her crouched with the small collider.
        World.Step(40);
        World.Release("CrouchMindy");
        World.Release("HorizontalMindy");
        World.Step(5);
        Assert.True(mindy.crouching);
        Assert.Equal(mindy.crouchboxsize, mindy.GetComponent<BoxCollider2D>().size);
        World.Hold("HorizontalMindy");
        // Walking on takes her past x 6.5, half a unit beyond the ceiling's right end at 6, where
        // she stands up again at height 1.
        World.Step(100);
        Assert.True(mindy.transform.position.x > 6.5f);
        Assert.False(mindy.crouching);
        Assert.Equal(mindy.standingboxsize, mindy.GetComponent<BoxCollider2D>().size);
        Assert.Equal(1f, mindy.transform.position.y, 3);
    }

    [Fact]
    public void BoxFallsAndStopsOnTheFloor()
    {
        World.Load(() =>
        {
            Scenes.Solid("Ground", "Floor", 0f, -1f, 60f, 2f);
            // A box dropped from y 5 onto ground whose top is at 0 rests at 0.75 after 100 steps,
            // and its controller reports the Ground object below it.
            Scenes.Box(0f, 5f);
        });
        World.Step(100);
        Box box = World.Find<Box>("Box");
        Assert.Equal(0.75f, box.transform.position.y, 3);
        Assert.True(box.GetComponent<AssetController>().collisions.below);
        Assert.Equal("Ground", box.GetComponent<AssetController>().collisions.colliderBelow.name);
    }
}
