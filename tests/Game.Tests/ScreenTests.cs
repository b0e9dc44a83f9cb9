// Title, stage select and info, character, skin and upgrade, pause menu, options and sound.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test loads a real scene, then checks what its buttons and animation events set.
/// </summary>
public class ScreenTests : GameTest
{
    [Fact]
    public void TheTitlePlaysItsMusicAndStartsTheStageSelect()
    {
        SceneManager.LoadScene(Scenes.Title);
        Frames(1);
        SoundManager sound = Find<SoundManager>();
        Assert.Equal("title", sound.AudioSourceBGM.clip.name);
        Assert.True(sound.AudioSourceBGM.loop);

        StartScene start = Find<StartScene>();
        // The start button plays a system sound and the Exit trigger; AnimLoadScene, the
        // animation's event, changes the scene, and the stage select music is checked a frame
        // later, once that scene is running.
        start.BtnGameStart();
        Assert.Equal("systemSE[0]", sound.AudioSourceSE.clip.name);
        Assert.True(start.animator.GetBool("Exit"));
        start.gameObject.SendMessage("AnimLoadScene");
        Assert.Equal("StageSelect", SceneManager.GetActiveScene().name);
        Frames(1);
        Assert.Equal("stageSelect", Find<SoundManager>().AudioSourceBGM.clip.name);
    }

    [Fact]
    public void StageInfoShowsTheBestTimeAndEachItemSlot()
    {
        // Stage 10 is cleared in 125.4 s, shown as 0, 2, 0, 5, which is 2 minutes 5 seconds; stage
        // 8 at 4000 s is saved above the 3600 default.
        SaveData.StageCleared(10, new StageResult(125.4f, false, false));
        SaveData.StageCleared(8, new StageResult(4000f, false, false));
        SaveData.GetItem(1);
        SaveData.GetItem(5);
        SaveData.GetItem(9);
        SceneManager.LoadScene("StageSelect");
        Frames(1);
        StageInfoUI info = Find<StageInfoUI>();
        Image[] time = info.time.images;

        Find<StageSelectUI>().BtnCard(10);
        Assert.Equal(10, TempData.GetStageID());
        Assert.Equal(new[] { "time[0]", "time[2]", "time[0]", "time[5]" }, Names(time));
        Assert.Equal(new[] { "icon[2]", "icon[1]", "icon[0]" }, Names(info.item));
        Assert.Equal("bossAnswer[10]", Find<SoundManager>().AudioSourceBoss.clip.name);
        Assert.Equal("boss[10]", info.bossImg.sprite.name);
        Assert.True(info.animator.GetBool("Intro"));
        Assert.True(info.canvasAnim.GetBool("toStageInfo"));

        // Stage 4 was never cleared and shows the 3600 default as 6, 0, 0, 0; stage 8 shows the
        // same, so longer times are capped at 60 minutes. Item slot icons depend on the stage's
        // item ids and the ids collected above.
        info.SetStageInfo(4);
        Assert.Equal(new[] { "time[6]", "time[0]", "time[0]", "time[0]" }, Names(time));
        Assert.Equal(new[] { "icon[3]", "icon[1]", "icon[1]" }, Names(info.item));
        info.SetStageInfo(8);
        Assert.Equal(new[] { "time[6]", "time[0]", "time[0]", "time[0]" }, Names(time));
        Assert.Equal(new[] { "icon[4]", "icon[0]", "icon[0]" }, Names(info.item));

        info.BtnToStageSelect();
        Assert.True(info.canvasAnim.GetBool("toStageSelect"));
        info.BtnToCharSelect();
        Assert.True(info.canvasAnim.GetBool("toCharacter"));
    }

    /// <summary>
    /// Reads each image's sprite name, so a row of images compares as one array.
    /// </summary>
    static string[] Names(Image[] images)
    {
        return System.Array.ConvertAll(images, i => i.sprite.name);
    }

    [Fact]
    public void CharacterAndSkinAreKeptShownAndStartTheLevel()
    {
        TempData.SetStageID(13);
        SceneManager.LoadScene("StageSelect");
        Frames(1);
        CharacterUI ui = Find<CharacterUI>();
        // At load the checkmark sits on character 0, and its skin panel and the chutty object are
        // shown.
        Assert.Equal(ui.btnChar[0].transform.position, ui.checkmark.transform.position);
        Assert.True(ui.skinUI.activeSelf);
        Assert.True(ui.chutty.activeSelf);

        // Choosing character 2 stores it, moves the checkmark, hides the skin panel and plays that
        // character's answer sound.
        ui.BtnChar(2);
        Assert.Equal(2, TempData.GetCharacterID());
        Assert.Equal(ui.btnChar[2].transform.position, ui.checkmark.transform.position);
        Assert.False(ui.skinUI.activeSelf);
        Assert.Equal(new[] { "char[3]", "t0[2]", "t1[2]" }, new[] { ui.imgChar.sprite.name, ui.imgT0.sprite.name, ui.imgT1.sprite.name });
        Assert.Equal("charAnswer[2]", ui.soundManager.AudioSourceSE.clip.name);

        ui.BtnChar(0);
        // With one IggyItems counted, skin 1 can be chosen; it is stored, and the chutty object is
        // hidden.
        SaveData.PowerUp(2);
        ui.BtnSkin(1);
        Assert.Equal(1, TempData.GetSkinID());
        Assert.Equal(ui.btnSkin[1].transform.position, ui.skinCheckmark.transform.position);
        Assert.Equal("char[1]", ui.imgChar.sprite.name);
        Assert.False(ui.chutty.activeSelf);

        ui.BtnToUpgrade();
        Assert.True(ui.canvasAnim.GetBool("toUpgrade"));
        Upgrade upgrade = Find<Upgrade>();
        upgrade.BtnDone();
        Assert.True(upgrade.animator.GetBool("done"));
        // toCharacter is reset before AnimDone so the assert shows the animation event sets it,
        // not an earlier step.
        ui.canvasAnim.ResetTrigger("toCharacter");
        upgrade.gameObject.SendMessage("AnimDone");
        Assert.True(ui.canvasAnim.GetBool("toCharacter"));
        Find<UpgradeUI>().BtnDone();
        Assert.True(ui.canvasAnim.GetBool("upToChar"));
        ui.BtnCharBack();
        Assert.True(ui.canvasAnim.GetBool("CharBack"));

        // Starting stage 13 loads the Level scene with tilemap 0 and checkpoint (12.5, 7); after
        // 1.1 s the player spawned is the prefab for character 0 with skin 1.
        ui.BtnToLevel();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal(0, TempData.GetTilemapID());
        Assert.Equal(new Vector2(12.5f, 7f), TempData.GetCheckPointV2());
        Host.Run(1.1f, Dt);
        Assert.Equal("StarP1(Clone)", Find<PlayerControl>().name);

        // opened from the level's pause menu: back to the menu, or a restart with the new choice
        CharacterUI inLevel = Find<CharacterUI>();
        // In a level the back button reopens the pause menu instead of the stage select.
        inLevel.BtnCharBack();
        Assert.True(inLevel.menuUI.GetBool("on"));
        inLevel.BtnChar(1);
        // Time is stopped as the pause menu does, to show that starting the level sets timeScale
        // back to 1; the new player is the one for character 1.
        Time.timeScale = 0f;
        inLevel.BtnToLevel();
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1.1f, Dt);
        Assert.Equal("SilverC(Clone)", Find<PlayerControl>().name);
    }

    [Fact]
    public void ThePauseMenuStopsTimeAndItsButtonsLeadOn()
    {
        PlayerControl player = StartLevel(0);
        LevelManager level = Find<LevelManager>();
        MenuUI menu = Find<MenuUI>();
        // Opening the menu sets timeScale to 0, so the clear time stays the same over ten frames.
        level.BtnMenu();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(level.levelCanvas.GetBool("Menu"));
        Assert.True(menu.animator.GetBool("on"));
        float time = Find<ClearTimeManager>().clearTime;
        Frames(10);
        Assert.Equal(time, Find<ClearTimeManager>().clearTime);

        // Buttons only set the menu's off trigger; their effect lands when the AnimMenuOff event
        // runs, which is why each is followed by that message.
        menu.BtnResume();
        Assert.True(menu.animator.GetBool("off"));
        menu.gameObject.SendMessage("AnimMenuOff");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(level.levelCanvas.GetBool("MenuOff"));

        menu.BtnCharacter();
        menu.gameObject.SendMessage("AnimMenuOff");
        Assert.True(level.levelCanvas.GetBool("Character"));

        // The options slider shows the volume the SoundManager has when the menu is opened, here
        // 7.
        Find<SoundManager>().SetBgmVolume(7);
        menu.BtnOptions();
        menu.gameObject.SendMessage("AnimMenuOff");
        Assert.True(level.levelCanvas.GetBool("Options"));
        Assert.Equal(7f, menu.optionsUI.bgmSlider.value);

        // After moving the player to x 20, restart returns it to the level start at (2.5, 7).
        player.transform.position = new Vector2(20f, 7f);
        level.BtnMenu();
        menu.BtnRestart();
        menu.gameObject.SendMessage("AnimMenuOff");
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1.1f, Dt);
        Assert.Equal(new Vector2(2.5f, 7f), (Vector2)Find<PlayerControl>().transform.position);

        Find<LevelManager>().BtnMenu();
        Find<MenuUI>().BtnMainMenu();
        Find<MenuUI>().gameObject.SendMessage("AnimMenuOff");
        Assert.Equal("StageSelect", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);

        // MainMenu called directly goes to the stage select as the button path does, with
        // timeScale back at 1.
        StartLevel(0);
        Find<LevelManager>().BtnMenu();
        Find<MenuUI>().MainMenu();
        Assert.Equal("StageSelect", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void OptionsAreAppliedSavedAndReadOnTheNextStart()
    {
        StartLevel(4);
        SoundManager sound = Find<SoundManager>();
        OptionsUI options = Find<OptionsUI>();
        options.RefreshInfo();
        Assert.Equal(new[] { 5f, 5f }, new[] { options.bgmSlider.value, options.sfxSlider.value });
        Assert.True(options.floatDmg.isOn);

        // A BGM value of 8 sets the BGM source volume to 0.8; SFX 3 sets both the effect and boss
        // sources to 0.3 and plays a preview sound.
        options.bgmSlider.value = 8;
        options.BgmVolumeChanged();
        options.sfxSlider.value = 3;
        options.SfxVolumeChanged();
        Assert.Equal(0.8f, sound.AudioSourceBGM.volume, 4);
        Assert.Equal(0.3f, sound.AudioSourceSE.volume, 4);
        Assert.Equal(0.3f, sound.AudioSourceBoss.volume, 4);
        Assert.Equal("systemSE[3]", sound.AudioSourceSE.clip.name);
        options.floatDmg.isOn = false;
        options.FloatDmgChanged();
        Assert.False(Find<FloatImg>().isOn);

        // OK saves the options as JSON with no spaces and reopens the pause menu.
        options.BtnOptionsOK();
        Assert.True(options.canvasAnim.GetBool("OptionsOK"));
        Assert.True(options.menuUI.GetBool("on"));
        Assert.Equal("{\"BgmVolume\":8,\"SfxVolume\":3,\"FloatImgEnable\":false}", SaveFile("Options.json"));
        // The clip is cleared to show that after OK a change of SFX volume leaves no preview clip
        // set.
        sound.AudioSourceSE.clip = null;
        options.sfxSlider.value = 4;
        options.SfxVolumeChanged();
        Assert.Null(sound.AudioSourceSE.clip);

        // A new level reads the saved options back: BGM 8, SFX 0.3 and float numbers off.
        StartLevel(4);
        Assert.Equal(8f, Find<SoundManager>().BgmVolume);
        Assert.Equal(0.3f, Find<SoundManager>().AudioSourceSE.volume, 4);
        Assert.False(Find<FloatImg>().isOn);
    }

    [Fact]
    public void SoundPlaysEachBgmItsLoopAfterTheIntroAndShortLivedEffects()
    {
        SceneManager.LoadScene(Scenes.Title);
        Frames(1);
        SoundManager sound = Find<SoundManager>();
        // This track starts with a clip that does not loop; after 6.05 s it has switched to a
        // looping clip.
        sound.PlayBGM("MM6knightman");
        Assert.Equal("stage[4]", sound.AudioSourceBGM.clip.name);
        Assert.False(sound.AudioSourceBGM.loop);
        Host.Run(6.05f, Dt);
        Assert.Equal("stage[5]", sound.AudioSourceBGM.clip.name);
        Assert.True(sound.AudioSourceBGM.loop);

        // After Clinic1 has played for 5 s, Dio replaces it, and ten seconds on its clip is
        // checked; StopBGM leaves the source not playing.
        sound.PlayBGM("Clinic1");
        Host.Run(5f, Dt);
        sound.PlayBGM("Dio");
        Host.Run(10f, Dt);
        Assert.Equal("jojoBgm[22]", sound.AudioSourceBGM.clip.name);
        sound.StopBGM();
        Assert.False(sound.AudioSourceBGM.isPlaying);

        // PlaySE spawns a TempAudio object at 0.5 volume that is destroyed after 0.55 s; with the
        // third argument true it loops and is still there after a second.
        sound.PlaySE(sound.systemSE[1], new Vector3(1f, 2f, 0f));
        GameObject temp = GameObject.Find("TempAudio");
        Assert.Equal("systemSE[1]", temp.GetComponent<AudioSource>().clip.name);
        Assert.Equal(0.5f, temp.GetComponent<AudioSource>().volume, 4);
        Host.Run(0.55f, Dt);
        Assert.True(temp == null);
        sound.PlaySE(sound.systemSE[1], new Vector3(), true);
        Host.Run(1f, Dt);
        Assert.True(GameObject.Find("TempAudio").GetComponent<AudioSource>().loop);

        sound.PlaySystemSE(3, 0);
        Assert.StartsWith("iggySE[", sound.AudioSourceSE.clip.name);
        sound.PlayBossAnswer(7);
        Assert.Equal("bossAnswer[7]", sound.AudioSourceBoss.clip.name);
        sound.PlayBossSE(sound.lose);
        Assert.Equal("lose", sound.AudioSourceBoss.clip.name);
        // An empty name leaves the current BGM clip in place, while an unknown name clears it.
        sound.LoadAudioClip("");
        Assert.Equal("jojoBgm[22]", sound.AudioSourceBGM.clip.name);
        sound.LoadAudioClip("missing");
        Assert.Null(sound.AudioSourceBGM.clip);

        // With SfxOn false, PlaySystemSE still assigns an iggySE clip to the effect source.
        sound.SfxOn = false;
        sound.PlaySystemSE(0, 2);
        Assert.Equal("iggySE[", sound.AudioSourceSE.clip.name.Substring(0, 7));
    }
}
