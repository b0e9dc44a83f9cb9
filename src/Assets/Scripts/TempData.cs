/*
 * Static accessors over PlayerPrefs for the current run: stage, tilemap, checkpoint, minimap
 * exploration, accumulated clear time, character and skin. LoadLevel resets these for a fresh
 * stage start and CheckPoint moves the respawn point; any value never written reads back as 0.
 */
using UnityEngine;

/// <summary>
/// Data kept between scenes, in PlayerPrefs.
/// </summary>
public static class TempData
{
    //stage ID
    public static void SetStageID(int id)
    {
        PlayerPrefs.SetInt("stageID", id);
    }
    public static int GetStageID()
    {
        return PlayerPrefs.GetInt("stageID");
    }
    //tilemap ID
    public static void SetTilemapID(int id)
    {
        PlayerPrefs.SetInt("tilemapID", id);
    }
    public static int GetTilemapID()
    {
        return PlayerPrefs.GetInt("tilemapID");
    }
    //check point ID
    public static void SetCheckPointID(int i)
    {
        PlayerPrefs.SetInt("checkPointID", i);
    }
    public static int GetCheckPointID()
    {
        return PlayerPrefs.GetInt("checkPointID");
    }
    //check point position
    public static void SetCheckPointV2(float x, float y)
    {
        PlayerPrefs.SetFloat("checkPointV2x", x);
        PlayerPrefs.SetFloat("checkPointV2y", y);
    }
    public static Vector2 GetCheckPointV2()
    {
        // Both coordinates default to 0, so an unset checkpoint spawns at the origin.
        float x = PlayerPrefs.GetFloat("checkPointV2x");
        float y = PlayerPrefs.GetFloat("checkPointV2y");
        return new Vector2(x, y);
    }
    //minimap
    public static void SetMiniMap(int[] completeExploration)
    {
        //i=0~49 int[50]
        for (var i = 0; i < 50; i++)
        {
            // Writes keys miniMap0 to miniMap49, one per entry, so the array needs at least 50
            // entries.
            PlayerPrefs.SetInt("miniMap" + i, completeExploration[i]);
        }
    }
    public static int GetMiniMap(string s)
    {
        // Takes the full key, e.g. "miniMap3", not an index.
        return PlayerPrefs.GetInt(s);
    }
    //Clear time
    public static void SetTempClearTime(float time)
    {
        PlayerPrefs.SetFloat("tempClearTime", time);
    }
    public static float GetTempClearTime()
    {
        return PlayerPrefs.GetFloat("tempClearTime");
    }
    //Read stage data
    public static void LoadLevel()
    {
        //stage chosen
        int stageid = TempData.GetStageID();
        // Reads stage info fresh; the stage ID must already be set with SetStageID, as an unset ID
        // reads as 0.
        AllStageInfo allStageInfo = ReadAllText.AllStageInfo();
        //its first tilemap ID
        TempData.SetTilemapID(allStageInfo.stageInfos[stageid].TilemapID);
        //start at its first check point
        TempData.SetCheckPointID(0);
        TempData.SetCheckPointV2(allStageInfo.stageInfos[stageid].InitPointX, allStageInfo.stageInfos[stageid].InitPointY);
        //miniMap completeExploration
        TempData.SetMiniMap(ReadAllText.StageExplores().stageExplores[stageid].CompleteExploration);
        //clear time
        TempData.SetTempClearTime(0f);
    }
    /// <summary>
    /// Check point reached.
    /// </summary>
    public static void CheckPoint(int checkPointID, int tilemapID, float x, float y)
    {
        // Only the respawn data changes; the accumulated clear time is updated separately by
        // ClearTimeManager.CheckPoint.
        TempData.SetCheckPointID(checkPointID);
        TempData.SetTilemapID(tilemapID);
        TempData.SetCheckPointV2(x, y);
    }
    
    /// <summary>
    /// Character and skin IDs pick the player prefab in LevelManager and the pickup sound in Items.
    /// </summary>
    public static void SetCharacterID(int id)
    {
        PlayerPrefs.SetInt("characterID", id);
    }
    public static int GetCharacterID()
    {
        return PlayerPrefs.GetInt("characterID");
    }
    public static void SetSkinID(int id)
    {
        PlayerPrefs.SetInt("skinID", id);
    }
    public static int GetSkinID()
    {
        return PlayerPrefs.GetInt("skinID");
    }



}
