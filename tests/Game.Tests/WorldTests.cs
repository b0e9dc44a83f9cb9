// Camera, parallax and minimap, and level objects.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its objects at runtime with Make and advances time with Host.Run or Frames. It
/// then checks the positions, counts and flags that the components leave behind.
/// </summary>
public class WorldTests : GameTest
{
    /// <summary>
    /// Zeroing the Rigidbody2D velocity keeps motion from earlier steps from carrying the player
    /// away from the spot being tested.
    /// </summary>
    static void Place(PlayerControl player, float x, float y)
    {
        player.transform.position = new Vector2(x, y);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2();
    }

    /// <summary>
    /// The object stays inactive while set configures the component, so Unity's activation
    /// callbacks see the test's field values rather than the defaults. The Animator is added first
    /// so that later reads of the object's Animator, as for the pad, find one.
    /// </summary>
    static T Make<T>(string name, float x, float y, Action<T> set) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = new Vector2(x, y);
        go.AddComponent<Animator>();
        T c = go.AddComponent<T>();
        set(c);
        // This activation is what starts the component with the configured values.
        go.SetActive(true);
        return c;
    }

    /// <summary>
    /// Names are matched exactly, so clones are counted by the "(Clone)" suffix that Instantiate
    /// adds. FindObjectsOfType only returns active objects.
    /// </summary>
    static int Count(string name)
    {
        return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == name).Length;
    }

    [Fact]
    public void TheCameraFollowsInsideItsRoomLightsTheMinimapAndMovesTheParallax()
    {
        PlayerControl player = StartLevel(4);
        CameraController cam = Find<CameraController>();
        MiniMap miniMap = Find<MiniMap>();
        Place(player, 30f, 9f);
        Host.Run(1f, Dt);
        // The player is at y 9 but the camera is expected at y 7, so the room holds the camera's
        // height.
        Assert.Equal(new Vector3(30f, 7f, -10f), cam.transform.position);
        Assert.Equal(30.375f, GameObject.Find("Far").transform.position.x);
        Place(player, 31.3f, 9f);
        Frames(1);
        // Multiplying by 16 and taking the remainder checks that x lands on a sixteenth. 31.25
        // gives 500 and passes; an unsnapped 31.3 would give 500.8 and fail.
        Assert.Equal(0f, cam.transform.position.x * 16f % 1f);
        Place(player, 45f, 7f);
        Host.Run(1f, Dt);
        // With the player at 45 the camera stops at 37.5 instead of following.
        Assert.Equal(37.5f, cam.transform.position.x);
        Assert.True(GameObject.Find("Tile0").activeSelf);

        // The box is 50 by 28, offset (12.5, 7) from (62.5, 7), so it is centred on (75, 14) and
        // spans x 50 to 100 and y 0 to 28.
        CameraTrigger next = Make<CameraTrigger>("CameraTrigger2", 62.5f, 7f, t =>
        {
            t.id = 2;
            t.right = 1f;
            t.up = 1f;
            Scenes.Box(t.gameObject, 50f, 28f, true).offset = new Vector2(12.5f, 7f);
        });
        // UpdateCameraTrigger runs after the new trigger exists and before the player moves into
        // it.
        cam.UpdateCameraTrigger();
        Place(player, 70f, 12f);
        Host.Run(1f, Dt);
        Assert.Same(next, cam.currCameraTrigger);
        Assert.Equal(new Vector3(70f, 12f, -10f), cam.transform.position);
        GameObject tile = GameObject.Find("Tile2");
        Assert.True(tile.activeSelf);
        // The minimap's player marker is expected on the tile of the room now in use.
        Assert.Equal(tile.transform.position, miniMap.player.transform.position);
        Place(player, 100f, 30f);
        Host.Run(1f, Dt);
        // The player at (100, 30) leaves the camera at (87.5, 21), which is 12.5 in from the box's
        // right edge and 7 below its top.
        Assert.Equal(new Vector3(87.5f, 21f, -10f), cam.transform.position);
    }

    [Fact]
    public void HiddenAreasBricksPadsAndCombustiblesDoWhatTheirCodeSays()
    {
        PlayerControl player = StartLevel(0);
        GameObject fore = Scenes.Obj("Fore", null);
        // Only the Player1 layer is masked, and the 4 by 4 area is centred where the player is
        // then placed.
        HiddenArea hidden = Make<HiddenArea>("HiddenArea", 10f, 7f, h =>
        {
            h.foreTilemap = fore;
            h.size = new Vector2(4f, 4f);
            h.Layers = 1 << LayerMask.NameToLayer("Player1");
        });
        Place(player, 10f, 7f);
        // Two frames are stepped before each check so the move can register.
        Frames(2);
        Assert.False(fore.activeSelf);
        Place(player, 2.5f, 7f);
        Frames(2);
        Assert.True(fore.activeSelf);

        Animator brick = Scenes.Add<Animator>("Brick", null);
        // Sending AnimNextOn to the BlinkBrick shows up as the "on" bool on the listed brick
        // animator.
        BlinkBrick blink = Make<BlinkBrick>("BlinkBrick", 0f, 0f, b => b.animators = new[] { brick });
        blink.gameObject.SendMessage("AnimNextOn");
        Assert.True(brick.GetBool("on"));

        // The pad sits at (2.5, 7), where the last Place left the player, so a single frame of
        // contact is expected to give the 25 upward boost.
        Jumper pad = Make<Jumper>("Jumper", 2.5f, 7f, j =>
        {
            j.JumpPlatformBoost = 25f;
            Scenes.Box(j.gameObject, 1f, 1f, true);
        });
        Frames(1);
        Assert.Equal(25f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(pad.GetComponent<Animator>().GetBool("Jumper"));

        GameObject flame = Scenes.Obj("Flame", Scenes.Prefabs(null));
        Combustible a = Make<Combustible>("Combustible", 20f, 7f, c => c.flame = flame);
        Combustible b = Make<Combustible>("Combustible", 21f, 7f, c => c.flame = flame);
        // Only a is ignited, yet after one frame b, one unit away, is gone too, and two flames
        // exist. Unity's == reports destroyed objects as null.
        new Ignition().OnStateEnter(a.GetComponent<Animator>(), new AnimatorStateInfo(), 0);
        Frames(1);
        Assert.True(a == null && b == null);
        Assert.Equal(2, Count("Flame(Clone)"));
    }

    [Fact]
    public void StateCallbacksDestroySpawnAndPlaySounds()
    {
        StartLevel(0);
        SoundManager sound = Find<SoundManager>();
        GameObject holder = Scenes.Obj("Holder", null);
        GameObject prefab = Scenes.Obj("Spawn", Scenes.Prefabs(null));

        Animator first = Scenes.Add<Animator>("First", holder, 5f, 5f);
        first.transform.localScale = new Vector3(2f, 2f, 1f);
        // The clone is checked for the source's parent, position and scale of 2, and the source
        // must survive.
        new AutoInstantiate { InstGO = prefab }.OnStateExit(first, new AnimatorStateInfo(), 0);
        GameObject spawned = GameObject.Find("Spawn(Clone)");
        Assert.Same(holder.transform, spawned.transform.parent);
        Assert.Equal(new Vector3(5f, 5f, 0f), spawned.transform.position);
        Assert.Equal(2f, spawned.transform.localScale.x);
        Assert.False(first == null);

        // The instantiate-and-destroy callback spawns a second clone and removes first, while
        // AutoDestroy removes second without spawning. Destruction completes only after the frame,
        // hence Frames(1) before the check.
        new AutoInstantiateDestroy { InstGO = prefab }.OnStateExit(first, new AnimatorStateInfo(), 0);
        Animator second = Scenes.Add<Animator>("Second", null);
        new AutoDestroy().OnStateExit(second, new AnimatorStateInfo(), 0);
        Frames(1);
        Assert.True(first == null && second == null);
        Assert.Equal(2, Count("Spawn(Clone)"));

        Duration duration = Scenes.Add<Duration>("Short", null);
        // With a 0.5 second lifetime the object must exist at 0.4 seconds and be gone by 0.6.
        duration.TimeBeforeDestruction = 0.5f;
        Host.Run(0.4f, Dt);
        Assert.False(duration == null);
        Host.Run(0.2f, Dt);
        Assert.True(duration == null);

        Animator boss = Find<PlayerControl>().GetComponent<Animator>();
        AudioClip clip = new AudioClip("se", 1f);
        // The plain callback is checked through the clip on an object named TempAudio. The boss
        // variants are checked through the sound manager's boss source, and the random one through
        // membership in its three clips.
        new PlaySE { Sfx = clip }.OnStateEnter(boss, new AnimatorStateInfo(), 0);
        Assert.Same(clip, GameObject.Find("TempAudio").GetComponent<AudioSource>().clip);
        new PlaySEBoss { Sfx = clip }.OnStateEnter(boss, new AnimatorStateInfo(), 0);
        Assert.Same(clip, sound.AudioSourceBoss.clip);
        AudioClip[] clips = Scenes.Clips("random", 3, 1f);
        new PlaySEBossRandom { Sfx = clips }.OnStateEnter(boss, new AnimatorStateInfo(), 0);
        Assert.Contains(sound.AudioSourceBoss.clip, clips);

        SetInitXY snap = Scenes.Add<SetInitXY>("Snap", null, 3.3f, 4.6f);
        // x lands on 3.5 and y on 5, so the two axes do not snap to the same step.
        Assert.Equal(new Vector2(3.5f, 5f), (Vector2)snap.transform.position);
    }

    [Fact]
    public void GunnersFireOnSightAndOnTheirTimers()
    {
        PlayerControl player = StartLevel(0);
        GameObject prefabs = Scenes.Prefabs(null);
        GameObject shot = Scenes.Obj("Shot", prefabs);
        // The 5 second lifetime keeps every shot alive through the 0.9 second count below.
        shot.AddComponent<Duration>().TimeBeforeDestruction = 5f;

        RaycastEnterAttack sentry = Make<RaycastEnterAttack>("Sentry", 8f, 7f, r =>
        {
            r.TargetLayerMask = 1 << LayerMask.NameToLayer("Player1");
            // With the Target angle type, the later check of an x velocity below -14 shows the
            // bullet heading left toward the target.
            r.RaycastList = new RaycastList[] { new RaycastList { InitAngle = 0, RaycastAccurate = 19, Distance = 10f } };
            Gun gun = Scenes.Gun(prefabs, r.gameObject, 0);
            gun.shootAngleType = Gun.ShootAngleType.Target;
            r.gameObject.AddComponent<Shoot>().guns = new[] { gun };
        });
        Frames(2);
        Assert.True(sentry.GetComponent<Animator>().GetBool("Attack"));
        sentry.gameObject.SendMessage("AnimShoot");
        Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.x < -14f);

        Make<GunnerBobobo>("Bobobo", 0f, 0f, g =>
        {
            g.instGO = shot;
            g.shootPoint = g.transform;
            g.attackSpeed = 0.3f;
        });
        Make<GunnerPop>("Pop", 0f, 0f, g =>
        {
            g.instGO = shot;
            g.shootPoint = g.transform;
            g.attackSpeed = new[] { 0.5f, 2f };
            g.attackTimer = new[] { 0f, 0f };
        });
        Host.Run(0.9f, Dt);
        // Read as three shots from the 0.3 second gunner in 0.9 seconds, plus two and one from the
        // 0.5 and 2 second timers, which both start at zero.
        Assert.Equal(3 + 2 + 1, Count("Shot(Clone)"));

        Make<GunnerBroken>("Broken", 0f, 0f, g =>
        {
            // Three guns at 0, 90 and 180 degrees are set up, and one frame must add exactly three
            // bullets.
            g.count = 3;
            g.shoot = g.gameObject.AddComponent<Shoot>();
            g.shoot.guns = new[] { Scenes.Gun(prefabs, g.gameObject, 0), Scenes.Gun(prefabs, g.gameObject, 90), Scenes.Gun(prefabs, g.gameObject, 180) };
        });
        int bullets = Count("Bullet(Clone)");
        Frames(1);
        Assert.Equal(bullets + 3, Count("Bullet(Clone)"));

        GunnerKakyoinWeb web = Make<GunnerKakyoinWeb>("Web", 0f, 0f, g =>
        {
            g.Bullet = shot;
            g.SpellTransform = new[] { Scenes.Obj("P0", null, 1f, 1f).transform, Scenes.Obj("P1", null, 2f, 2f).transform };
        });
        web.gameObject.SendMessage("AnimShoot", 1);
        GunnerRedHot redHot = Make<GunnerRedHot>("RedHot", 50f, 9f, g =>
        {
            g.Bullet = shot;
            g.radius = 2;
        });
        redHot.gameObject.SendMessage("Bullet0");
        redHot.gameObject.SendMessage("Bullet1", 2);
        redHot.gameObject.SendMessage("Bullet1", 3);
        // Keeping only shots above y 1.5 drops those from the gunners at the origin. This leaves
        // the shot from the second spell point at (2, 2) and the three around (50, 9).
        Vector2[] at = Array.ConvertAll(Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Shot(Clone)" && t.position.y > 1.5f), t => (Vector2)t.position);
        Assert.Equal(new[] { new Vector2(2f, 2f), new Vector2(50f, 8f), new Vector2(51f, 8f), new Vector2(49f, 8f) }, at);
    }

    [Fact]
    public void TipsFadersLinksAndVanillaIcesStrike()
    {
        PlayerControl player = StartLevel(0);
        TipsManager tips = Find<TipsManager>();
        tips.TipsOn(3);
        Assert.Equal("tips[3]", tips.image.sprite.name);
        Assert.True(tips.anim.GetBool("On"));

        Image fader = Scenes.Add<Image>("Fader", null);
        ScreenFader screen = Scenes.Add<ScreenFader>("ScreenFader", null);
        screen.Fader = fader;
        // The fader must start fully opaque and be partway through at 0.25 seconds. By 0.65
        // seconds it must be clear and its object inactive.
        screen.FaderOn(false, 0.5f);
        Assert.Equal(1f, fader.color.a);
        Host.Run(0.25f, Dt);
        Assert.InRange(fader.color.a, 0.3f, 0.7f);
        Host.Run(0.4f, Dt);
        Assert.Equal(0f, fader.color.a);
        Assert.False(fader.gameObject.activeSelf);

        // Console output is captured to check the address the link prints. The finally block
        // restores the writer even if the call throws.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Scenes.Add<OpenURL>("Link", null).websiteAddress = "https://example.org/game";
            UnityEngine.Object.FindObjectOfType<OpenURL>().OpenURLOnClick();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("https://example.org/game", printed.ToString());

        // The strike is placed on the spawned enemy's spot and masks only the Player2 layer.
        AI ice = Arena.Spawn(typeof(AIVanillaIce), new Vector2(20f, 7f), player.transform.position);
        Make<AIVanillaIceStrike>("Strike", 20f, 7f, s =>
        {
            s.size = new Vector2(1f, 1f);
            s.Layers = 1 << LayerMask.NameToLayer("Player2");
        });
        Frames(1);
        // After one frame the strike sound is on the boss source and one art object exists. The
        // count is still one ten frames later, so the strike fires once rather than every frame.
        Assert.Equal("strikeSE0", Find<SoundManager>().AudioSourceBoss.clip.name);
        Assert.Equal(1, Count("strikeArt0(Clone)"));
        Frames(10);
        Assert.Equal(1, Count("strikeArt0(Clone)"));
    }
}
