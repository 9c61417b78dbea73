/*
 * The scenes, built in code as the engine player would load them: only the objects that src/ looks
 * up or binds, with blank sprites, clips and materials. One level layout serves all 60 levels.
 * Level N stands at build index N + 1 (MainMenu 0, LevelMenu 1).
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Scenes
{
    static GameObject gameManager, smokyTran, effects, powerPlane, ball, knob;
    static readonly Color[] colours = { new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.5f, 1) };

    public static void Build()
    {
        Prefabs();
        SceneManager.buildList.Clear();
        SceneManager.buildList.Add(("MainMenu", MainMenu));
        SceneManager.buildList.Add(("LevelMenu", LevelMenu));
        for (int n = 1; n <= 60; n++)
        {
            SceneManager.buildList.Add(("Level " + n, Level));
        }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A blank sprite that a script colours, with a body where gravity takes it.</summary>
    static GameObject Hand(GameObject parent, float x, float y)
    {
        GameObject hand = Make("hand", parent, x, y);
        hand.AddComponent<SpriteRenderer>();
        hand.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        return hand;
    }

    static void Collider(GameObject go, bool trigger = false)
    {
        go.AddComponent<CircleCollider2D>().isTrigger = trigger;
    }

    /// <summary>Sets a [SerializeField] private field, as the inspector does.</summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Spawn(GameObject prefab, float x = 0, float y = 0)
    {
        return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    static void Prefabs()
    {
        gameManager = Make("GameManager");
        GameManager manager = gameManager.AddComponent<GameManager>();
        manager.ExitCanvas = Make("ExitCanvas", gameManager);
        manager.LovePlayingCanvas = Make("LovePlayingCanvas", gameManager);
        manager.OfferCanvas = Make("OfferCanvas", gameManager);
        foreach (GameObject canvas in new[] { manager.ExitCanvas, manager.LovePlayingCanvas, manager.OfferCanvas })
        {
            canvas.SetActive(false);
        }

        smokyTran = Make("SmokyTran", tag: "Smoky");
        smokyTran.AddComponent<DestroyAfterLoad>();
        Make("Smoke", smokyTran).AddComponent<Animator>();

        effects = Make("Effects");
        effects.AddComponent<ParticleSystem>();
        effects.AddComponent<DestroyParticle>();
        effects.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
        effects.AddComponent<DestroyAfterPlay>();
        GameObject particles = Make("Particles", effects);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleSystemRenderer>();

        GameObject powerBall = Make("PowerBall");
        powerBall.AddComponent<BallPowerScript>();
        Collider(powerBall);
        powerBall.AddComponent<Rigidbody2D>();
        powerPlane = Make("PowerPlane");
        powerPlane.AddComponent<PlanePowerScript>().powerBall = powerBall;
        Make("Drop", powerPlane, 0, -0.5f);

        ball = Make("Ball");
        GameObject circle = Make("Circle512X512", ball, tag: "Player");
        PlayerScript player = circle.AddComponent<PlayerScript>();
        Collider(circle);
        circle.AddComponent<Rigidbody2D>();
        player.hand = new[] { Hand(ball, -0.6f, -0.6f), Hand(ball, 0.6f, -0.6f) };
        player.Effects = effects;
        player.myCol = colours;
        player.SmokyTran = smokyTran;
        player.GameManager = gameManager;

        knob = Make("Knob");
        knob.AddComponent<SpriteRenderer>();

        foreach (GameObject prefab in new[] { gameManager, smokyTran, effects, powerBall, powerPlane, ball, knob })
        {
            Engine.Prefab(prefab);
        }
    }

    /// <summary>What every scene holds: the camera, the sounds, the buttons and the background.</summary>
    static ButtonManager Common()
    {
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
        foreach (FieldInfo f in typeof(AudioManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            AudioSource source = Make(f.Name, audio.gameObject).AddComponent<AudioSource>();
            f.SetValue(audio, f.FieldType.IsArray ? new[] { source } : (object)source);
        }
        ButtonManager buttons = Make("ButtonManager").AddComponent<ButtonManager>();
        buttons.PowerPlane = powerPlane;
        Make("BG", tag: "BG").AddComponent<SpriteRenderer>();
        return buttons;
    }

    static void MainMenu()
    {
        Common();
        // Kept across scenes; a second copy removes itself on waking, before PlatformControl wakes.
        GameObject platform = Make("PlatformControl");
        platform.AddComponent<DntDestroyOnLoad>();
        platform.AddComponent<PlatformControl>();
        Make("Music", platform).AddComponent<AudioSource>().playOnAwake = true;
        Spawn(smokyTran);

        GameObject credits = Make("CreditsCanvas");
        credits.SetActive(false);
        GameObject menuBall = Make("Ball", y: 1);
        MainMenuScript script = menuBall.AddComponent<MainMenuScript>();
        MainMenuBall goalBall = menuBall.AddComponent<MainMenuBall>();
        Collider(menuBall);
        menuBall.AddComponent<Rigidbody2D>();
        Set(script, "BG", new[] { new Sprite { name = "BG 1" }, new Sprite { name = "BG 2" }, new Sprite { name = "BG 3" } });
        script.hand = new[] { Hand(menuBall, -0.6f, 0.4f), Hand(menuBall, 0.6f, 0.4f) };
        script.PlanePos = new Vector3(2, 3, 0);
        script.CreditsCanvas = credits;
        goalBall.Effects = effects;
        goalBall.myCol = colours;

        Collider(Make("Goal", y: -3, tag: "Goal"), true);
        Make("PowerPlane", x: -8, y: 3);
        Make("Court", Make("CourtP", y: -2), y: -2);
        Make("Title", y: 4).transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        Collider(Make("btnCredits", x: -2, y: -4.5f));
        Collider(Make("btnPrivacyPolicy", y: -4.5f));
        Collider(Make("btnShare", x: 2, y: -4.5f));
        Spawn(gameManager);
    }

    /// <summary>Six groups of ten level balls, 5.625 apart, as the level menu's paging expects.</summary>
    static void LevelMenu()
    {
        Common().IsLevelMenu = true;
        for (int g = 0; g < 6; g++)
        {
            GameObject group = Make((g * 10 + 1) + "-" + (g * 10 + 10), x: g * 5.625f);
            for (int i = 0; i < 10; i++)
            {
                float x = g * 5.625f + (i % 5 - 2) * 1.1f, y = i < 5 ? 1 : -1.5f;
                GameObject level = Make((g * 10 + i + 1).ToString(), group, x, y);
                GameObject levelBall = Make("ball", level, x, y);
                LevelSelection selection = levelBall.AddComponent<LevelSelection>();
                selection.Effects = effects;
                selection.myCol = colours;
                levelBall.AddComponent<LockedLevels>();
                levelBall.AddComponent<SpriteRenderer>();
                Collider(levelBall);
                levelBall.AddComponent<Rigidbody2D>();
                GameObject number = Make("Number", levelBall, x, y);
                number.AddComponent<MeshRenderer>();
                number.AddComponent<TextMesh>();
                number.AddComponent<SortingScript>();
                Make("Lock", levelBall, x, y).AddComponent<SpriteRenderer>();
                Hand(level, x - 0.3f, y - 0.5f);
                Hand(level, x + 0.3f, y - 0.5f);
                GameObject text = Make("Text", Make("Canvas", level, x, y), x, y);
                text.AddComponent<Text>();
                text.AddComponent<LevelNameTextScript>();
            }
        }
    }

    static void Level()
    {
        Common();
        GameObject camera = GameObject.Find("Main Camera");
        CameraFollow follow = camera.AddComponent<CameraFollow>();
        Set(follow, "xMin", -4f);
        Set(follow, "xMax", 4f);
        Set(follow, "yMin", -4f);
        Set(follow, "yMax", 4f);

        GameObject bgText = Make("BGText");
        bgText.AddComponent<MeshRenderer>();
        bgText.AddComponent<TextMesh>();
        bgText.AddComponent<BGTextScript>();

        Spawn(ball, 0, 3);
        Collider(Make("Goal", y: -3, tag: "Goal"), true);
        Collider(Make("GoalChild", x: 1.5f, y: -3, tag: "GoalChild"));
        GameObject dead = Make("DeadZone", y: -6);
        Set(dead.AddComponent<DeadScript>(), "PlayerPrefab", ball);
        Collider(dead, true);
        GameObject gravity = Make("Gravity", x: -3, tag: "Gravity");
        gravity.AddComponent<GravityScript>();
        Collider(gravity, true);
        Collider(Make("Hat", Make("Black hat1", x: -3, y: 3), -3, 3, "Hat"), true);
        Make("Red hat1", x: 3, y: -2);

        GameObject mover = Make("MoveObstacle", x: 2, y: 1);
        ObstacleMove move = mover.AddComponent<ObstacleMove>();
        GameObject moverBG = Make("MoveObstacleBG", mover, 2, 1);
        moverBG.AddComponent<SpriteRenderer>();
        Set(move, "obstacleBG", moverBG);
        Set(move, "xMin", 0f);
        Set(move, "xMax", 3f);
        Set(move, "yMin", 0f);
        Set(move, "yMax", 2f);
        Collider(mover);
        GameObject turner = Make("RotateObstacle", x: -2, y: -1);
        turner.AddComponent<ObstacleRotate>();
        Collider(turner);
        GameObject pusher = Make("Pusher", x: 2, y: -1);
        MovingSpeed speed = pusher.AddComponent<MovingSpeed>();
        speed.movPos = new Vector3(0, 1, 0);
        Set(speed, "upSpeed", 2);
        Set(speed, "downSpeed", 1);
        Set(speed, "force", 300);
        Collider(pusher);
        GameObject spinner = Make("Spinner", x: -1, y: -2);
        spinner.AddComponent<RotateScript>().Speed = 2;
        Collider(spinner);

        Rope<LineRenderScript, HingeJoint2D>("Rope", -2);
        Rope<DistanceJoint2Points, DistanceJoint2D>("Rope2Points", 0.5f);
        GameObject rope = Rope<DistanceJointLineRender, DistanceJoint2D>("RopeLine", 3);
        Make("End1", rope, 2.5f, 1.5f);
        Make("End2", rope, 3.5f, 1.5f);

        GameObject power = Make("btnPower", x: 4, y: 4);
        power.AddComponent<Button>();
        power.AddComponent<TrignometricScale>();
        Make("Text", power, 4, 4).AddComponent<Text>();
        Make("PowerUpsText", x: 4, y: 3.5f).AddComponent<Text>();
    }

    /// <summary>A weight hung from an anchor 2 above it, drawn to it with a line and a knob.</summary>
    static GameObject Rope<TScript, TJoint>(string name, float x) where TScript : MonoBehaviour, new() where TJoint : Joint2D, new()
    {
        GameObject rope = Make(name, x: x, y: 2);
        rope.AddComponent<LineRenderer>();
        rope.AddComponent<TJoint>().connectedAnchor = new Vector2(x, 4);
        TScript script = rope.AddComponent<TScript>();
        Set(script, "Knob", knob);
        Set(script, "mat", new Material { name = "Rope" });
        return rope;
    }
}
