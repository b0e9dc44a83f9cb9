/*
 * Writes the save files as JSON under persistentDataPath/SaveData. The SaveNew methods write
 * defaults, and ReadAllText calls them when a file is missing. The other public methods read the
 * whole file through ReadAllText, change one entry and write the whole file back. Every write goes
 * through PlayerDataCreateText.
 */
using UnityEngine;

public static class SaveData
{
	private static void SaveOptions(int bgmVolume, int sfxVolume, bool floatImgEnable)
	{
		SaveData.PlayerDataCreateText(new Options(bgmVolume, sfxVolume, floatImgEnable), "/SaveData/Options.json");
	}

	public static void SaveNewOptions()
	{
		SaveData.SaveOptions(5, 5, true);
	}

	public static void SaveCurrentOptions(int bgmVolume, int sfxVolume, bool floatImgEnable)
	{
		SaveData.SaveOptions(bgmVolume, sfxVolume, floatImgEnable);
	}

	private static void SaveStageExplores(StageExplore[] ses)
	{
		SaveData.PlayerDataCreateText(new StageExplores
		{
			stageExplores = ses
		}, "/SaveData/StageExplores.json");
	}

	public static void SaveNewStageExplores()
	{
		// Sixteen stages, each with fifty zero entries. SaveCurrentStageExplore indexes this
		// array, so for files made here stageID runs from 0 to 15.
		StageExplore[] ses = new StageExplore[16];
		for (int i = 0; i < 16; i++)
		{
			ses[i] = new StageExplore(new int[50]);
		}
		SaveData.SaveStageExplores(ses);
	}

	public static void SaveCurrentStageExplore(StageExplore se, int stageID)
	{
		StageExplore[] stageExplores = ReadAllText.StageExplores().stageExplores;
		// Replaces the stage's whole record rather than merging entries.
		stageExplores[stageID] = se;
		SaveData.SaveStageExplores(stageExplores);
	}

	private static void SaveStageResults(StageResult[] sr)
	{
		SaveData.PlayerDataCreateText(new StageResults
		{
			stageResults = sr
		}, "/SaveData/StageResults.json");
	}

	public static void SaveNewStageResults()
	{
		StageResult[] sr = new StageResult[16];
		for (int i = 0; i < 16; i++)
		{
			// Each stage starts with clear time 3600 and both flags false.
			sr[i] = new StageResult(3600f, false, false);
		}
		SaveData.SaveStageResults(sr);
	}

	public static void StageCleared(int stageId, StageResult stageResult)
	{
		StageResults sr = ReadAllText.StageResults();
		sr.stageResults[stageId] = stageResult;
		SaveData.SaveStageResults(sr.stageResults);
	}

	private static void SavePlayerData(int maxHpUp, int maxMpUp, int iggyItems)
	{
		SaveData.PlayerDataCreateText(new PlayerData(maxHpUp, maxMpUp, iggyItems), "/SaveData/PlayerData.json");
	}

	public static void SaveNewPlayerData()
	{
		SaveData.SavePlayerData(0, 0, 0);
	}

	public static void PowerUp(int type)
	{
		PlayerData pd = ReadAllText.PlayerData();
		// Types 0, 1 and 2 each raise one counter; any other type rewrites the file unchanged.
		if (type == 0)
		{
			pd.MaxHpUp++;
		}
		else if (type == 1)
		{
			pd.MaxMpUp++;
		}
		else if (type == 2)
		{
			pd.IggyItems++;
		}
		SaveData.SavePlayerData(pd.MaxHpUp, pd.MaxMpUp, pd.IggyItems);
	}

	private static void SaveCollectItems(bool[] ci)
	{
		SaveData.PlayerDataCreateText(new CollectItems(ci), "/SaveData/CollectItems.json");
	}

	public static void SaveNewCollectItems()
	{
		bool[] collected = new bool[16];
		for (int i = 0; i < 16; i++)
		{
			collected[i] = false;
		}
		SaveData.SaveCollectItems(collected);
	}

	public static void GetItem(int id)
	{
		CollectItems ci = ReadAllText.CollectItems();
		// Marking an item that is already collected just rewrites the same flags.
		ci.Collected[id] = true;
		SaveData.SaveCollectItems(ci.Collected);
	}

	private static void PlayerDataCreateText(object data, string path)
	{
		// Creates the folder first so the first write works on a fresh install; File.CreateText
		// then replaces any existing file.
		CreateText.CreateDirectory(Application.persistentDataPath + "/SaveData");
		string fileName = Application.persistentDataPath + path;
		// JsonUtility serializes the public fields of the object passed in.
		string serializedString = JsonUtility.ToJson(data);
		CreateText.WriteText(fileName, serializedString);
	}
}
