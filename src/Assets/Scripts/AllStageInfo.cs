/*
 * Holds the stage list in a field, because JsonUtility parses only an object at the JSON root.
 */
using System;

[Serializable]
public class AllStageInfo
{
	public StageInfo[] stageInfos;
}
