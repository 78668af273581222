// The scene layouts that Unity's scene files hold: the objects, their components and inspector
// fields, with placeholder art (no sprites; sounds are named clips).
using Assets.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int GroundLayer = 8;

    // Registers every scene with the host; each load prints its name.
    public static void Register()
    {
        Add("Start", Title);
        Add("Next", Story);
        Add("Ending", Ending);
        for (int n = 1; n <= 3; n++)
        {
            int stage = n;
            Add("Stage0" + n, () => Stage(stage));
        }
    }

    static void Add(string name, System.Action layout)
    {
        Host.Register(name, () =>
        {
            System.Console.WriteLine("scene: " + name);
            layout();
        });
    }

    static void Title()
    {
        var fade = Image(Make("Fade"), new Color(0, 0, 0, 0));
        var button = Make("StartButton").AddComponent<Button>();
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.image = fade;
        manager.button = button.gameObject;
        button.onClick.AddListener(manager.Fadebutton);
    }

    static void Story()
    {
        var story1 = Make("Story1");
        story1.AddComponent<SceneChange1>().image = Image(story1, new Color(1, 1, 1, 0));
        var story2 = Make("Story2");
        story2.AddComponent<SceneChange3>().image = Image(story2, new Color(1, 1, 1, 0));
        var fade = Image(Make("Fade"), new Color(0, 0, 0, 0));
        var button = Make("NextButton").AddComponent<Button>();
        var change = Make("SceneChange").AddComponent<SceneChange>();
        change.image = fade;
        change.button = button.gameObject;
        button.onClick.AddListener(change.Fadebutton);
    }

    static void Ending()
    {
        var ending = Make("Ending");
        ending.AddComponent<SceneChange2>().image = Image(ending, new Color(1, 1, 1, 0));
    }

    // Floor top at y 0: Square -10..-2, tiles -2..18, a gap, tiles 24..64; the moving platform
    // rides above the floor at y 6, within a jump's reach.
    static void Stage(int n)
    {
        var player = Make("Player", 0, 2);
        player.tag = "Player";
        Box(player, 1, 4);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.moveSpeed = 5;
        movement.jumpForce = 12;
        movement.groundCheck = Make("GroundCheck", 0, 0, player).transform;
        movement.groundLayer = 1 << GroundLayer;
        Make("Bgm", 0, 2, player).AddComponent<AudioSource>().clip = new AudioClip { name = "Bgm" };
        Make("SoundEffect", 0, 2, player).AddComponent<AudioSource>();
        Make("Gage1Black", 0, 2, player).AddComponent<Image>().fillAmount = 0.5f;

        Ground(Make("Square", -6, -0.5f), 8);
        foreach (var (root, tag, shade) in new[] { ("BlackTileRoot", "Black", 0f), ("WhiteTileRoot", "White", 1f) })
        {
            var tiles = Make(root);
            foreach (float x in new float[] { 0, 4, 8, 12, 16, 26, 30, 34, 38, 42, 46, 50, 54, 58, 62 })
            {
                var tile = Make("Tile", x, -0.5f, tiles);
                tile.tag = tag;
                Ground(tile, 4);
                tile.AddComponent<SpriteRenderer>().color = new Color(shade, shade, shade, 1);
            }
        }

        var checkPoint = Trigger("CheckPoint", 4, 2, 1, 4);
        checkPoint.AddComponent<AudioSource>().clip = new AudioClip { name = "CheckSound" };
        checkPoint.AddComponent<CheckPoint>();
        Trigger("Item", 8, 1, 1, 1).AddComponent<Item>();
        Trigger("BlackItem", 11, 1, 1, 1).AddComponent<BlackItem>();
        Make("Inventory", 14, 1).AddComponent<Inventory>();
        var deadLine = Trigger("DeadLine", 30, -20, 100, 2);
        deadLine.AddComponent<AudioSource>().clip = new AudioClip { name = "DeadSound" };
        deadLine.AddComponent<DeadLine>();
        var platform = Make("MovePlatform", 30, 6);
        Ground(platform, 4);
        var move = platform.AddComponent<MovePlatform>();
        move.startPos = Make("PlatformStart", 30, 6).transform;
        move.endPos = Make("PlatformEnd", 38, 6).transform;
        move.speed = 2;
        Make("Movetile", 50, 12).AddComponent<Movetile>();
        Trigger("EndPoint", 62, 2, 1, 4).AddComponent<EndPoint>().Stage = n;

        Make("Main Camera", 0, 2).AddComponent<CameraLimiter>();

        var ui = Make("UIMain");
        foreach (var name in new[] { "Moon", "GageBlack", "ItemSlot", "Moon00", "Moon01", "Moon02", "Moon03", "Moon04", "Moon05", "Moon06", "Moon07", "Moon08" })
            Image(Make(name, 0, 0, ui), Color.white);
        Make("ItemCount", 0, 0, ui).AddComponent<TextMeshProUGUI>();
        Image(Make("Box", 0, 0, ui), new Color(0, 0, 0, 0));
        var main = ui.AddComponent<UIMain>();
        main._menu = Make("Menu", 0, 0, ui);
        main._restart = Make("Restart", 0, 0, ui).AddComponent<Button>();
        main._restart.gameObject.AddComponent<Restart>().Stage = n;
        main._exit = Make("Exit", 0, 0, ui).AddComponent<Button>();
        main._exit.gameObject.AddComponent<Exit>();
        main.DisableButtons();

        Make("Stage").AddComponent<Stage>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static Image Image(GameObject go, Color color)
    {
        var image = go.AddComponent<Image>();
        image.color = color;
        return image;
    }

    static BoxCollider2D Box(GameObject go, float width, float height)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static void Ground(GameObject go, float width)
    {
        go.layer = GroundLayer;
        Box(go, width, 1);
    }

    static GameObject Trigger(string name, float x, float y, float width, float height)
    {
        var go = Make(name, x, y);
        Box(go, width, height).isTrigger = true;
        return go;
    }
}
