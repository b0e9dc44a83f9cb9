/*
 * A stage's saved result; SaveData starts each stage at clear time 3600 with both flags false.
 */
using System;

[Serializable]
public class StageResult
{
	public StageResult(float clearTime, bool noDamage, bool noItem)
	{
		this.ClearTime = clearTime;
		this.NoDamage = noDamage;
		this.NoItem = noItem;
	}

	public float ClearTime;

	public bool NoDamage;

	public bool NoItem;
}
