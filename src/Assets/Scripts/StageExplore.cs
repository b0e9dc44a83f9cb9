/*
 * Per-stage exploration record; new saves give each stage 50 zeros.
 */
using System;

[Serializable]
public class StageExplore
{
	public StageExplore(int[] completeExploration)
	{
		this.CompleteExploration = completeExploration;
	}

	public int[] CompleteExploration;
}
