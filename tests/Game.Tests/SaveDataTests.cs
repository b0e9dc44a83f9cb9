// Save data and stage data.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test works on save files that ReadAllText and SaveFile read back.
/// </summary>
public class SaveDataTests : GameTest
{
    [Fact]
    public void EachSaveFileIsCreatedWithItsDefaultsThenReadAndUpdated()
    {
        // The first read finds no Options file and returns the defaults 5, 5 and true; after
        // saving, a fresh read returns the new values.
        Options options = ReadAllText.Options();
        Assert.Equal(new object[] { 5, 5, true }, new object[] { options.BgmVolume, options.SfxVolume, options.FloatImgEnable });
        SaveData.SaveCurrentOptions(8, 2, false);
        options = ReadAllText.Options();
        Assert.Equal(new object[] { 8, 2, false }, new object[] { options.BgmVolume, options.SfxVolume, options.FloatImgEnable });

        // Exploration data holds 16 stages of 50 rooms each; saving stage 4 with room 3 marked
        // changes only that stage, and stage 5 stays 0.
        StageExplores explores = ReadAllText.StageExplores();
        Assert.Equal(16, explores.stageExplores.Length);
        Assert.All(explores.stageExplores, e => Assert.Equal(new int[50], e.CompleteExploration));
        int[] rooms = new int[50];
        rooms[3] = 1;
        SaveData.SaveCurrentStageExplore(new StageExplore(rooms), 4);
        explores = ReadAllText.StageExplores();
        Assert.Equal(1, explores.stageExplores[4].CompleteExploration[3]);
        Assert.Equal(0, explores.stageExplores[5].CompleteExploration[3]);

        // Each stage's clear time starts at 3600; StageCleared writes its time and the NoDamage
        // flag from the result's second argument to stage 2 alone.
        StageResults results = ReadAllText.StageResults();
        Assert.All(results.stageResults, r => Assert.Equal(3600f, r.ClearTime));
        SaveData.StageCleared(2, new StageResult(95.5f, true, false));
        results = ReadAllText.StageResults();
        Assert.Equal(95.5f, results.stageResults[2].ClearTime);
        Assert.True(results.stageResults[2].NoDamage);
        Assert.Equal(3600f, results.stageResults[3].ClearTime);

        PlayerData player = ReadAllText.PlayerData();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { player.MaxHpUp, player.MaxMpUp, player.IggyItems });
        // PowerUp(0), (1) and (2) each add one to their own counter, so two calls with 2 give 2.
        SaveData.PowerUp(0);
        SaveData.PowerUp(1);
        SaveData.PowerUp(2);
        SaveData.PowerUp(2);
        player = ReadAllText.PlayerData();
        Assert.Equal(new[] { 1, 1, 2 }, new[] { player.MaxHpUp, player.MaxMpUp, player.IggyItems });

        // Collected holds 16 flags, all false until GetItem sets one; the saved PlayerData JSON is
        // written with no spaces.
        Assert.Equal(new bool[16], ReadAllText.CollectItems().Collected);
        SaveData.GetItem(9);
        Assert.True(ReadAllText.CollectItems().Collected[9]);
        Assert.Contains("\"IggyItems\":2", SaveFile("PlayerData.json"));
    }

    [Fact]
    public void GameDataInitWritesTheShippedStageData()
    {
        string shipped = File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "Data", "AllStageInfo.json"));
        string data = Path.Combine(saves, "Assets");
        // UNITY_DATA_PATH points GameDataInit at a folder under the test saves; the finally clears
        // it so later tests use the default path even if the assert fails.
        System.Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
        try
        {
            new GameObject("GameDataInit").AddComponent<GameDataInit>();
            Frames(1);
            Assert.Equal(shipped, File.ReadAllText(Path.Combine(data, "Resources", "Data", "AllStageInfo.json")));
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
        }

        // Stage 4 is read back with its tilemap, music, start x, minimap flag and item ids, while
        // stage 0's item slots are all -1.
        AllStageInfo info = ReadAllText.AllStageInfo();
        Assert.Equal(16, info.stageInfos.Length);
        StageInfo knightMan = info.stageInfos[4];
        Assert.Equal(10, knightMan.TilemapID);
        Assert.Equal("MM6knightman", knightMan.StageBGM);
        Assert.Equal(12.5f, knightMan.InitPointX);
        Assert.True(knightMan.DisplayMiniMap);
        Assert.Equal(new[] { 5, 8, 0 }, knightMan.ItemsID);
        Assert.Equal(new[] { -1, -1, -1 }, info.stageInfos[0].ItemsID);
    }
}
