using UnityEngine;

/// <summary>The puzzles of the level, in one row to the right of the start.</summary>
public static partial class Scenes
{
    // Boxes meet the ground, rocks and the players, not other boxes.
    public const int BoxMask = 1 << GroundLayer | 1 << PlayerBigLayer | 1 << PlayerSmallLayer;

    static partial void Puzzles(GameObject mindy, GameObject toby)
    {
        GroundPuzzles(mindy, toby);
    }

    /// <summary>Mushroom, bush, plank, box, stone, floor buttons, levers and the secret door.</summary>
    static void GroundPuzzles(GameObject mindy, GameObject toby)
    {
        Solid("MushroomCap", "Mushroom", 12f, 0.5f, 2f, 1f);
        var mushroom = new GameObject("Mushroom");
        mushroom.transform.position = new Vector3(12f, 2f);
        Trigger(mushroom, 4f, 3f);
        Mushroom boost = mushroom.AddComponent<Mushroom>();
        boost.PlayerBiggameobject = mindy;
        boost.PlayerSmallgameobject = toby;
        boost.mushroomdoublejumpmultiplier = 0.5f;

        var bush = new GameObject("Bush");
        bush.transform.position = new Vector3(40f, 2f);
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
        doorLever.extraTargetOfLever = new GameObject("GateBars");
        doorLever.extraTargetOfLever.transform.position = new Vector3(114f, 3f);
        doorLever.targetOrignalSprite = gate.GetComponent<SpriteRenderer>().sprite;
        doorLever.targetAlternativeSprite = new Sprite("GateOpen");
        doorLever.targetOriginalSound = Clip("GateOpens");
        doorLever.targetAlternativeSound = Clip("GateCloses");
        Lever("RockLever", 119.5f, Solid("LeverRock", "Rock", 121f, 0.5f, 1f, 1f), box, mindy, toby);
        Lever("BoxLever", 125f, Marker("LeverCrate", "Box", 127f), box, mindy, toby);

        var passage = new GameObject("SecretDoor");
        passage.transform.position = new Vector3(135f, 1.5f);
        Trigger(passage, 1f, 3f);
        Door door = passage.AddComponent<Door>();
        door.ShadeableWall = new GameObject("ShadeableWall");
        door.ShadeableWall.transform.position = new Vector3(137f, 3f);
        door.ShadeableWall.AddComponent<SpriteRenderer>().sprite = new Sprite("ShadeableWall");
    }

    /// <summary>A spawn target: a picture with a tag and no collider.</summary>
    static GameObject Marker(string name, string tag, float x)
    {
        var marker = new GameObject(name) { tag = tag };
        marker.transform.position = new Vector3(x, 0.75f);
        marker.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return marker;
    }

    static void FloorButton(string name, float x, GameObject target, GameObject box, GameObject mindy, GameObject toby)
    {
        var pad = new GameObject(name);
        pad.transform.position = new Vector3(x, 0.5f);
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
        var handle = new GameObject(name);
        handle.transform.position = new Vector3(x, 1f);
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
        var box = new GameObject("Box") { tag = "Box", layer = BoxLayer };
        box.transform.position = new Vector3(x, y);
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
}
