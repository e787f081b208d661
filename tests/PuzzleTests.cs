/*
 * Loads the example's level, moves the players next to each puzzle with World.Place, drives them
 * with named controls and checks what each puzzle changes. Spawned boxes keep their clone name, so
 * counts of "Box(Clone)" tell how many replacement or spawned boxes exist. Destroyed objects are
 * checked with Assert.False, which follows Unity's rule that a destroyed object compares false.
 * The mushroom test also builds a scene of its own. Positions in the level fit Mindy resting at y
 * 1 and Toby at 0.6.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 and 13 to 20 in the example's level: the puzzles on the ground.</summary>
public class PuzzleTests
{
    [Fact]
    public void MushroomLaunchesAPlayerAndBothRaiseTheMultiplier()
    {
        World.Level();
        PlayerBig mindy = World.Find<PlayerBig>("PlayerBig");
        PlayerSmall toby = World.Find<PlayerSmall>("PlayerSmall");
        // A second mushroom, with nobody in it, leaves the first one's boost alone.
        Mushroom other = new GameObject("OtherMushroom").AddComponent<Mushroom>();
        other.PlayerBiggameobject = mindy.gameObject;
        other.PlayerSmallgameobject = toby.gameObject;
        // Mindy alone on the mushroom gets a multiplier of 1.5 and an upward speed above 20. With
        // Toby on it too, both get 2, and when Toby leaves, Mindy's multiplier drops back to 1.5.
        World.Place("PlayerBig", 11.5f, 2f);
        World.Step(3);
        Assert.Equal(1.5f, mindy.mushRoomJumpMultiplier);
        Assert.True(mindy.velocity.y > 20f);
        Assert.Contains("sound PlayerBigMushroom", World.Printed());
        World.Step(20);
        Assert.True(mindy.transform.position.y > 6f);
        World.Place("PlayerBig", 11.5f, 2.5f);
        World.Place("PlayerSmall", 12.5f, 2f);
        World.Step(2);
        Assert.Equal(2f, mindy.mushRoomJumpMultiplier);
        Assert.Equal(2f, toby.mushRoomJumpMultiplier);
        World.Place("PlayerSmall", 0f, 0.6f);
        World.Step(2);
        Assert.Equal(1.5f, mindy.mushRoomJumpMultiplier);

        // Launched under a low ceiling, back on the cap, then straight on to level ground: no
        // launch there.
        World.Load(() =>
        {
            // The cap and the ground, which starts at x 2, share their top at 0. The ceiling's
            // underside is at 2.1, and Mindy starts at x 1.4 on the cap.
            Scenes.Solid("MushroomCap", "Mushroom", 0f, -1f, 4f, 2f);
            Scenes.Solid("Ground", "Floor", 20f, -1f, 36f, 2f);
            Scenes.Solid("Ceiling", "Floor", 0f, 2.6f, 4f, 1f);
            new GameObject("MainCamera") { tag = "MainCamera" }.AddComponent<Camera>();
            Scenes.Mindy(1.4f, Scenes.Solid("Vines", "Untagged", -6f, 1f, 1f, 2f, Scenes.PassLayer));
        });
        // Up to 40 steps are allowed for the first launch sound, followed by three more steps.
        for (int i = 0; i < 40 && !World.Printed().Contains("sound PlayerBigMushroom"); i++)
        {
            World.Step();
        }
        World.Step(3);
        Assert.True(World.Find<PlayerBig>("PlayerBig").mushroomTouch);
        // Twelve held steps at 6 units per second move her about 1.4 units, from x 1.4 past the
        // cap's edge at 2 and onto the ground.
        World.Hold("HorizontalMindy");
        World.Step(12);
        World.Release("HorizontalMindy");
        World.Step(40);
        // Relies on Printed returning only what was printed since the previous read, which the
        // loop above made last.
        Assert.DoesNotContain("sound PlayerBigMushroom", World.Printed());
        Assert.Equal(1f, World.Find("PlayerBig").transform.position.y, 3);
    }

    [Fact]
    public void MindyPushesTheBoxTobyAloneCannotAndARockStopsIt()
    {
        World.Level();
        Box box = World.Find<Box>("Box");
        // Toby pushing alone from 58.8 for 30 steps leaves the box exactly at its start x of 60.
        World.Place("PlayerSmall", 58.8f, 0.6f);
        World.Hold("HorizontalToby");
        World.Step(30);
        Assert.Equal(60f, box.transform.position.x);
        World.Release("HorizontalToby");
        World.Place("PlayerSmall", 0f, 0.6f);
        // Mindy's push moves the box past 60.5 in 30 steps. Two hundred steps later it has stopped
        // just short of 65, it is still there 50 steps on, and it rests at y 0.75.
        World.Place("PlayerBig", 58.5f, 1f);
        World.Hold("HorizontalMindy");
        World.Step(30);
        Assert.True(box.transform.position.x > 60.5f);
        World.Step(200);
        Assert.InRange(box.transform.position.x, 64.9f, 65f);
        World.Step(50);
        Assert.InRange(box.transform.position.x, 64.9f, 65f);
        Assert.Equal(0.75f, box.transform.position.y, 3);
    }

    [Fact]
    public void TobyBreaksTheBoxWithTwoHitsAndOneReplacementAppears()
    {
        World.Level();
        Box box = World.Find<Box>("Box");
        // Mindy is moved away to x 50, so Toby is the only player at the box.
        World.Place("PlayerBig", 50f, 1f);
        World.Place("PlayerSmall", 58.8f, 0.6f);
        World.Step(2);
        World.Press("ActionToby");
        World.Step(10);
        World.Press("ActionToby");
        // After two presses the box has 1 health left. The third press, 30 steps later, destroys
        // it within 30 steps.
        Assert.Equal(1, box.health);
        Assert.Contains("sound BoxIsHit", World.Printed());
        World.Step(30);
        World.Press("ActionToby");
        World.Step(30);
        Assert.False(box);
        // Exactly one replacement appears, at the box's start spot (60, 0.75).
        Assert.Equal(1, World.All("Box(Clone)").Length);
        Assert.Equal(new Vector3(60f, 0.75f), World.Find("Box(Clone)").transform.position);
    }

    [Fact]
    public void TobyBreaksTheTriggerBox()
    {
        World.Level();
        // Two actions 30 steps apart remove the trigger box and leave one replacement.
        World.Place("PlayerSmall", 78.8f, 0.6f);
        World.Step(2);
        World.Press("ActionToby");
        World.Step(30);
        World.Press("ActionToby");
        World.Step(30);
        Assert.Equal(0, World.All("BoxAlternative").Length);
        Assert.Equal(1, World.All("BoxAlternative(Clone)").Length);
    }

    [Fact]
    public void TobyCutsDownTheBush()
    {
        World.Level();
        Bush bush = World.Find<Bush>("Bush");
        // The first action shows at once, as animator value 1 and health 2. After the third press
        // the animator shows 2, the cut sound plays within 30 steps, and the bush is gone 10 steps
        // later.
        World.Place("PlayerBig", 30f, 1f);
        World.Place("PlayerSmall", 38.8f, 0.6f);
        World.Step(2);
        World.Press("ActionToby");
        Assert.Equal(1, bush.BushAnimator.GetInteger("ActionBellow"));
        Assert.Equal(2, bush.health);
        World.Step(30);
        World.Press("ActionToby");
        World.Step(30);
        World.Press("ActionToby");
        Assert.Equal(2, bush.BushAnimator.GetInteger("ActionBellow"));
        World.Step(30);
        Assert.Contains("sound GrassCutDown", World.Printed());
        World.Step(10);
        Assert.False(bush);
    }

    [Fact]
    public void MindyBreaksThePlank()
    {
        World.Level();
        // Two actions 30 steps apart, from x 49.2, remove the plank within 20 steps of the second.
        World.Place("PlayerBig", 49.2f, 1f);
        World.Step(2);
        World.Press("ActionMindy");
        World.Step(30);
        World.Press("ActionMindy");
        World.Step(20);
        Assert.Equal(0, World.All("Plank").Length);
    }

    [Fact]
    public void TheStoneIsFreeOnlyWhileMindyPushesAndScrapesWhenItMoves()
    {
        World.Level();
        Rigidbody2D stone = World.Find<Rigidbody2D>("Stone");
        World.Place("PlayerBig", 88.6f, 1f);
        World.Step(2);
        // Untouched, the stone is fully frozen; one step of Mindy pushing clears all its
        // constraints.
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, stone.constraints);
        World.Hold("HorizontalMindy");
        World.Step();
        Assert.Equal(RigidbodyConstraints2D.None, stone.constraints);
        // The test sets the velocity itself, so the check is that the freed stone moves past 90.1
        // and plays its scraping sound.
        stone.velocity = new Vector2(2f, 0f);
        World.Step(5);
        Assert.True(stone.transform.position.x > 90.1f);
        Assert.Contains("sound StoneMoving", World.Printed());
        World.Release("HorizontalMindy");
        // One step after she lets go, the stone is frozen again, and it keeps its x over the next
        // 5 steps.
        World.Step();
        float stopped = stone.transform.position.x;
        World.Step(5);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, stone.constraints);
        Assert.Equal(stopped, stone.transform.position.x);
    }

    [Fact]
    public void FloorButtonsGiveTheRockItsBodyOnceAndSpawnABoxEachPress()
    {
        World.Level();
        World.Place("PlayerBig", 70f, 1f);
        World.Step(2);
        // Two presses one step apart still leave exactly one Rigidbody2D on the rock. It has mass
        // 100 and only x and rotation frozen, so it can fall but not slide.
        World.Press("InteractMindy");
        World.Step();
        World.Press("InteractMindy");
        Rigidbody2D rock = World.Find<Rigidbody2D>("Rock");
        Assert.Single(World.Find("Rock").GetComponents<Rigidbody2D>());
        Assert.Equal(100f, rock.mass);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, rock.constraints);
        World.Place("PlayerSmall", 101f, 0.6f);
        World.Step(2);
        // Toby's button spawns a box at (104, 5.75), and a second press one step later spawns
        // another, making two clones.
        World.Press("InteractToby");
        Assert.Equal(new Vector3(104f, 5.75f), World.Find("Box(Clone)").transform.position);
        World.Step();
        World.Press("InteractToby");
        Assert.Equal(2, World.All("Box(Clone)").Length);
    }

    [Fact]
    public void TheDoorLeverTogglesTheGateAndTheSecondPressPutsItBack()
    {
        World.Level();
        Lever lever = World.Find<Lever>("DoorLever");
        BoxCollider2D gate = World.Find<BoxCollider2D>("Gate");
        World.Place("PlayerBig", 112.9f, 1f);
        // Thirty steps let Mindy settle by the lever first.
        World.Step(30);
        World.Press("InteractMindy");
        Assert.Equal(1f, lever.animator.GetFloat("AnimationSwitchValue"));
        // Opening raises the gate's collider offset and its bars by the same 25 units (the bars go
        // from 3 to 28) and swaps in the open sprite, so Mindy can walk on past x 115.
        Assert.Equal(new Vector2(0f, 25f), gate.offset);
        Assert.Equal(28f, World.Find("GateBars").transform.position.y);
        Assert.Equal("GateOpen", World.Find<SpriteRenderer>("Gate").sprite.name);
        Assert.Contains("sound LeverUse", World.Printed());
        World.Hold("HorizontalMindy");
        World.Step(30);
        Assert.True(World.Find("PlayerBig").transform.position.x > 115f);
        World.Hold("HorizontalMindy", -1f);
        World.Step(30);
        World.Release("HorizontalMindy");
        World.Step();
        // After she walks back, the lever's animation value has returned to 0. The next press puts
        // the offset, the bars and the sprite back to closed.
        Assert.Equal(0f, lever.animator.GetFloat("AnimationSwitchValue"));
        World.Press("InteractMindy");
        Assert.Equal(Vector2.zero, gate.offset);
        Assert.Equal(3f, World.Find("GateBars").transform.position.y);
        Assert.Equal("GateClosed", World.Find<SpriteRenderer>("Gate").sprite.name);
    }

    [Fact]
    public void RockAndBoxLeversWorkLikeTheButtons()
    {
        World.Level();
        World.Place("PlayerSmall", 120.1f, 0.6f);
        World.Step(2);
        World.Press("InteractToby");
        World.Step();
        World.Press("InteractToby");
        // As with the floor button, two presses on the rock lever add only one Rigidbody2D.
        Assert.Single(World.Find("LeverRock").GetComponents<Rigidbody2D>());
        World.Place("PlayerSmall", 125f, 0.6f);
        World.Step(2);
        World.Press("InteractToby");
        // The box lever spawns a box at (127, 5.75) and makes a second one on the next press.
        Assert.Equal(new Vector3(127f, 5.75f), World.Find("Box(Clone)").transform.position);
        World.Step();
        World.Press("InteractToby");
        Assert.Equal(2, World.All("Box(Clone)").Length);
    }

    [Fact]
    public void TheSecretDoorLiftsTheWallOnce()
    {
        World.Level();
        World.Place("PlayerBig", 133f, 1f);
        World.Hold("HorizontalMindy");
        // Walking right from 133 for 40 steps lifts the wall to 43. Walking back for 40 steps
        // leaves it there, so it is not lowered again.
        World.Step(40);
        Assert.Equal(43f, World.Find("ShadeableWall").transform.position.y);
        World.Hold("HorizontalMindy", -1f);
        World.Step(40);
        Assert.Equal(43f, World.Find("ShadeableWall").transform.position.y);
    }
}
