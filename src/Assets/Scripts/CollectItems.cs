/*
 * One collected flag per item, saved and loaded as JSON by SaveData and ReadAllText.
 */
using System;

[Serializable]
public class CollectItems
{
	public CollectItems(bool[] collected)
	{
		this.Collected = collected;
	}

	public bool[] Collected;
}
