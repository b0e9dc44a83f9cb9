/*
 * Wrapper that lets JsonUtility save and load the per-stage explore array as the JSON root.
 */
using System;

[Serializable]
public class StageExplores
{
	public StageExplore[] stageExplores;
}
