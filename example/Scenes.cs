using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list, made in code as the engine's scene files would make it: 0 the menu, 1 the level,
/// 2 the end scene, 3 the scene that Menu.ContinueGame(3) opens. Art and sound are blank.
/// </summary>
public static partial class Scenes
{
    public const int GroundLayer = 0, PlayerBigLayer = 8, PlayerSmallLayer = 9, BoxLayer = 10, BubbleLayer = 11, PassLayer = 12;
    // The players' rays meet the ground and boxes, never their own layer or the bubbles.
    public const int PlayerMask = 1 << GroundLayer | 1 << BoxLayer;
    public const float CaveEntranceX = 20f;

    public static void Build(int index)
    {
        switch (index)
        {
            case 0:
                Menu();
                break;
            case 1:
                Level();
                break;
            case 2:
                new GameObject("EndScene").AddComponent<EndSceneUIBehavior>().timeBeforeLoadMenuScene = 10f;
                break;
            case 3:
                new GameObject("Scene").AddComponent<SceneUIBehavior>().timeBeforeLoadMenu = 10f;
                break;
        }
    }

    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.BackGroundCanvas = Canvas("BackGroundCanvas");
        menu.StartMenu = Canvas("StartMenu");
        menu.OptionsMenu = Canvas("OptionsMenu");
        menu.KeyConfigMenu = Canvas("KeyConfigMenu");
        menu.CreditsMenu = Canvas("CreditsMenu");
        menu.ExitMenu = Canvas("ExitMenu");
        menu.keyConfigImage = Picture("KeyboardImage");
        menu.controllerConfigImage = Picture("ControllerImage");
        menu.controllerConfigImage.SetActive(false);

        var keys = new GameObject("KeyConfig");
        keys.AddComponent<InputField>();
        keys.AddComponent<CONFIG>().textFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Keybinds.txt")));

        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("ResolutionDropdown").AddComponent<Dropdown>();
        new GameObject("AspectDropdown").AddComponent<Dropdown>();
    }

    static Canvas Canvas(string name)
    {
        return new GameObject(name).AddComponent<Canvas>();
    }

    static GameObject Picture(string name)
    {
        var picture = new GameObject(name);
        picture.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return picture;
    }

    static void Level()
    {
        Solid("Ground", "Floor", 130f, -1f, 280f, 2f);
        Solid("LeftWall", "Floor", -10.5f, 5f, 1f, 12f);
        Solid("RightWall", "Floor", 270.5f, 5f, 1f, 12f);
        GameObject vines = Solid("Vines", "Untagged", -6f, 1f, 1f, 2f, PassLayer);
        GameObject mindy = Mindy(0f, vines);
        GameObject toby = Toby(-2f, vines);
        Camera(mindy, toby);
        Puzzles(mindy, toby);
    }

    static partial void Puzzles(GameObject mindy, GameObject toby);

    public static AudioClip Clip(string name, float length = 1f)
    {
        return new AudioClip(name, length);
    }

    /// <summary>An object at (x, y) with a box collider of the given size centred on it.</summary>
    public static GameObject Solid(string name, string tag, float x, float y, float width, float height, int layer = GroundLayer)
    {
        GameObject solid = Point(name, x, y);
        solid.tag = tag;
        solid.layer = layer;
        solid.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return solid;
    }

    /// <summary>An empty object at (x, y).</summary>
    static GameObject Point(string name, float x, float y)
    {
        var point = new GameObject(name);
        point.transform.position = new Vector3(x, y);
        return point;
    }

    public static BoxCollider2D Trigger(GameObject owner, float width, float height, float offsetY = 0f)
    {
        var trigger = owner.AddComponent<BoxCollider2D>();
        trigger.size = new Vector2(width, height);
        trigger.offset = new Vector2(0f, offsetY);
        trigger.isTrigger = true;
        return trigger;
    }

    /// <summary>Mindy, standing on the ground (top at y = 0) at x.</summary>
    public static GameObject Mindy(float x, GameObject passThrough)
    {
        GameObject mindy = Player<PlayerBig>("PlayerBig", PlayerBigLayer, x, new Vector2(1f, 2f), 6f, 3f, passThrough);
        mindy.GetComponent<PlayerBig>().AnimationINTERACTIONrope = 9f;
        return mindy;
    }

    /// <summary>Toby, standing on the ground at x.</summary>
    public static GameObject Toby(float x, GameObject passThrough)
    {
        return Player<PlayerSmall>("PlayerSmall", PlayerSmallLayer, x, new Vector2(0.8f, 1.2f), 7f, 2.5f, passThrough);
    }

    static GameObject Player<T>(string name, int layer, float x, Vector2 size, float moveSpeed, float jumpHeight, GameObject passThrough) where T : MonoBehaviour
    {
        var body = new GameObject(name) { tag = "Player", layer = layer };
        body.transform.position = new Vector3(x, size.y / 2f);
        dynamic player = body.AddComponent<T>();
        body.GetComponent<BoxCollider2D>().size = size;
        body.GetComponent<CharacterController2D>().collisionMask = PlayerMask;
        player.standingboxsize = size;
        player.crouchboxsize = new Vector2(size.x, size.y * 0.6f);
        player.crouchboxoffset = new Vector2(0f, -size.y * 0.2f);
        player.moveSpeed = moveSpeed;
        player.maxJumpHeight = jumpHeight;
        player.timeToJumpApex = 0.4f;
        player.mushRoomJumpMultiplier = 1.5f;
        player.jumpgoaltimer = 0.3f;
        player.mushroomjumptimergoal = 0.6f;
        player.Bubblegravity = -2f;
        player.bubbleVelocity = new Vector3(0f, 3f);
        player.soundeffectvolume = 1f;
        player.mushroomjumpsoundvolume = 1f;
        player.animator = body.AddComponent<Animator>();
        body.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        player.Audio = body.AddComponent<AudioSource>();
        player.steps1 = Clip(name + "Steps");
        player.crouch = Clip(name + "Crouch");
        player.action1 = Clip(name + "Action1");
        player.action2 = Clip(name + "Action2");
        player.action3 = Clip(name + "Action3");
        player.mushroom1 = Clip(name + "Mushroom1");
        player.mushroom2 = Clip(name + "Mushroom2");
        player.mushroom3 = Clip(name + "Mushroom3");
        player.AnimationIDLE = 0f;
        player.AnimationRUN = 1f;
        player.AnimationJUMP = 2f;
        player.AnimationCROUCHIDLE = 3f;
        player.AnimationCROUCH = 4f;
        player.AnimationACTION = 5f;
        player.AnimationINTERACTION = 6f;
        player.AnimationINTERACTIONwindmill = 7f;
        player.AnimationINTERACTIONlever = 8f;
        player.PlayerPassTroughCollider = passThrough;
        return body;
    }

    /// <summary>The main camera with its music, and the cave entrance audio changer at CaveEntranceX.</summary>
    public static GameObject Camera(GameObject mindy, GameObject toby)
    {
        GameObject changer = Point("CaveEntranceAudioChanger", CaveEntranceX, 0f);
        var eye = new GameObject("MainCamera") { tag = "MainCamera" };
        eye.transform.position = new Vector3(0f, 2f, -10f);
        eye.AddComponent<Camera>();
        MoveCamera camera = eye.AddComponent<MoveCamera>();
        camera.playerMindy = mindy;
        camera.playerToby = toby;
        camera.offset = new Vector3(0f, 2f, -10f);
        camera.caveEntranceAudioChanger = changer;
        PlaylistManager playlist = eye.GetComponent<PlaylistManager>();
        playlist.caveEntranceAudioChanger = changer;
        playlist.sound0 = Clip("StartSong0", 90f);
        playlist.sound1 = Clip("StartSong1", 80f);
        playlist.sound2 = Clip("StartSong2", 70f);
        playlist.sound0cave = Clip("CaveSong0", 60f);
        playlist.sound1cave = Clip("CaveSong1", 50f);
        playlist.sound2cave = Clip("CaveSong2", 40f);
        camera.StartAreaAudio = new GameObject("StartAreaAudio").AddComponent<AudioSource>();
        // The cave source holds its first song, as an audio source set up in the editor does.
        camera.CaveAreaAudio = new GameObject("CaveAreaAudio").AddComponent<AudioSource>();
        camera.CaveAreaAudio.clip = playlist.sound0cave;
        return eye;
    }
}
