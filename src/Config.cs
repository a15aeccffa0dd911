using UnityEngine;

/// <summary>
/// The saved settings, kept in PlayerPrefs under the name of their CONFIGIDX. Sound and vibration
/// start on and the volume starts full (1000 of 1000) until a value is saved.
/// </summary>
public static class Config
{
	public static int getInt(CONFIGIDX idx)
	{
		int def = 0;
		if (idx == CONFIGIDX.SOUND || idx == CONFIGIDX.OPTION_VIB)
			def = 1;
		else if (idx == CONFIGIDX.OPTION_VOLUME)
			def = 1000;
		return PlayerPrefs.GetInt(idx.ToString(), def);
	}

	public static void setInt(CONFIGIDX idx, int value)
	{
		PlayerPrefs.SetInt(idx.ToString(), value);
	}
}
