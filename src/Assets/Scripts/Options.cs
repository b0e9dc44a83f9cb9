/*
 * Saved settings: music and sound-effect volumes plus a display flag. SaveData writes the defaults
 * 5, 5 and true.
 */
using System;

[Serializable]
public class Options
{
	public Options(int bgmVolume, int sfxVolume, bool floatImgEnable)
	{
		this.BgmVolume = bgmVolume;
		this.SfxVolume = sfxVolume;
		this.FloatImgEnable = floatImgEnable;
	}

	public int BgmVolume;

	public int SfxVolume;

	public bool FloatImgEnable;
}
