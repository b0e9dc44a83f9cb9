using UnityEngine;

/// <summary>
/// Builds the stage table and writes it as JSON under Application.dataPath/Resources/Data each time
/// Start runs.
/// </summary>
public class GameDataInit : MonoBehaviour
{
	private void Start()
	{
		this.RefreshAllStageInfo();
	}

	private void RefreshAllStageInfo()
	{
		// Sixteen stages, the same count SaveData uses for its per-stage arrays.
		int stageCount = 16;
		AllStageInfo allStageInfo = new AllStageInfo();
		allStageInfo.stageInfos = new StageInfo[stageCount];
		for (int i = 0; i < stageCount; i++)
		{
			// Defaults for any stage the switch leaves out: no minimap, empty music name, three
			// item slots of -1.
			int tilemapID = 0;
			float initPointX = 0f;
			float initPointY = 0f;
			string stageBgm = "";
			bool displayMiniMap = false;
			int[] itemsID = new int[]
			{
				-1,
				-1,
				-1
			};
			switch (i)
			{
			// Case numbers are stage ids and index stageInfos; initPointX is 2.5 or 12.5,
			// initPointY always 7.
			case 0:
				tilemapID = 20;
				stageBgm = "Jail0";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 1:
				tilemapID = 23;
				stageBgm = "Clinic0";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 2:
				tilemapID = 26;
				stageBgm = "Polnareff";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 3:
				tilemapID = 24;
				stageBgm = "Mariah0";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 4:
				tilemapID = 10;
				stageBgm = "MM6knightman";
				initPointX = 12.5f;
				initPointY = 7f;
				displayMiniMap = true;
				itemsID = new int[]
				{
					5,
					8,
					0
				};
				break;
			case 5:
				tilemapID = 25;
				stageBgm = "sewers";
				initPointX = 12.5f;
				initPointY = 7f;
				break;
			case 6:
				tilemapID = 16;
				stageBgm = "MM3shadowmanLoop";
				initPointX = 12.5f;
				initPointY = 7f;
				itemsID = new int[]
				{
					6,
					-1,
					-1
				};
				break;
			case 7:
				tilemapID = 28;
				stageBgm = "Boss";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 8:
				tilemapID = 30;
				stageBgm = "MM4pharaohman";
				initPointX = 12.5f;
				initPointY = 7f;
				itemsID = new int[]
				{
					9,
					-1,
					-1
				};
				break;
			case 9:
				tilemapID = 29;
				stageBgm = "Boss1";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 10:
				tilemapID = 5;
				stageBgm = "stage4";
				initPointX = 12.5f;
				initPointY = 7f;
				displayMiniMap = true;
				itemsID = new int[]
				{
					1,
					4,
					-1
				};
				break;
			case 11:
				tilemapID = 21;
				stageBgm = "Emperor&HangedMan0";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 12:
				tilemapID = 22;
				stageBgm = "Dio";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 13:
				tilemapID = 0;
				stageBgm = "stage2loop";
				initPointX = 12.5f;
				initPointY = 7f;
				displayMiniMap = true;
				itemsID = new int[]
				{
					2,
					3,
					-1
				};
				break;
			case 14:
				tilemapID = 35;
				stageBgm = "Boss1";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			case 15:
				tilemapID = 36;
				stageBgm = "highDio";
				initPointX = 2.5f;
				initPointY = 7f;
				break;
			}
			allStageInfo.stageInfos[i] = new StageInfo(tilemapID, initPointX, initPointY, stageBgm, displayMiniMap, itemsID);
		}
		// The folder is created first so WriteText has somewhere to write.
		CreateText.CreateDirectory(Application.dataPath + "/Resources/Data");
		string fileName = Application.dataPath + "/Resources/Data/AllStageInfo.json";
		string serializedString = JsonUtility.ToJson(allStageInfo);
		CreateText.WriteText(fileName, serializedString);
	}
}
