/*
 * Wraps the per-stage result array so that it can be the JSON root.
 */
using System;

[Serializable]
public class StageResults
{
	public StageResult[] stageResults;
}
