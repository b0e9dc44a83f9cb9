/*
 * Loads each save file from persistentDataPath/SaveData as JSON. When a file is absent it first
 * writes defaults through SaveData, so callers always get an object parsed from disk. Each call
 * returns a fresh object, and changes reach disk only through SaveData. Stage definitions come
 * instead from a read-only Resources text asset.
 */
using System.IO;
using UnityEngine;

public static class ReadAllText
{
	public static Options Options()
	{
		if (!new FileInfo(Application.persistentDataPath + "/SaveData/Options.json").Exists)
		{
			SaveData.SaveNewOptions();
		}
		return JsonUtility.FromJson<Options>(File.ReadAllText(Application.persistentDataPath + "/SaveData/Options.json"));
	}

	public static StageExplores StageExplores()
	{
		if (!new FileInfo(Application.persistentDataPath + "/SaveData/StageExplores.json").Exists)
		{
			SaveData.SaveNewStageExplores();
		}
		return JsonUtility.FromJson<StageExplores>(File.ReadAllText(Application.persistentDataPath + "/SaveData/StageExplores.json"));
	}

	public static StageResults StageResults()
	{
		if (!new FileInfo(Application.persistentDataPath + "/SaveData/StageResults.json").Exists)
		{
			SaveData.SaveNewStageResults();
		}
		return JsonUtility.FromJson<StageResults>(File.ReadAllText(Application.persistentDataPath + "/SaveData/StageResults.json"));
	}

	public static PlayerData PlayerData()
	{
		if (!new FileInfo(Application.persistentDataPath + "/SaveData/PlayerData.json").Exists)
		{
			SaveData.SaveNewPlayerData();
		}
		return JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/SaveData/PlayerData.json"));
	}

	public static CollectItems CollectItems()
	{
		if (!new FileInfo(Application.persistentDataPath + "/SaveData/CollectItems.json").Exists)
		{
			SaveData.SaveNewCollectItems();
		}
		return JsonUtility.FromJson<CollectItems>(File.ReadAllText(Application.persistentDataPath + "/SaveData/CollectItems.json"));
	}

	public static AllStageInfo AllStageInfo()
	{
		// Needs a TextAsset at Resources/Data/AllStageInfo whose JSON root is an object holding a
		// stageInfos array.
		return JsonUtility.FromJson<AllStageInfo>(Resources.Load<TextAsset>("Data/AllStageInfo").ToString());
	}
}
