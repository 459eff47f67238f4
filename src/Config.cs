using UnityEngine;

/// <summary>
/// Settings by CONFIGIDX, kept in PlayerPrefs under the member's name. A setting never written
/// reads its default: sound, voice, vibration and push on, full volume (1000), filter choices "0"
/// (all), everything else 0 or empty.
/// </summary>
public static class Config
{
	public static int getInt(CONFIGIDX i)
	{
		int nDefault = 0;
		switch (i)
		{
		case CONFIGIDX.SOUND:
		case CONFIGIDX.VOICE:
		case CONFIGIDX.OPTION_VIB:
		case CONFIGIDX.OPTION_PUSH:
			nDefault = 1;
			break;
		case CONFIGIDX.OPTION_VOLUME:
			nDefault = 1000;
			break;
		}
		return PlayerPrefs.GetInt(i.ToString(), nDefault);
	}

	public static string getString(CONFIGIDX i)
	{
		bool bFilter = i == CONFIGIDX.OPTION_RULE || i == CONFIGIDX.OPTION_ANTE || i == CONFIGIDX.OPTION_USER;
		return PlayerPrefs.GetString(i.ToString(), bFilter ? "0" : string.Empty);
	}

	public static void setInt(CONFIGIDX i, int v)
	{
		PlayerPrefs.SetInt(i.ToString(), v);
		PlayerPrefs.Save();
	}

	public static void setString(CONFIGIDX i, string v)
	{
		PlayerPrefs.SetString(i.ToString(), v);
		PlayerPrefs.Save();
	}
}
