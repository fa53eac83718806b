// The set-up that Unity's scene files would hold, in its plainest form: the objects the scripts
// look up, their components and the fields the Inspector would set. Art and sounds are blank
// placeholders named after their fields.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code when Engine.LoadLevel calls the registered builder; objects
/// get the names and tags the scripts look up, as MoveDock finds Camera, stanga and dreapta with
/// GameObject.Find.
/// </summary>
public static class Scenes
{
    /// <summary>The prefabs of the loaded scene, by name.</summary>
    public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Scene 0 is the main menu, and scenes 1 to 72 share the one Level builder, so every level has
    /// the same layout. Engine.RegisterScene also maps each name to its index, so loading "Scene5"
    /// and loading 5 reach the same builder.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, "MainMenu", MainMenu);
        for (int i = 1; i <= 72; i++) Engine.RegisterScene(i, "Scene" + i, Level);
    }

    // Gives every art, sound and font field still empty a placeholder named after the field.
    static T Add<T>(GameObject g) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        // Only public instance fields are looked at, and the type must match exactly, so a
        // Texture[] field stays null.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field that has an initializer or is already set keeps its value. Fields the caller
            // assigns after Add returns, such as Ball's caramida1, replace the placeholder.
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(Font)) f.SetValue(c, new Font { name = f.Name });
            else if (f.FieldType == typeof(Shader)) f.SetValue(c, new Shader { name = f.Name });
            else if (f.FieldType == typeof(Material)) f.SetValue(c, Mat(f.Name));
        }
        return c;
    }

    /// <summary>
    /// The material and its texture share the name, and Session's show command prints that name
    /// after "texture".
    /// </summary>
    static Material Mat(string name) { return new Material { name = name, mainTexture = new Texture { name = name } }; }

    // An object with a box of the given size; solid ones get a collider.
    static GameObject Box(GameObject g, string tag, float x, float y, float sx, float sy, Material m, bool solid)
    {
        g.tag = tag;
        // Every box sits at z 0, in front of the camera at z -10.
        g.transform.position = new Vector3(x, y, 0);
        g.transform.localScale = new Vector3(sx, sy, 1);
        g.AddComponent<MeshRenderer>().sharedMaterial = m;
        if (solid) g.AddComponent<Collider>();
        return g;
    }

    static GameObject Obj(string name, string tag, float x, float y, float sx, float sy, Material m, bool solid)
    {
        // Box returns the same object, so callers can chain on it, as MakeBall does with
        // .collider.
        return Box(new GameObject(name), tag, x, y, sx, sy, m, solid);
    }

    static ParticleSystem Effect(string name)
    {
        // Each effect is kept as a prefab under its name so the spawn command can create it. A
        // later Effect with the same name replaces the entry, which happens for ballDestroySystem
        // on each MakeBall call.
        GameObject g = GameObject.Prefab(name);
        prefabs[name] = g;
        return g.AddComponent<ParticleSystem>();
    }

    static GameObject Camera(out AudioSource music, out AudioSource menuMusic)
    {
        // Camera runs first in both builders, so this clear drops the last scene's prefabs before
        // the new scene's prefabs are added.
        prefabs.Clear();
        // The name Camera is the one MoveDock finds, and MainCamera is the tag Unity's Camera.main
        // looks for.
        GameObject cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 0, -10);
        // With orthographicSize 40 and the camera at y 0, the view spans y -40 to 40. The top and
        // bottom walls at y 39 and -39 therefore lie just inside it.
        cam.AddComponent<Camera>().orthographicSize = 40;
        // This is the camera's own AudioSource, which Level hands to bileCamera through cam.audio.
        cam.AddComponent<AudioSource>();
        // Each music track has a source on its own object. MainMenu passes menuMusic to
        // myMainMenu, and Level passes both sources to bileCamera.
        music = new GameObject("music").AddComponent<AudioSource>();
        menuMusic = new GameObject("menuMusic").AddComponent<AudioSource>();
        // The three star layers are the same size, 48 by 80, and each has an offsetPlane.
        foreach (string layer in new[] { "steleAproape", "steleMedii", "steleDeparte" })
            Add<offsetPlane>(Obj(layer, "Untagged", 0, 0, 48, 80, Mat(layer), false));
        GameObject star = Obj("fallingStar", "Untagged", 10, 30, 0.5f, 0.5f, Mat("fallingStar"), false);
        star.AddComponent<Rigidbody>();
        Add<FallingStar>(star);
        GameObject twinkle = new GameObject("particleStar");
        twinkle.AddComponent<ParticleSystem>();
        Add<particleStar>(twinkle);
        Add<rotate>(Obj("planet", "Untagged", -15, 34, 3, 3, Mat("planet"), false));
        Add<NoOpBehaviour>(new GameObject("decor"));
        return cam;
    }

    // The side walls at x = -side and side, the top and the bottom wall.
    static void Walls(float side)
    {
        // The side walls are 2 wide and 100 tall, and the top and bottom walls are 60 wide.
        // MoveDock keeps the paddle between the inner edges of stanga and dreapta.
        Obj("stanga", "LimitaStanga", -side, 0, 2, 100, Mat("wall"), true);
        Obj("dreapta", "LimitaDreapta", side, 0, 2, 100, Mat("wall"), true);
        Obj("sus", "LimitaSus", 0, 39, 60, 2, Mat("wall"), true);
        Obj("jos", "LimitaJos", 0, -39, 60, 2, Mat("wall"), true);
    }

    static void MainMenu()
    {
        GameObject cam = Camera(out AudioSource music, out AudioSource menuMusic);
        Add<myMainMenu>(cam).sursaAudioMuzica = menuMusic;
        Walls(24);
        Material green = Mat("caramida1");
        // Five bricks stand at x -16, -8, 0, 8 and 16, all at y 20, with the first-kind tag
        // caramidaUnu.
        for (int x = -16; x <= 16; x += 8) Obj("caramida", "caramidaUnu", x, 20, 6, 2, green, true);
        GameObject ball = Obj("menuBall", "Untagged", 0, -10, 1, 1, Mat("menuBall"), true);
        // The collider reached here is the one Obj adds because solid is true.
        ball.collider.bounce = true;
        ball.AddComponent<Rigidbody>();
        Add<mmenuBall>(ball);
    }

    // A ball as the level's Ball and the two ball prefabs are made.
    static GameObject MakeBall(GameObject g, GameObject powerUp, Texture[] bricks)
    {
        // The ball starts at (0, -28.5), above the dock at y -30. Bounce is set on the collider
        // that Box adds because solid is true.
        Box(g, "ball", 0, -28.5f, 1, 1, Mat("ball1"), true).collider.bounce = true;
        g.AddComponent<Rigidbody>();
        g.AddComponent<ParticleSystem>();
        g.AddComponent<AudioSource>();
        Ball b = Add<Ball>(g);
        b.powerUp = powerUp;
        // Each MakeBall call makes a new ballDestroySystem prefab.
        b.ballDestroySystem = Effect("ballDestroySystem");
        // These are the same Texture objects that Level puts on the brick materials.
        b.caramida1 = bricks[1];
        b.caramida2 = bricks[2];
        b.caramida3 = bricks[3];
        return g;
    }

    static void Level()
    {
        GameObject cam = Camera(out AudioSource music, out AudioSource menuMusic);
        // Slot 0 stays null, so index i holds caramida i, which matches tags[i] and materials[i]
        // below.
        var bricks = new Texture[5];
        for (int i = 1; i <= 4; i++) bricks[i] = new Texture { name = "caramida" + i };

        // GameObject.Prefab objects are templates. The bullet, buckshot, power icon, power-up and
        // ball templates are entered in prefabs under their names at the end of this block.
        GameObject bulletPrefab = Box(GameObject.Prefab("bullet"), "Untagged", 0, 0, 0.5f, 1, Mat("bullet"), true);
        bulletPrefab.AddComponent<Rigidbody>();
        bullet b = Add<bullet>(bulletPrefab);
        // The bullet gets one effect for each brick kind from 2 to 4, and all four brick textures.
        b.holeBlack = Effect("holeBlack");
        b.pscaramida2 = Effect("pscaramida2");
        b.pscaramida3 = Effect("pscaramida3");
        b.pscaramida4 = Effect("pscaramida4");
        b.textCaramida1 = bricks[1];
        b.textCaramida2 = bricks[2];
        b.textCaramida3 = bricks[3];
        b.textCaramida4 = bricks[4];

        GameObject buckshotPrefab = Box(GameObject.Prefab("buckshot"), "Untagged", 0, 0, 0.5f, 0.5f, Mat("buckshot"), true);
        buckshotPrefab.AddComponent<Rigidbody>();
        Add<buckshot>(buckshotPrefab).sistem = Effect("buckshotSystem");

        GameObject icon = Box(GameObject.Prefab("powerIcon"), "Untagged", 0, 0, 4, 4, Mat("powerIcon"), false);
        Add<PowerIconCube>(icon);

        // powerUp is made before the balls because both ball prefabs and the live ball take it.
        GameObject powerUp = Box(GameObject.Prefab("powerUp"), "Untagged", 0, 0, 3, 1.5f, Mat("powerUp"), true);
        powerUp.AddComponent<Rigidbody>();
        powerup p = Add<powerup>(powerUp);
        GameObject ballPrefab = MakeBall(GameObject.Prefab("ball"), powerUp, bricks);
        // bulet is set to the buckshot template, not the bullet template.
        p.bulet = buckshotPrefab;
        // The balls capsule's copies are balls already in play: this prefab does not rest on the paddle.
        p.deIsntBall = MakeBall(GameObject.Prefab("ballInPlay"), powerUp, bricks);
        p.deIsntBall.GetComponent<Ball>().moveOK = false;
        p.ballInst = ballPrefab;
        p.powerIconPrefab = icon;
        p.sistemParticule = Effect("sistemParticule");
        // ballInPlay is not entered here, so the spawn command cannot create it by name.
        foreach (GameObject g in new[] { bulletPrefab, buckshotPrefab, icon, powerUp, ballPrefab }) prefabs[g.name] = g;

        bileCamera c = Add<bileCamera>(cam);
        c.bullet = bulletPrefab;
        c.ballInst = ballPrefab;
        c.shootReziduu = Effect("shootReziduu");
        // part and sistemParticuleSpeed refer to one ParticleSystem.
        c.part = c.sistemParticuleSpeed = Effect("sistemParticuleSpeed");
        // sursaAudioMuzica gets the level music and muzicaFundalMeniuri the menu music.
        c.sursaAudio = cam.audio;
        c.sursaAudioMuzica = music;
        c.muzicaFundalMeniuri = menuMusic;

        GameObject dock = Obj("dock", "doc", 0, -30, 1, 10, Mat("textureDock"), true);
        // After the 90-degree turn about z, the scale is set again to (1, 10, 0), which replaces
        // the z of 1 that Box gave.
        dock.transform.rotation = Quaternion.Euler(0, 0, 90);
        dock.transform.localScale = new Vector3(1, 10, 0);
        Add<MoveDock>(dock);
        // The level's live ball is named Ball and tagged ball, and it is built the same way as the
        // ball prefabs.
        MakeBall(new GameObject("Ball"), powerUp, bricks);

        // bileCamera moves the side walls to the screen edges.
        Walls(30);
        // Lives and Level each carry a GUIText, which Session's show command prints as text lines.
        // LivesCounter fills Lives from the lives pref in Start.
        GameObject lives = new GameObject("Lives");
        lives.AddComponent<GUIText>();
        Add<LivesCounter>(lives);
        GameObject level = new GameObject("Level");
        level.AddComponent<GUIText>();
        Add<LevelLabel>(level);
        Obj("cub", "Untagged", 0, 0, 1, 1, Mat("cub"), false);

        string[] tags = { null, "caramidaUnu", "caramidaDoi", "caramidaTrei", "caramidaPatru" };
        var materials = new Material[5];
        // Each kind gets one shared material whose mainTexture is the same Texture object that
        // Ball and bullet receive.
        for (int i = 1; i <= 4; i++) materials[i] = new Material { name = tags[i], mainTexture = bricks[i] };
        // The rows go at y 18 + 4 * row: row 3 (caramidaTrei) at 30, row 2 at 26 and row 1 at 22.
        // Each row has five bricks from x -16 to 16 in steps of 8, which makes 15 bricks.
        for (int row = 3; row >= 1; row--)
            for (int x = -16; x <= 16; x += 8)
                Add<brick>(Obj("caramida", tags[row], x, 18 + 4 * row, 6, 2, materials[row], true));
        // Two caramidaPatru bricks at x -12 and 12, y 17, below row 1, bring the level to 17
        // bricks.
        Add<brick>(Obj("caramida", tags[4], -12, 17, 6, 2, materials[4], true));
        Add<brick>(Obj("caramida", tags[4], 12, 17, 6, 2, materials[4], true));
    }
}
