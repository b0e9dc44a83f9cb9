/*
 * One stage's definition as read from the Resources JSON: tilemap id, start point, music name,
 * minimap flag and item ids.
 */
using System;

[Serializable]
public class StageInfo
{
	public StageInfo(int tilemapID, float initPointX, float initPointY, string stageBgm, bool displayMiniMap, int[] itemsID)
	{
		this.TilemapID = tilemapID;
		this.InitPointX = initPointX;
		this.InitPointY = initPointY;
		this.StageBGM = stageBgm;
		this.DisplayMiniMap = displayMiniMap;
		this.ItemsID = itemsID;
	}

	public int TilemapID;

	public float InitPointX;

	public float InitPointY;

	public string StageBGM;

	public bool DisplayMiniMap;

	public int[] ItemsID;
}
