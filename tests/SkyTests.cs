/*
 * Loads the example's level and checks the players' action numbers, the stump and cloud cap,
 * clouds, bubbles, the balloon puzzle and the basket flight to the end scene. Clouds and bubbles
 * are also made straight from prefabs held by scene components, so that a test can place one where
 * it wants. Balloon.balloonLimitMet is static, so each test that can set it clears it in a finally
 * block. The timings fit 0.02 s per step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 and 21 to 26 in the example's level: actions, clouds, bubbles, balloons and the flight.</summary>
public class SkyTests
{
    /// <summary>
    /// Reads the float that the players' animators use as their current action number.
    /// </summary>
    static float Animation(string player)
    {
        return World.Find<Animator>(player).GetFloat("AnimationSwitchValue");
    }

    [Fact]
    public void PlayersActAndInteractWithWhatIsNearThem()
    {
        World.Level();
        // The action control gives 5, and interacting with nothing nearby gives 6 for either
        // player.
        World.Press("ActionMindy");
        Assert.Equal(5f, Animation("PlayerBig"));
        Assert.Contains("sound PlayerBigAction", World.Printed());
        World.Press("InteractMindy");
        Assert.Equal(6f, Animation("PlayerBig"));
        World.Press("InteractToby");
        Assert.Equal(6f, Animation("PlayerSmall"));
        // Next to the door lever (x 112.9), interacting gives 8; Toby's press comes one step after
        // Mindy's.
        World.Place("PlayerBig", 112.9f, 1f);
        World.Place("PlayerSmall", 112.9f, 0.6f);
        World.Step(2);
        World.Press("InteractMindy");
        Assert.Equal(8f, Animation("PlayerBig"));
        World.Step();
        World.Press("InteractToby");
        Assert.Equal(8f, Animation("PlayerSmall"));
        World.Place("PlayerBig", 180f, 1f);
        World.Step(2);
        // Holding interact at x 180 gives 7 and sets the windmill's animation value to 1.
        World.Hold("InteractMindy");
        World.Step(2);
        Assert.Equal(7f, Animation("PlayerBig"));
        Assert.Equal(1f, World.Find<Animator>("WindMill").GetFloat("AnimationSwitchValue"));
        // At x 216.5, where the rope test finds Rope as the active object, the value is 9.
        World.Place("PlayerBig", 216.5f, 1f);
        World.Step(2);
        Assert.Equal(9f, Animation("PlayerBig"));
    }

    [Fact]
    public void TheStumpFallsAfterItsHitsAndTheCapSpawnsCloudsWithACooldown()
    {
        World.Level();
        GameObject cap = World.Find("CloudMushroomCap");
        World.Place("PlayerSmall", 145f, 0.6f);
        World.Step(2);
        // The cap stays at (145, 3) until the third hit, and the hits are 30 steps apart.
        for (int hit = 0; hit < 3; hit++)
        {
            Assert.Equal(new Vector3(145f, 3f), cap.transform.position);
            World.Press("ActionToby");
            World.Step(30);
        }
        // After the third hit the cap lies at (149, 1.5). A w of -0.70711 is cos 135°, which makes
        // the rotation a quarter turn.
        Assert.Equal(new Vector3(149f, 1.5f), cap.transform.position);
        Assert.Equal(-0.70711f, cap.transform.rotation.w, 4);
        World.Place("PlayerBig", 149f, 1f);
        World.Hold("ActionMindy");
        // There is one cloud after 2 steps and still one at step 92 (1.84 s), but a second by step
        // 112 (2.24 s), so the cooldown falls between those times.
        World.Step(2);
        Assert.Single(World.All("Cloud(Clone)"));
        World.Step(90);
        Assert.Single(World.All("Cloud(Clone)"));
        World.Step(20);
        Assert.Equal(2, World.All("Cloud(Clone)").Length);
    }

    [Fact]
    public void CloudsRiseSinkUnderAPlayerAndGoAway()
    {
        World.Level();
        GameObject prefab = World.Find<CloudMushroomCapBehavior>("CloudMushroomCap").cloudPrefab;
        GameObject cloud = Object.Instantiate(prefab, new Vector3(30f, 1f), Quaternion.identity);
        // A cloud made at y 1 has risen to 2 after 51 steps.
        World.Step(51);
        Assert.Equal(2f, cloud.transform.position.y, 2);
        // Mindy standing on the cloud pushes it down to between 1.85 and 1.95 over 50 steps. Once
        // she leaves, it rises to between 2.8 and 2.95, and 400 steps later it is gone.
        World.Place("PlayerBig", 30f, 3.25f);
        World.Step(50);
        Assert.InRange(cloud.transform.position.y, 1.85f, 1.95f);
        World.Place("PlayerBig", 0f, 1f);
        World.Step(50);
        Assert.InRange(cloud.transform.position.y, 2.8f, 2.95f);
        World.Step(400);
        Assert.False(cloud);
        // Toby placed just below a new cloud at y 4 removes it within 2 steps, whereas Mindy only
        // made the first cloud sink.
        cloud = Object.Instantiate(prefab, new Vector3(40f, 4f), Quaternion.identity);
        World.Step(2);
        World.Place("PlayerSmall", 40f, 3.1f);
        World.Step(2);
        Assert.False(cloud);
    }

    /// <summary>
    /// Makes a bubble from the Puddle's prefab, steps once, then sets radiusGrowth to 1 and the
    /// scale to 0.7. Because the next step sets scale x to radiusGrowth, every helper bubble
    /// reaches the same known size.
    /// </summary>
    static Bubble Bubble(float x, float y)
    {
        GameObject prefab = World.Find<Puddle>("Puddle").bubbleprefab;
        Bubble bubble = Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity).GetComponent<Bubble>();
        World.Step();
        bubble.radiusGrowth = 1f;
        bubble.transform.localScale = new Vector3(0.7f, 0.7f);
        return bubble;
    }

    [Fact]
    public void BubblesSpawnGrowFloatSwapAndPop()
    {
        World.Level();
        // Mindy stands by the puddle at x 150, and 160 steps bring two or three bubbles.
        World.Place("PlayerBig", 150f, 1f);
        World.Step(160);
        Bubble[] bubbles = World.All("Bubble(Clone)").Select(g => g.GetComponent<Bubble>()).ToArray();
        Assert.InRange(bubbles.Length, 2, 3);
        Bubble bubble = bubbles[0];
        float y = bubble.transform.position.y;
        World.Step();
        Assert.Equal(bubble.radiusGrowth, bubble.transform.localScale.x);
        // A bubble rises 0.02 per step, which is 1 unit per second.
        Assert.Equal(y + 0.02f, bubble.transform.position.y, 3);
        // The query is lazy: its 150 steps run inside Count(), so enumerating it a second time
        // would step the world 150 more times. Seeing exactly two speeds means the bubble swaps
        // direction.
        var directions = Enumerable.Range(0, 150).Select(_ => { World.Step(); return bubble.bubbleHorizontalSpeed; }).Distinct();
        Assert.Equal(2, directions.Count());
        World.Step(200);
        Assert.False(bubble);
        Assert.Contains("sound BubblePop", World.Printed());
        // A bubble at y 12 switches its animator to value 1. One at (164, 0.5) hits a spike and is
        // gone within 30 steps.
        Bubble high = Bubble(30f, 12f);
        World.Step();
        Assert.Equal(1, high.BubbleAnimator.GetInteger("ActionBubble"));
        Bubble spiked = Bubble(164f, 0.5f);
        World.Step(2);
        Assert.True(spiked.triggerSpikeHit);
        World.Step(30);
        Assert.False(spiked);
    }

    [Fact]
    public void AGrownBubbleCapturesAFreePlayerWhoFloatsAndPopsIt()
    {
        World.Level();
        PlayerBig mindy = World.Find<PlayerBig>("PlayerBig");
        // A bubble whose radiusGrowth is 0.5 is too small to take Mindy, who gets no child.
        Bubble small = Bubble(30f, 1f);
        small.radiusGrowth = 0.5f;
        World.Place("PlayerBig", 30f, 1f);
        World.Step(3);
        Assert.Equal(0, mindy.transform.childCount);
        // A full-size bubble becomes Mindy's child. A second one then stays unparented, and she
        // keeps a single child.
        Bubble bubble = Bubble(30f, 1f);
        World.Step(3);
        Assert.Same(mindy.transform, bubble.transform.parent);
        Bubble second = Bubble(30f, 1f);
        World.Step(3);
        Assert.Null(second.transform.parent);
        Assert.Equal(1, mindy.transform.childCount);
        // The extra bubbles are removed, so only the captured one is left to pop.
        Object.Destroy(small.gameObject);
        Object.Destroy(second.gameObject);
        // Holding jump for 40 steps floats her above 2 with the suction sound. An action 30 steps
        // later pops the bubble and frees her.
        World.Hold("JumpMindy");
        World.Step(40);
        World.Release("JumpMindy");
        Assert.True(mindy.transform.position.y > 2f);
        Assert.Contains("sound BubbleSuction", World.Printed());
        World.Step(30);
        World.Press("ActionMindy");
        World.Step(30);
        Assert.False(bubble);
        Assert.Equal(0, mindy.transform.childCount);
    }

    [Fact]
    public void BalloonPuzzle()
    {
        try
        {
            World.Level();
            World.Place("PlayerBig", 180f, 1f);
            World.Place("PlayerSmall", 175f, 0.6f);
            World.Step();
            // Toby on the pad at x 175 sets the bellows to 1, and a balloon appears at once at
            // (178, 2).
            Assert.Equal(1, World.Find<Animator>("BellowsPad").GetInteger("ActionBellows"));
            Rigidbody2D first = World.Find<Rigidbody2D>("AirBalloon(Clone)");
            Assert.Equal(new Vector3(178f, 2f), first.transform.position);
            World.Step();
            // Stepping off to x 172 sets the bellows to 2. Coming back after only 2 steps gives no
            // new balloon, but 50 steps off followed by 50 steps on does.
            World.Place("PlayerSmall", 172f, 0.6f);
            World.Step(2);
            Assert.Equal(2, World.Find<Animator>("BellowsPad").GetInteger("ActionBellows"));
            World.Place("PlayerSmall", 175f, 0.6f);
            World.Step(2);
            Assert.Single(World.All("AirBalloon(Clone)"));
            World.Place("PlayerSmall", 172f, 0.6f);
            World.Step(50);
            World.Place("PlayerSmall", 175f, 0.6f);
            World.Step(50);
            Assert.Equal(2, World.All("AirBalloon(Clone)").Length);
            // Mindy holding interact at the windmill blows the first balloon right at 4 after 40
            // steps and at 8 after 60.
            Assert.True(first.velocity.y > 0f && first.transform.position.y > 3f);
            World.Hold("InteractMindy");
            World.Step(40);
            Assert.Equal(4f, first.velocity.x);
            World.Step(20);
            Assert.Equal(8f, first.velocity.x);
            World.Release("InteractMindy");
            Balloon collector = World.Find<Balloon>("BalloonCollector");
            // The collector counts two balloons and sets the static limit flag. After 400 more
            // steps, its count is 0 and the balloons are gone.
            World.Step(80);
            Assert.Equal(2, collector.airballCount);
            Assert.True(Balloon.balloonLimitMet);
            World.Step(400);
            Assert.Equal(0, collector.airballCount);
            Assert.Empty(World.All("AirBalloon(Clone)"));
            // With the limit met, both players at the basket make it pullable.
            World.Place("PlayerBig", 215f, 2.5f);
            World.Place("PlayerSmall", 215f, 2.1f);
            World.Step(2);
            Assert.True(Basket.pullable);
        }
        finally
        {
            // Clearing the static flag keeps later tests from starting with the puzzle already
            // solved.
            Balloon.balloonLimitMet = false;
        }
    }

    [Fact]
    public void MindyPullsTobyCutsAndTheBasketFliesToTheEndScene()
    {
        try
        {
            World.Level();
            // The flag is set directly, so this test skips the balloon puzzle; 60 steps later the
            // basket balloon rests at y 1.5.
            Balloon.balloonLimitMet = true;
            World.Step(60);
            Assert.Equal(1.5f, World.Find("BasketBalloon").transform.position.y, 3);
            World.Place("PlayerBig", 216.5f, 2.5f);
            World.Place("PlayerSmall", 216.5f, 2.1f);
            // A 5-step pull moves the rope to about y 3 and gives Toby Rope as his active object.
            // Once released, the rope is back at 3.5 within 30 steps and cannot be cut.
            World.Hold("InteractMindy");
            World.Step(5);
            Assert.Equal(3f, World.Find("Rope").transform.position.y, 1);
            Assert.Equal("Rope", World.Find<PlayerSmall>("PlayerSmall").objectToActivate);
            World.Release("InteractMindy");
            World.Step(30);
            Assert.Equal(3.5f, World.Find("Rope").transform.position.y, 3);
            Assert.False(World.Find<Transfballoon>("BasketBalloon").cutable);
            // Toby therefore cuts while Mindy still holds the pull. Mindy ends up parented to the
            // basket balloon, and the basket gate's collider is enabled.
            World.Hold("InteractMindy");
            World.Step(5);
            World.Press("ActionToby");
            World.Release("InteractMindy");
            Assert.Equal("BasketBalloon", World.Find("PlayerBig").transform.parent.name);
            Assert.True(World.Find<BoxCollider2D>("BasketGate").enabled);
            // Once the rope is gone, Mindy's pull does nothing more.
            World.Step(30);
            World.Press("InteractMindy");
            Assert.False(World.Find<Transfballoon>("BasketBalloon").cutable);
            // Two hundred steps of flight end in scene 2, the end scene that Cancel leaves in the
            // level tests.
            World.Step(200);
            Assert.Equal(2, Engine.sceneIndex);
        }
        finally
        {
            Balloon.balloonLimitMet = false;
        }
    }

    [Fact]
    public void TheRopeSetsAndClearsThePlayersActiveObject()
    {
        World.Level();
        World.Place("PlayerBig", 216.5f, 1f);
        World.Place("PlayerSmall", 216.5f, 0.6f);
        World.Step(2);
        // Both players standing at x 216.5 get Rope as their active object.
        Assert.Equal("Rope", World.Find<PlayerBig>("PlayerBig").objectToActivate);
        Assert.Equal("Rope", World.Find<PlayerSmall>("PlayerSmall").objectToActivate);
        World.Place("PlayerBig", 200f, 1f);
        World.Place("PlayerSmall", 200f, 0.6f);
        World.Step(2);
        // Moving away to x 200 resets it to an empty string, not null.
        Assert.Equal(string.Empty, World.Find<PlayerBig>("PlayerBig").objectToActivate);
        Assert.Equal(string.Empty, World.Find<PlayerSmall>("PlayerSmall").objectToActivate);
    }
}
