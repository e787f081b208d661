using UnityEngine;

/// <summary>The puzzles of the level, in one row to the right of the start.</summary>
public static partial class Scenes
{
    // Boxes meet the ground, rocks and the players, not other boxes.
    public const int BoxMask = 1 << GroundLayer | 1 << PlayerBigLayer | 1 << PlayerSmallLayer;

    static partial void Puzzles(GameObject mindy, GameObject toby)
    {
        GroundPuzzles(mindy, toby);
        SkyPuzzles(mindy, toby);
    }

    /// <summary>Mushroom, bush, plank, box, stone, floor buttons, levers and the secret door.</summary>
    static void GroundPuzzles(GameObject mindy, GameObject toby)
    {
        Solid("MushroomCap", "Mushroom", 12f, 0.5f, 2f, 1f);
        GameObject mushroom = Point("Mushroom", 12f, 2f);
        Trigger(mushroom, 4f, 3f);
        Mushroom boost = mushroom.AddComponent<Mushroom>();
        boost.PlayerBiggameobject = mindy;
        boost.PlayerSmallgameobject = toby;
        boost.mushroomdoublejumpmultiplier = 0.5f;

        GameObject bush = Point("Bush", 40f, 2f);
        Bush leaves = bush.AddComponent<Bush>();
        leaves.hitbox = bush.AddComponent<BoxCollider2D>();
        leaves.hitbox.size = new Vector2(1.5f, 4f);
        leaves.triggerbox = Trigger(bush, 3.5f, 4f);
        leaves.health = 3;
        leaves.BushAnimator = bush.AddComponent<Animator>();
        leaves.Audio = bush.AddComponent<AudioSource>();
        leaves.grassIsHitSound = Clip("GrassIsHit");
        leaves.grassCutDownSound = Clip("GrassCutDown");

        GameObject plank = Solid("Plank", "Plank", 50f, 2.5f, 0.5f, 5f);
        Trigger(plank, 3f, 5f);
        Plank boards = plank.AddComponent<Plank>();
        boards.health = 2;
        boards.Audio = plank.AddComponent<AudioSource>();
        boards.boxishitsound = Clip("PlankIsHit");
        boards.boxbreakssound = Clip("PlankBreaks");

        GameObject box = Box(60f, 0.75f);
        GameObject rock = Solid("Rock", "Rock", 66.25f, 0.5f, 1f, 1f);
        FloorButton("RockButton", 70f, rock, box, mindy, toby);

        BoxAlternative(80f, 0.75f);

        GameObject stone = Solid("Stone", "Stone", 90f, 0.5f, 1f, 1f);
        stone.AddComponent<Rigidbody2D>();
        Trigger(stone, 3f, 1.5f);
        Stone scraping = stone.AddComponent<Stone>();
        scraping.Audio = stone.AddComponent<AudioSource>();
        scraping.stonemovingsound = Clip("StoneMoving");

        FloorButton("BoxButton", 101f, Marker("Crate", "Box", 104f), box, mindy, toby);

        GameObject gate = Solid("Gate", "Door", 114f, 3f, 1f, 6f);
        gate.AddComponent<SpriteRenderer>().sprite = new Sprite("GateClosed");
        Lever doorLever = Lever("DoorLever", 112f, gate, box, mindy, toby);
        doorLever.extraTargetOfLever = Point("GateBars", 114f, 3f);
        doorLever.targetOrignalSprite = gate.GetComponent<SpriteRenderer>().sprite;
        doorLever.targetAlternativeSprite = new Sprite("GateOpen");
        doorLever.targetOriginalSound = Clip("GateOpens");
        doorLever.targetAlternativeSound = Clip("GateCloses");
        Lever("RockLever", 119.5f, Solid("LeverRock", "Rock", 121f, 0.5f, 1f, 1f), box, mindy, toby);
        // Lever.Start reads its target's collider: a trigger on PassLayer, which players and boxes pass.
        GameObject leverCrate = Marker("LeverCrate", "Box", 127f);
        leverCrate.layer = PassLayer;
        Trigger(leverCrate, 1.5f, 1.5f);
        Lever("BoxLever", 125f, leverCrate, box, mindy, toby);

        GameObject passage = Point("SecretDoor", 135f, 1.5f);
        Trigger(passage, 1f, 3f);
        Door door = passage.AddComponent<Door>();
        door.ShadeableWall = Point("ShadeableWall", 137f, 3f);
        door.ShadeableWall.AddComponent<SpriteRenderer>().sprite = new Sprite("ShadeableWall");
    }

    /// <summary>A spawn target: a picture with a tag and no collider of its own.</summary>
    static GameObject Marker(string name, string tag, float x)
    {
        GameObject marker = Point(name, x, 0.75f);
        marker.tag = tag;
        marker.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return marker;
    }

    static void FloorButton(string name, float x, GameObject target, GameObject box, GameObject mindy, GameObject toby)
    {
        GameObject pad = Point(name, x, 0.5f);
        Button button = pad.AddComponent<Button>();
        pad.GetComponent<BoxCollider2D>().size = new Vector2(4f, 1f);
        pad.GetComponent<BoxCollider2D>().isTrigger = true;
        button.targetOfButton = target;
        button.spawnTargetOfButton = box.GetComponent<Box>().boxprefab;
        button.UnMovableMass = 100;
        button.MovableMass = 1;
        button.PlayerBig = mindy;
        button.PlayerSmall = toby;
    }

    static Lever Lever(string name, float x, GameObject target, GameObject box, GameObject mindy, GameObject toby)
    {
        GameObject handle = Point(name, x, 1f);
        Trigger(handle, 2f, 2f);
        Lever lever = handle.AddComponent<Lever>();
        lever.targetOfLever = target;
        lever.spawntargetOfLever = box.GetComponent<Box>().boxprefab;
        lever.animator = handle.AddComponent<Animator>();
        lever.animationIDLE = 0f;
        lever.animationACTIVATE = 1f;
        lever.Audio = handle.AddComponent<AudioSource>();
        lever.LeverUseSound = Clip("LeverUse");
        lever.UnMovableMass = 100;
        lever.MovableMass = 1;
        lever.PlayerBig = mindy;
        lever.PlayerSmall = toby;
        return lever;
    }

    static void BoxAlternative(float x, float y)
    {
        GameObject prefab = Engine.Prefab(BoxAlternativeParts(0f, 0f));
        prefab.GetComponent<BoxAlternative>().boxprefab = prefab;
        BoxAlternativeParts(x, y).GetComponent<BoxAlternative>().boxprefab = prefab;
    }

    static GameObject BoxAlternativeParts(float x, float y)
    {
        GameObject box = Solid("BoxAlternative", "Box", x, y, 1.5f, 1.5f, BoxLayer);
        box.AddComponent<Rigidbody2D>();
        BoxAlternative script = box.AddComponent<BoxAlternative>();
        script.hitbox = box.GetComponent<BoxCollider2D>();
        script.triggerbox = Trigger(box, 3f, 2f);
        script.boxoriginal = box;
        script.Audio = box.AddComponent<AudioSource>();
        script.boxbreakssound = Clip("BoxBreaks");
        script.boxmovingsound = Clip("BoxMoving");
        script.boxishitsound = Clip("BoxIsHit");
        return box;
    }

    /// <summary>A Box at (x, y) whose replacement comes from a box prefab.</summary>
    public static GameObject Box(float x, float y)
    {
        GameObject prefab = Engine.Prefab(BoxParts(0f, 0f));
        prefab.GetComponent<Box>().boxprefab = prefab;
        GameObject box = BoxParts(x, y);
        box.GetComponent<Box>().boxprefab = prefab;
        return box;
    }

    static GameObject BoxParts(float x, float y)
    {
        GameObject box = Point("Box", x, y);
        box.tag = "Box";
        box.layer = BoxLayer;
        Box script = box.AddComponent<Box>();
        script.hitbox = box.GetComponent<BoxCollider2D>();
        script.hitbox.size = new Vector2(1.5f, 1.5f);
        script.triggerbox = Trigger(box, 2f, 2f);
        script.boxoriginal = box;
        script.gravity = -20f;
        script.movespeed = 2f;
        box.GetComponent<AssetController>().collisionMask = BoxMask;
        script.Audio = box.AddComponent<AudioSource>();
        script.boxbreakssound = Clip("BoxBreaks");
        script.boxmovingsound = Clip("BoxMoving");
        script.boxishitsound = Clip("BoxIsHit");
        return box;
    }

    /// <summary>Cloud mushroom and clouds, bubbles, the balloon puzzle and the flight.</summary>
    static void SkyPuzzles(GameObject mindy, GameObject toby)
    {
        GameObject cap = Point("CloudMushroomCap", 145f, 3f);
        Trigger(cap, 3f, 3f);
        CloudMushroomCapBehavior clouds = cap.AddComponent<CloudMushroomCapBehavior>();
        clouds.cloudPrefab = Cloud();
        clouds.cloudSpawnPosition = Point("CloudSpawn", 153f, 0.5f);
        clouds.cooldownTime = 2f;
        GameObject stump = Point("CloudMushroomStump", 145f, 1f);
        Trigger(stump, 3f, 2f);
        CloudMushroomStumpBehavior chopping = stump.AddComponent<CloudMushroomStumpBehavior>();
        chopping.cap = cap;
        chopping.capSpawn = Point("CapSpawn", 149f, 1.5f);
        chopping.healthpoint = 3;
        chopping.cooldownTime = 0.5f;

        Puddle puddle = Point("Puddle", 160f, 0.05f).AddComponent<Puddle>();
        puddle.puddle = puddle.gameObject;
        puddle.bubbleprefab = Bubble();
        puddle.spawngoaltimer = 3f;
        Trigger(Point("BubbleBreaker", 160f, 7f), 10f, 0.5f).tag = "BubbleBreaker";
        Trigger(Point("Spike", 164f, 0.25f), 1f, 0.5f).tag = "Spike";

        GameObject pad = Point("BellowsPad", 175f, 0.25f);
        BalloonCannon cannon = pad.AddComponent<BalloonCannon>();
        cannon.TheTrigger = Trigger(pad, 2f, 0.5f);
        cannon.BellowsAnim = pad.AddComponent<Animator>();
        cannon.Cannon = Point("Cannon", 178f, 1f);
        cannon.SpawnPointOffsetY = 1;
        cannon.airBall = AirBalloon();
        cannon.spawngoaltimer = 1f;
        cannon.Playerbig = mindy;
        cannon.Playersmall = toby;

        GameObject mill = Point("WindMill", 180f, 4f);
        WindMill windMill = mill.AddComponent<WindMill>();
        windMill.Winb = Trigger(mill, 8f, 8f);
        windMill.animator = mill.AddComponent<Animator>();
        windMill.animationACTIVE = 1f;
        windMill.pushForce = new Vector2(4f, 0f);
        windMill.cooldown = 1f;
        windMill.playerBig = mindy;
        windMill.playerSmall = toby;

        GameObject collector = Point("BalloonCollector", 195f, 12f);
        Trigger(collector, 12f, 24f);
        collector.AddComponent<Balloon>().maxBalloons = 2;

        Flight(mindy, toby);
    }

    static void Flight(GameObject mindy, GameObject toby)
    {
        GameObject balloon = Point("BasketBalloon", 215f, 0f);
        balloon.AddComponent<Rigidbody2D>();
        Trigger(balloon, 5f, 3f, 1.5f);
        Transfballoon flight = balloon.AddComponent<Transfballoon>();
        flight.PlayerBig = mindy;
        flight.PlayerSmall = toby;
        flight.floatPosition = Point("FloatPoint", 215f, 1.5f);
        flight.flyPosition = Point("FlyPoint", 215f, 40f);
        flight.basketFlightSpeed = 4f;
        Part(Solid("BasketFloor", "Floor", 0f, -0.25f, 5f, 0.5f), balloon);
        flight.entranceBoxCollider = Part(Solid("BasketGate", "Floor", -2.75f, 1.5f, 0.5f, 3f), balloon).GetComponent<BoxCollider2D>();
        flight.entranceBoxCollider.enabled = false;
        flight.rope = Part(Point("Rope", 1.5f, 2f), balloon);
        Trigger(flight.rope, 1.5f, 3f);
        Rope rope = flight.rope.AddComponent<Rope>();
        rope.playerBig = mindy;
        rope.playerSmall = toby;
        flight.ropeUnpulledPosition = Part(Point("RopeUp", 1.5f, 2f), balloon);
        flight.ropePulledPosition = Part(Point("RopeDown", 1.5f, 1.5f), balloon);
        GameObject basket = Part(Point("Basket", 0f, 1.5f), balloon);
        Trigger(basket, 5f, 3f);
        Basket counter = basket.AddComponent<Basket>();
        counter.Mindy = mindy;
        counter.Toby = toby;
    }

    /// <summary>Makes part a child of whole, at part's position relative to it.</summary>
    static GameObject Part(GameObject part, GameObject whole)
    {
        Vector3 local = part.transform.position;
        part.transform.SetParent(whole.transform);
        part.transform.localPosition = local;
        return part;
    }

    /// <summary>The cloud prefab: it rises, a trigger on top, a child trigger underneath.</summary>
    static GameObject Cloud()
    {
        GameObject cloud = Solid("Cloud", "Floor", 0f, 0f, 3f, 0.5f);
        cloud.AddComponent<Rigidbody2D>();
        Trigger(cloud, 3f, 0.5f, 0.5f);
        CloudBehavior rising = cloud.AddComponent<CloudBehavior>();
        rising.speed = 1f;
        rising.minHeight = -1f;
        rising.maxHeight = 10f;
        GameObject under = Part(Point("CloudUnder", 0f, -0.35f), cloud);
        Trigger(under, 2.6f, 0.2f);
        under.AddComponent<CloudUnderBehavior>();
        return Engine.Prefab(cloud);
    }

    static GameObject Bubble()
    {
        GameObject bubble = Point("Bubble", 0f, 0f);
        bubble.layer = BubbleLayer;
        Bubble script = bubble.AddComponent<Bubble>();
        var circle = bubble.AddComponent<CircleCollider2D>();
        circle.radius = 1f;
        circle.isTrigger = true;
        script.BubbleAnimator = bubble.AddComponent<Animator>();
        script.Audio = bubble.AddComponent<AudioSource>();
        script.bubblepopsound1 = Clip("BubblePop1");
        script.bubblepopsound2 = Clip("BubblePop2");
        script.bubblepopsound3 = Clip("BubblePop3");
        script.bubblepopsound4 = Clip("BubblePop4");
        script.bubbleSuction1 = Clip("BubbleSuction1");
        script.bubbleSuction2 = Clip("BubbleSuction2");
        script.bubbleSuction3 = Clip("BubbleSuction3");
        script.movespeed = 1f;
        script.bubbleFloatSpeed = 0.02f;
        script.bubbleHorizontalSpeed = 0.01f;
        script.bubbleFullSizeRadius = 1f;
        script.bubbleBreakingHeight = 9f;
        script.horizontalgoaltimer = 2f;
        return Engine.Prefab(bubble);
    }

    static GameObject AirBalloon()
    {
        GameObject balloon = Point("AirBalloon", 0f, 0f);
        balloon.tag = "Airballoon";
        balloon.layer = BubbleLayer;
        balloon.AddComponent<Rigidbody2D>();
        balloon.AddComponent<CircleCollider2D>();
        TheAirBalloon floating = balloon.AddComponent<TheAirBalloon>();
        floating.TheAirBalloonAnim = balloon.AddComponent<Animator>();
        floating.FloatForce = new Vector2(0f, 0.5f);
        floating.balloonMaxFlyHeight = 30f;
        floating.balloonMinFlyHeight = -2f;
        return Engine.Prefab(balloon);
    }
}
