using UnityEngine;

/// <summary>The puzzles of the level, in one row to the right of the start.</summary>
public static partial class Scenes
{
    // Boxes meet the ground, rocks and the players, not other boxes.
    public const int BoxMask = 1 << GroundLayer | 1 << PlayerBigLayer | 1 << PlayerSmallLayer;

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
        script.movespeed = 3f;
        box.GetComponent<AssetController>().collisionMask = BoxMask;
        script.Audio = box.AddComponent<AudioSource>();
        script.boxbreakssound = Clip("BoxBreaks");
        script.boxmovingsound = Clip("BoxMoving");
        script.boxishitsound = Clip("BoxIsHit");
        return box;
    }
}
