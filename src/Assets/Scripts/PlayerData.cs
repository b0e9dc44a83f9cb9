/*
 * Saved upgrade counters; each SaveData.PowerUp call raises one of them by one.
 */
using System;

[Serializable]
public class PlayerData
{
	public PlayerData(int maxHpUp, int maxMpUp, int iggyItems)
	{
		this.MaxHpUp = maxHpUp;
		this.MaxMpUp = maxMpUp;
		this.IggyItems = iggyItems;
	}

	public int MaxHpUp;

	public int MaxMpUp;

	public int IggyItems;
}
