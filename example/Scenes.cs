// The host's part: builds the objects of the game's three scenes as their scene files would,
// with blank placeholders (a name only) for art and audio. Each scene is built under an inactive
// root, its fields set, then activated, so Awake runs as when Unity loads the scene.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build is attached to sceneLoaded by Program. The helper methods create plain GameObjects and
/// components and wire their public fields by hand.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must match both the name Program passes to LoadScene and the name Build compares against.
    /// </summary>
    public const string Title = "Title";

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        GameObject root = new GameObject(scene.name);
        // The root stays inactive while children are added and fields set. Awake on every
        // component waits until the SetActive(true) at the end, when all references are already in
        // place.
        root.SetActive(false);
        if (scene.name == Title)
        {
            BuildTitle(root);
        }
        else if (scene.name == "StageSelect")
        {
            BuildStageSelect(root);
        }
        else if (scene.name == "Level")
        {
            BuildLevel(root);
        }
        // A scene name other than the three known ones still gets an empty root, activated here.
        root.SetActive(true);
    }

    #region helpers
    public static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the top level.
        go.transform.parent = parent == null ? null : parent.transform;
        // The position is set after parenting and is in world space, so x and y are world
        // coordinates whatever the parent's position.
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    public static T Add<T>(string name, GameObject parent, float x = 0f, float y = 0f) where T : Component
    {
        return Obj(name, parent, x, y).AddComponent<T>();
    }

    /// <summary>
    /// Sprites("digit", 10) yields digit[0] through digit[9]. A count of 0 gives an empty array.
    /// </summary>
    public static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(name + "[" + i + "]");
        }
        return sprites;
    }

    /// <summary>
    /// Every clip in the set gets the same length in seconds.
    /// </summary>
    public static AudioClip[] Clips(string name, int count, float length)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = new AudioClip(name + "[" + i + "]", length);
        }
        return clips;
    }

    public static Image[] Images(string name, GameObject parent, int count)
    {
        Image[] images = new Image[count];
        for (int i = 0; i < count; i++)
        {
            // Images sit one unit apart on x in world space: Digit0 at x 0, Digit1 at x 1, and so
            // on.
            images[i] = Add<Image>(name + i, parent, i, 0f);
        }
        return images;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    // An inactive holder: the objects under it are prefabs, cloned by Instantiate.
    public static GameObject Prefabs(GameObject root)
    {
        // Objects under the holder stay dormant while it is inactive, even after Build activates
        // the scene root.
        GameObject prefabs = Obj("Prefabs", root);
        prefabs.SetActive(false);
        return prefabs;
    }
    #endregion

    #region shared objects
    /// <summary>
    /// Each scene builds its own SoundManager, with three AudioSources on one object and
    /// placeholder clip sets of fixed counts.
    /// </summary>
    public static SoundManager Sound(GameObject root)
    {
        GameObject go = Obj("SoundManager", root);
        SoundManager sm = go.AddComponent<SoundManager>();
        sm.AudioSourceBGM = go.AddComponent<AudioSource>();
        sm.AudioSourceSE = go.AddComponent<AudioSource>();
        sm.AudioSourceBoss = go.AddComponent<AudioSource>();
        sm.systemSE = Clips("systemSE", 4, 0.5f);
        sm.bossAnswer = Clips("bossAnswer", 16, 1f);
        sm.charAnswer = Clips("charAnswer", 3, 1f);
        sm.iggySE = Clips("iggySE", 3, 1f);
        sm.jojoBgm = Clips("jojoBgm", 26, 60f);
        sm.rockmanBoss = Clips("rockmanBoss", 10, 60f);
        sm.stage = Clips("stage", 9, 60f);
        sm.title = new AudioClip("title", 60f);
        sm.stageSelect = new AudioClip("stageSelect", 60f);
        sm.victory = Clips("victory", 3, 10f);
        sm.lose = new AudioClip("lose", 10f);
        return sm;
    }

    /// <summary>
    /// Shared by StageSelect and Level. StageSelect passes null for menuUI, while Level passes the
    /// pause menu's animator.
    /// </summary>
    public static CharacterUI Character(GameObject root, SoundManager sm, Animator canvas, Animator menuUI)
    {
        CharacterUI ui = Add<CharacterUI>("CharacterUI", root);
        ui.soundManager = sm;
        ui.animator = ui.gameObject.AddComponent<Animator>();
        ui.canvasAnim = canvas;
        ui.menuUI = menuUI;
        ui.checkmark = Add<Image>("Checkmark", ui.gameObject);
        ui.btnChar = new Button[3];
        // Three character buttons sit at x 0, 100 and 200. The two skin buttons sit under SkinUI
        // at y -100.
        for (int i = 0; i < 3; i++)
        {
            ui.btnChar[i] = Add<Button>("BtnChar" + i, ui.gameObject, 100f * i, 0f);
        }
        ui.imgChar = Add<Image>("ImgChar", ui.gameObject);
        // Four character sprites are given against three character buttons.
        ui.imgChars = Sprites("char", 4);
        ui.imgT0 = Add<Image>("ImgT0", ui.gameObject);
        ui.imgT0s = Sprites("t0", 3);
        ui.imgT1 = Add<Image>("ImgT1", ui.gameObject);
        ui.imgT1s = Sprites("t1", 3);
        ui.skinUI = Obj("SkinUI", ui.gameObject);
        ui.skinCheckmark = Add<Image>("SkinCheckmark", ui.skinUI);
        ui.btnSkin = new Button[] { Add<Button>("BtnSkin0", ui.skinUI, 0f, -100f), Add<Button>("BtnSkin1", ui.skinUI, 100f, -100f) };
        ui.chutty = Obj("Chutty", ui.gameObject);
        return ui;
    }

    public static UISlider Slider(string name, GameObject parent)
    {
        UISlider slider = Add<UISlider>(name, parent);
        slider.bg = Add<RectTransform>("Bg", slider.gameObject);
        slider.fill = new RectTransform[] { Add<RectTransform>("Fill", slider.gameObject) };
        slider.animator = slider.gameObject.AddComponent<Animator>();
        // Seven digit images hold one number, drawn with a ten-sprite digit style.
        slider.images = Images("Digit", slider.gameObject, 7);
        slider.Style0 = Sprites("digit", 10);
        return slider;
    }
    #endregion

    /// <summary>
    /// The title needs only sound and the StartScene object with its animator.
    /// </summary>
    static void BuildTitle(GameObject root)
    {
        SoundManager sm = Sound(root);
        StartScene start = Add<StartScene>("StartScene", root);
        start.soundManager = sm;
        start.animator = start.gameObject.AddComponent<Animator>();
    }

    static void BuildStageSelect(GameObject root)
    {
        SoundManager sm = Sound(root);
        // One Canvas animator is shared by every screen of stage select: info, selection,
        // character, upgrade and upgrade UI.
        Animator canvas = Add<Animator>("Canvas", root);

        // StageInfoUI is built before StageSelectUI because the selector keeps a reference to it.
        StageInfoUI info = Add<StageInfoUI>("StageInfoUI", root);
        info.soundManager = sm;
        info.animator = info.gameObject.AddComponent<Animator>();
        info.canvasAnim = canvas;
        info.bg1Img = Add<Image>("Bg1", info.gameObject);
        // Each of the info panel's sprite lists has 16 entries.
        info.bg1Imgs = Sprites("bg1", 16);
        info.bossImg = Add<Image>("Boss", info.gameObject);
        info.bossImgs = Sprites("boss", 16);
        info.nameImg = Add<Image>("Name", info.gameObject);
        info.nameImgs = Sprites("name", 16);
        info.masterImg = Add<Image>("Master", info.gameObject);
        info.masterImgs = Sprites("master", 16);
        info.creditsImg = Add<Image>("Credits", info.gameObject);
        info.creditsImgs = Sprites("credits", 16);
        info.time = Add<FloatToTime>("Time", info.gameObject);
        info.time.images = Images("TimeDigit", info.time.gameObject, 4);
        info.time.Style = Sprites("time", 10);
        info.item = Images("Item", info.gameObject, 3);
        info.icons = Sprites("icon", 5);

        StageSelectUI select = Add<StageSelectUI>("StageSelectUI", root);
        select.soundManager = sm;
        select.canvasAnim = canvas;
        select.stageInfoUI = info;

        Character(root, sm, canvas, null);

        Upgrade upgrade = Add<Upgrade>("Upgrade", root);
        upgrade.soundManager = sm;
        upgrade.animator = upgrade.gameObject.AddComponent<Animator>();
        // The upgrade's characterSelect field receives the shared canvas animator.
        upgrade.characterSelect = canvas;

        UpgradeUI upgradeUI = Add<UpgradeUI>("UpgradeUI", root);
        upgradeUI.soundManager = sm;
        upgradeUI.canvasAnim = canvas;
    }

    static void BuildLevel(GameObject root)
    {
        // The prefab holder comes first so the float number, room, effects, bullets and players
        // can all be parked under it.
        GameObject prefabs = Prefabs(root);
        SoundManager sm = Sound(root);
        Animator levelCanvas = Add<Animator>("LevelCanvas", root);

        FloatImg floatImg = Add<FloatImg>("FloatImg", root);
        // The float number is a prefab kept under the holder; FloatImg only keeps a reference to
        // it.
        FloatNumber number = Add<FloatNumber>("FloatNumber", prefabs);
        number.gameObject.AddComponent<Rigidbody2D>();
        number.gameObject.AddComponent<Duration>().TimeBeforeDestruction = 1f;
        number.images = Images("Digit", number.gameObject, 3);
        number.Style0 = Sprites("hurt", 10);
        number.Style1 = Sprites("damage", 10);
        number.Style2 = Sprites("heal", 10);
        floatImg.floatNumber = number.gameObject;

        TipsManager tips = Add<TipsManager>("Tips", root);
        tips.image = Add<Image>("TipsImage", tips.gameObject);
        tips.anim = tips.gameObject.AddComponent<Animator>();
        tips.sprite = Sprites("tips", 5);

        Obj("Control", root).AddComponent<InputManager>();

        MiniMap miniMap = Add<MiniMap>("MiniMap", root);
        miniMap.gameObject.AddComponent<Animator>();
        miniMap.player = Add<RectTransform>("MiniMapPlayer", miniMap.gameObject).gameObject;
        // The list array has 16 slots, but only stages 4, 10 and 13 get a list; every other slot
        // stays null.
        miniMap.miniMapLists = new MiniMapList[16];
        foreach (int stage in new int[] { 4, 10, 13 })
        {
            MiniMapList list = Add<MiniMapList>("MiniMapList" + stage, miniMap.gameObject);
            // Each mini-map list starts inactive.
            list.gameObject.SetActive(false);
            list.miniTileset = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                list.miniTileset[i] = Add<RectTransform>("Tile" + i, list.gameObject, 10f * i, 0f).gameObject;
            }
            miniMap.miniMapLists[stage] = list;
        }

        ClearTimeManager clearTime = Add<ClearTimeManager>("ClearTimeManager", root);

        GameObject cam = Obj("Main Camera", root);
        // The MainCamera tag is what AI.InCamera searches for.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        CameraController cameraController = cam.AddComponent<CameraController>();
        cameraController.miniMap = miniMap;

        FollowCamera background = Add<FollowCamera>("Background", root, 12.5f, 7f);
        // Centered at x 12.5 + 12.5 = 25 and y 7, the 50 × 14 trigger spans x 0 to 50 and y 0 to
        // 14, the same area as the room's CameraTrigger.
        Box(background.gameObject, 50f, 14f, true).offset = new Vector2(12.5f, 0f);
        // BackgroundParallax is constructed directly, not added as a component, and the Far object
        // is assigned to it.
        BackgroundParallax far = new BackgroundParallax();
        far.go = Obj("Far", background.gameObject);
        far._xLeft = -2f;
        far._xRight = 2f;
        background.backgroundParallaxes = new BackgroundParallax[] { far };

        TilemapManager tilemapManager = Add<TilemapManager>("TilemapManager", root);
        GameObject room = Room(prefabs);
        // All 37 slots point to the same room object, so every stage index from 0 to 36 resolves
        // to that room.
        tilemapManager.tilemaps = new GameObject[37];
        for (int i = 0; i < tilemapManager.tilemaps.Length; i++)
        {
            tilemapManager.tilemaps[i] = room;
        }

        // LevelManager, MenuUI and OptionsUI are all created before any wiring, because they
        // reference one another.
        LevelManager level = Add<LevelManager>("LevelManager", root);
        MenuUI menu = Add<MenuUI>("MenuUI", root);
        OptionsUI options = Add<OptionsUI>("OptionsUI", root);

        menu.soundManager = sm;
        menu.levelManager = level;
        menu.optionsUI = options;
        menu.levelCanvas = levelCanvas;
        menu.animator = menu.gameObject.AddComponent<Animator>();

        options.soundManager = sm;
        options.floatImg = floatImg;
        options.canvasAnim = levelCanvas;
        // The options screen gets the menu's Animator here, not the MenuUI component.
        options.menuUI = menu.animator;
        options.bgmSlider = Add<Slider>("BgmSlider", options.gameObject);
        options.sfxSlider = Add<Slider>("SfxSlider", options.gameObject);
        options.floatDmg = Add<Toggle>("FloatDmg", options.gameObject);

        Character(root, sm, levelCanvas, menu.animator);

        UISlider hp = Slider("HpSlider", root);
        UISlider mp = Slider("MpSlider", root);
        UISlider sp = Slider("SpSlider", root);

        level.soundManager = sm;
        level.cameraController = cameraController;
        level.tilemapManager = tilemapManager;
        level.miniMap = miniMap;
        level.clearTimeManager = clearTime;
        level.levelCanvas = levelCanvas;
        level.animWinUI = Add<Animator>("WinUI", root);
        level.animLoseUI = Add<Animator>("LoseUI", root);
        level.animMenu = menu.animator;
        // Two entries, StarP and StarP1, build character 0. Every entry shares the same three
        // sliders.
        level.playerPrefab = new GameObject[]
        {
            Player(prefabs, "StarP", 0, hp, mp, sp),
            Player(prefabs, "StarP1", 0, hp, mp, sp),
            Player(prefabs, "SilverC", 1, hp, mp, sp),
            Player(prefabs, "HGreen", 2, hp, mp, sp)
        };
    }

    // A plain room: a floor on the Platforms layer, a camera trigger, one enemy and one potion.
    static GameObject Room(GameObject prefabs)
    {
        GameObject room = Obj("Room", prefabs);

        // A 60 × 1 floor centered at (20, 5.5) spans x -10 to 50, with its top at y 6.
        GameObject floor = Obj("Floor", room, 20f, 5.5f);
        floor.layer = LayerMask.NameToLayer("Platforms");
        Box(floor, 60f, 1f, false);

        CameraTrigger trigger = Add<CameraTrigger>("CameraTrigger", room, 12.5f, 7f);
        Box(trigger.gameObject, 50f, 14f, true).offset = new Vector2(12.5f, 0f);
        trigger.right = 1f;

        AIPatrolSpider enemy = Add<AIPatrolSpider>("Spider", room, 16f, 7f);
        // The enemy sits on Player2, the layer the stand's damagers and bullets hit. Its touch
        // damager hits Player1, the player's layer.
        enemy.gameObject.layer = LayerMask.NameToLayer("Player2");
        enemy.gameObject.tag = "Enemy";
        enemy.gameObject.AddComponent<Animator>();
        // A kinematic body is not pulled by gravity, so the spider, whose box bottom is at 6.5,
        // keeps its y of 7 above the floor.
        enemy.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        Box(enemy.gameObject, 1f, 1f, false);
        enemy.MaximumHP = 30;
        enemy.moveSpeed = 2f;
        enemy.PatrolV2 = new Vector2(3f, 0f);
        // The damager is a child placed at the same world point as the spider, so the two overlap.
        Damager touch = Add<Damager>("Touch", enemy.gameObject, 16f, 7f);
        touch.damage = 5;
        touch.size = new Vector2(1f, 1f);
        touch.Layers = 1 << LayerMask.NameToLayer("Player1");

        Items potion = Add<Items>("Potion", room, 6f, 7f);
        potion.types = 0;
        potion.data1 = 20;
        potion.collect = Clips("collect", 4, 1f);
        // The potion's box is a trigger, so the player passes through it instead of being stopped.
        Box(potion.gameObject, 1f, 1f, true);
        return room;
    }

    // A player prefab of the character (0 StarP, 1 SilverC, 2 HGreen) with its stand.
    static GameObject Player(GameObject prefabs, string name, int character, UISlider hp, UISlider mp, UISlider sp)
    {
        GameObject go = Obj(name, prefabs);
        // The Player tag is how AI.Update finds the unit it targets.
        go.tag = "Player";
        go.layer = LayerMask.NameToLayer("Player1");
        go.AddComponent<Rigidbody2D>();
        Box(go, 1f, 1.6f, false);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();

        PlayerMP playerMP = go.AddComponent<PlayerMP>();
        playerMP.MaximumMP = 100;
        playerMP.mpSlider = mp;
        PlayerSP playerSP = go.AddComponent<PlayerSP>();
        playerSP.MaximumSP = 100;
        playerSP.spSlider = sp;
        PlayerIggy iggy = go.AddComponent<PlayerIggy>();
        iggy.anim = Obj("Iggy", go);
        iggy.anim.SetActive(false);

        PlayerControl control = go.AddComponent<PlayerControl>();
        control.MaximumHP = 100;
        control.hpSlider = hp;
        control.moveSpeed = 8f;
        control.playerMP = playerMP;
        control.playerSP = playerSP;
        control.playerIggy = iggy;
        // The prefab sits at the origin, so these world points are also offsets. With a 1.6-high
        // box whose bottom is at -0.8, the checks sit 0.3 below its bottom edge.
        control.groundCheck = new Transform[] { Obj("GroundCheck0", go, -0.4f, -1.1f).transform, Obj("GroundCheck1", go, 0.4f, -1.1f).transform };
        // cost and attackSpeed each hold four entries.
        control.cost = new int[] { 10, 15, 15, 20 };
        control.attackSpeed = new float[] { 0.3f, 0.4f, 0.4f, 0.5f };
        control.spellCost = -10;
        control.groundSfx = new AudioClip("ground", 0.2f);

        GameObject standGO = Obj("Stand", go);
        standGO.AddComponent<Animator>();
        Shoot shoot = standGO.AddComponent<Shoot>();
        // Three guns at 0, 45 and -45 degrees each get their own bullet prefab and shoot point.
        shoot.guns = new Gun[] { Gun(prefabs, standGO, 0), Gun(prefabs, standGO, 45), Gun(prefabs, standGO, -45) };
        if (character == 0)
        {
            StandStarP star = standGO.AddComponent<StandStarP>();
            star.damagerAttack = StandDamager("DamagerAttack", standGO);
            star.damagerMoveAttack = StandDamager("DamagerMoveAttack", standGO);
            star.damagerJumpAttack = StandDamager("DamagerJumpAttack", standGO);
            star.damagerJumpJump = StandDamager("DamagerJumpJump", standGO);
            star.jjArt = Effect(prefabs, "JJArt");
            control.playerStand = star;
        }
        else if (character == 1)
        {
            StandSilverC silver = standGO.AddComponent<StandSilverC>();
            silver.damagerAttack = StandDamager("DamagerAttack", standGO);
            silver.damagerMoveAttack = StandDamager("DamagerMoveAttack", standGO);
            silver.damagerJumpAttack = StandDamager("DamagerJumpAttack", standGO);
            silver.moveAttackStand1 = Effect(prefabs, "SilverCMoveAttack");
            silver.moveAttackStand1.AddComponent<Rigidbody2D>();
            silver.jumpJumpStand = new GameObject[] { Effect(prefabs, "SilverCJJ0"), Effect(prefabs, "SilverCJJ1") };
            control.playerStand = silver;
        }
        else
        {
            StandHGreen green = standGO.AddComponent<StandHGreen>();
            green.onScreenBullets = 3;
            green.JJBullet = Effect(prefabs, "HGreenJJBullet");
            green.JJBulletTransform = standGO.transform;
            green.JJArtistic = Effect(prefabs, "HGreenJJArt");
            green.JJTransform = standGO.transform;
            green.HGreenSpellWeb = Effect(prefabs, "HGreenSpellWeb");
            green.HGreenSpellArtistic = Effect(prefabs, "HGreenSpellArt");
            control.playerStand = green;
        }
        // Set after the branch, so whichever stand was built gets its back-reference to the
        // control.
        control.playerStand.playerControl = control;
        return go;
    }

    // A stand's hit box: off until its attack animation turns it on.
    static Damager StandDamager(string name, GameObject stand)
    {
        // Placed 1.5 units ahead of the stand; Program.StandAnimation turns it on for 10 frames
        // per attack.
        Damager damager = Add<Damager>(name, stand, 1.5f, 0f);
        damager.damage = 10;
        damager.size = new Vector2(2f, 2f);
        damager.Layers = 1 << LayerMask.NameToLayer("Player2");
        damager.gameObject.SetActive(false);
        return damager;
    }

    static GameObject Effect(GameObject prefabs, string name)
    {
        GameObject go = Obj(name, prefabs);
        go.AddComponent<Animator>();
        // Each effect object carries a one-second Duration.
        go.AddComponent<Duration>().TimeBeforeDestruction = 1f;
        return go;
    }

    public static Gun Gun(GameObject prefabs, GameObject stand, int angle)
    {
        Damager bullet = Add<Damager>("Bullet", prefabs);
        bullet.damage = 10;
        bullet.size = new Vector2(0.5f, 0.5f);
        bullet.Layers = 1 << LayerMask.NameToLayer("Player2");
        bullet.thenAnimDeath = true;
        bullet.gameObject.AddComponent<Animator>();
        // Each bullet carries a two-second Duration.
        bullet.gameObject.AddComponent<Duration>().TimeBeforeDestruction = 2f;
        Gun gun = new Gun();
        // The gun holds the bullet's Rigidbody2D rather than its GameObject.
        gun.Bullet = bullet.gameObject.AddComponent<Rigidbody2D>();
        gun.ShootPoint = Obj("ShootPoint", stand, 1f, 0f).transform;
        gun.ShootAngle = angle;
        gun.Speed = 15f;
        gun.NumberOfBullet = 1;
        gun.RaycastAccurate = 1;
        return gun;
    }
}
