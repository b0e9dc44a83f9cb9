// Level start, victory and defeat, pits and Iggy, checkpoints and rooms.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void ALevelStartsWithItsMusicRoomCameraAndPlayerAtTheCheckpoint()
    {
        // These are the same TempData steps StartLevel takes, but only one frame is run, so the
        // level can be checked before the player spawns.
        TempData.SetStageID(4);
        TempData.SetCharacterID(0);
        TempData.SetSkinID(1);
        TempData.LoadLevel();
        SceneManager.LoadScene("Level");
        Frames(1);

        SoundManager sound = Find<SoundManager>();
        Assert.Equal("stage[4]", sound.AudioSourceBGM.clip.name);
        Assert.True(sound.AudioSourceBGM.isPlaying);
        CameraTrigger room = Find<CameraTrigger>();
        CameraController cameraController = Find<CameraController>();
        Assert.Equal(new[] { room }, cameraController.cameraTriggers);
        Assert.Same(room, cameraController.currCameraTrigger);
        Assert.True(GameObject.Find("MiniMapList4").activeInHierarchy);
        Assert.True(Find<MiniMap>().GetComponent<Animator>().GetBool("on"));
        // The camera starts over the checkpoint at (12.5, 7), with the z of -10 kept for the
        // camera.
        Assert.Equal(new Vector3(12.5f, 7f, -10f), cameraController.transform.position);
        Assert.Null(Find<PlayerControl>());

        Host.Run(1.05f, Dt);
        PlayerControl player = Find<PlayerControl>();
        Assert.Equal("StarP1(Clone)", player.name);
        Assert.Equal(new Vector2(12.5f, 7f), (Vector2)player.transform.position);
        Assert.Same(player.gameObject, Find<LevelManager>().player);
        float time = Find<ClearTimeManager>().clearTime;
        // Thirty frames at 1/60 must add exactly 0.5 s to the clear time, to three decimal places.
        Frames(30);
        Assert.Equal(time + 0.5f, Find<ClearTimeManager>().clearTime, 3);

        // Character 1 spawns SilverC and character 2 spawns HGreen; stage 0 has no MiniMapList4.
        Assert.Equal("SilverC(Clone)", StartLevel(0, 1).name);
        Assert.Null(GameObject.Find("MiniMapList4"));
        Assert.Equal("HGreen(Clone)", StartLevel(0, 2).name);
    }

    [Fact]
    public void VictoryKeepsTheBestTimeAndExplorationThenCelebrates()
    {
        // A saved best of 100 s sits above this run's time, so Victory must replace it.
        SaveData.StageCleared(4, new StageResult(100f, false, false));
        PlayerControl player = StartLevel(4);
        Host.Run(3f, Dt);
        LevelManager level = Find<LevelManager>();
        level.Victory();
        float best = ReadAllText.StageResults().stageResults[4].ClearTime;
        // The stored best must be this run's roughly 3 s.
        Assert.InRange(best, 3f, 3.2f);
        Assert.Equal(1, ReadAllText.StageExplores().stageExplores[4].CompleteExploration[0]);
        // After Victory, damage must leave HP at 100.
        player.Damage(50, player.transform.position);
        Assert.Equal(100, player.CurrentHP);

        // About 2 seconds after Victory, control is off, victory music plays and the win UI is on.
        Host.Run(2.05f, Dt);
        Assert.False(player.control);
        Assert.Equal("victory[0]", Find<SoundManager>().AudioSourceBGM.clip.name);
        Assert.True(player.GetComponent<Animator>().GetBool("Victory"));
        Assert.True(level.levelCanvas.GetBool("Victory"));
        Assert.True(level.animWinUI.GetBool("on"));

        StartLevel(4);
        Host.Run(5f, Dt);
        Find<LevelManager>().Victory();
        // The second run takes 5 s, longer than the best, so the stored best must stay unchanged.
        Assert.Equal(best, ReadAllText.StageResults().stageResults[4].ClearTime);
    }

    [Fact]
    public void ThePlayersDeathLosesTheStage()
    {
        PlayerControl player = StartLevel(0, 1);
        // A loss of 999 must clamp HP to 0 rather than go below it.
        player.UpdateHP(-999);
        Assert.Equal(0, player.CurrentHP);
        Assert.False(player.control);
        Assert.True(player.GetComponent<Animator>().GetBool("Death"));
        Assert.Equal("lose", Find<SoundManager>().AudioSourceBGM.clip.name);
        LevelManager level = Find<LevelManager>();
        Assert.True(level.levelCanvas.GetBool("Lose"));
        Assert.True(level.animLoseUI.GetBool("on"));
        float time = Find<ClearTimeManager>().clearTime;
        Frames(10);
        // After the loss the clock must stop, so ten frames add nothing to the clear time.
        Assert.Equal(time, Find<ClearTimeManager>().clearTime);
    }

    /// <summary>
    /// The pit is built inactive and reacts only to the Player1 layer. Its 4 by 2 center box gives
    /// its size, and startPoint is where a carried player is set down.
    /// </summary>
    static Abysm Pit(float x, float y, Vector2 start)
    {
        GameObject go = new GameObject("Abysm");
        go.SetActive(false);
        go.transform.position = new Vector2(x, y);
        Abysm pit = go.AddComponent<Abysm>();
        pit.Layers = 1 << LayerMask.NameToLayer("Player1");
        pit.startPoint = Scenes.Obj("StartPoint", go, start.x, start.y).transform;
        pit.center = Scenes.Box(Scenes.Obj("Center", go, x, y), 4f, 2f, false);
        pit.left = Scenes.Obj("Left", go).transform;
        pit.right = Scenes.Obj("Right", go).transform;
        pit.bottom = Scenes.Box(Scenes.Obj("Bottom", go), 1f, 1f, false);
        go.SetActive(true);
        return pit;
    }

    [Fact]
    public void APitKillsThePlayerUnlessIggyCarriesItBack()
    {
        PlayerControl player = StartLevel(0);
        Abysm pit = Pit(2.5f, 8f, new Vector2(6f, 7f));
        Frames(2);
        Assert.Equal(new Vector2(4f, 2f), pit.size);
        Assert.Equal(5f, pit.right.position.x);
        // Without the power-up, falling in must kill the player and show the lose UI.
        Assert.Equal(0, player.CurrentHP);
        Assert.True(Find<LevelManager>().animLoseUI.GetBool("on"));

        // With SaveData.PowerUp(2) saved, falling in must keep HP at 100, take away control, show
        // Iggy and the tips, and ignore damage while the player is carried.
        SaveData.PowerUp(2);
        player = StartLevel(0);
        GameObject iggy = player.playerIggy.anim;
        Pit(2.5f, 8f, new Vector2(6f, 7f));
        Frames(2);
        Assert.Equal(100, player.CurrentHP);
        Assert.False(player.control);
        Assert.True(iggy.activeSelf);
        Assert.True(Find<TipsManager>().anim.GetBool("On"));
        player.Damage(30, new Vector2(0f, 7f));
        Assert.Equal(100, player.CurrentHP);

        Host.Run(1f, Dt);
        // After one second, the player must be at the start point (6, 7) with control back. Damage
        // then counts again, taking 100 down to 70.
        Assert.Equal(new Vector2(6f, 7f), (Vector2)player.transform.position);
        Assert.True(player.control);
        Assert.False(iggy.activeSelf);
        player.Damage(30, new Vector2(0f, 7f));
        Assert.Equal(70, player.CurrentHP);
    }

    [Fact]
    public void ACheckpointCarriesRoomPlaceAndTimeIntoTheRestart()
    {
        StartLevel(4);
        Host.Run(2f, Dt);
        // The asserts below tie the 5 to the restart's tilemap ID and (20, 7) to the restarted
        // player's position.
        TempData.CheckPoint(1, 5, 20f, 7f);
        Find<ClearTimeManager>().CheckPoint();
        Find<MiniMap>().SetMiniMapCompleteExploration();
        Assert.InRange(TempData.GetTempClearTime(), 2f, 3.2f);
        // CheckPoint moves the running time into TempData and sets the clock back to 0.
        Assert.Equal(0f, Find<ClearTimeManager>().clearTime);
        Assert.Equal(1, TempData.GetMiniMap("miniMap0"));

        Find<MenuUI>().Restart2();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Host.Run(1.1f, Dt);
        Assert.Equal(new Vector2(20f, 7f), (Vector2)Find<PlayerControl>().transform.position);
        Assert.Equal(5, TempData.GetTilemapID());
        Assert.True(GameObject.Find("Tile0").activeSelf);
        LevelManager level = Find<LevelManager>();
        level.Victory();
        // The clear time recorded after the restart is expected in the same range as the time
        // stored at the checkpoint.
        Assert.InRange(ReadAllText.StageResults().stageResults[4].ClearTime, 2f, 3.2f);

        CameraTrigger old = Find<CameraTrigger>();
        // Installing room 7 at (100, 0) must replace the old room, place its trigger at x = 112.5
        // and leave the camera controller with only that trigger.
        level.SetupTilemap(7, new Vector2(100f, 0f));
        CameraTrigger room = Find<CameraTrigger>();
        Assert.NotSame(old, room);
        Assert.Equal(112.5f, room.transform.position.x);
        Assert.Equal(new[] { room }, Find<CameraController>().cameraTriggers);
        level.UninstallTilemap();
        // The list must be empty straight after uninstalling, with no frame run in between.
        Assert.Empty(Find<CameraController>().cameraTriggers);

        LoadScene.LoadNextLevel(3);
        // LoadNextLevel(3) is expected to make Level4 the active scene.
        Assert.Equal("Level4", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ARoomOpensWhenItsLastUnitDies()
    {
        StartLevel(4);
        AI spider = Find<AIPatrolSpider>();
        AI bat = Arena.Spawn(typeof(AIBat), new Vector2(20f, 9f), new Vector2(12.5f, 7f));
        GameObject tiles = Scenes.Obj("Door", null);
        TilemapTrigger trigger = Scenes.Add<TilemapTrigger>("TilemapTrigger", null);
        trigger.units = new Unit[] { spider, bat };
        trigger.tilemap = tiles;
        // One frame runs TilemapTrigger.Start, which hands the trigger to both units through
        // SetUnitsDeath.
        Frames(1);

        spider.Damage(100, spider.transform.position);
        Assert.True(tiles.activeSelf);
        bat.Damage(100, bat.transform.position);
        // The second death brings deaths to units.Length, 2, which is what hides the door tiles;
        // after the first death alone they stay active.
        Assert.False(tiles.activeSelf);
    }
}
