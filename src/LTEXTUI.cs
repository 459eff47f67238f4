using UnityEngine;

/// <summary>
/// UI texts by LTEXTUIIDX, from the TextAsset "LTEXTUI_&lt;LANGUAGE&gt;" (one line per index, "\n" for a
/// line break), in the language kept in Config. Reset() drops the table so the next get() loads
/// the language chosen since.
/// </summary>
public static class LTEXTUI
{
	private static string[] aText;

	public static string get(LTEXTUIIDX i)
	{
		if (aText == null) aText = Load("LTEXTUI", (int)LTEXTUIIDX.T_MAX);
		return aText[(int)i];
	}

	public static void Reset()
	{
		aText = null;
	}

	/// <summary>
	/// Reads table szTable in the Config language, or in English when that language has none.
	/// Missing lines read as empty.
	/// </summary>
	public static string[] Load(string szTable, int nCount)
	{
		LANGUAGE eLang = (LANGUAGE)Config.getInt(CONFIGIDX.LANGUAGE);
		TextAsset pText = Resources.Load(szTable + "_" + eLang) as TextAsset;
		if (pText == null || string.IsNullOrEmpty(pText.text))
			pText = Resources.Load(szTable + "_" + LANGUAGE.ENGLISH) as TextAsset;

		string[] aLine = pText.text.Replace("\r", string.Empty).Split('\n');
		string[] aResult = new string[nCount];
		for (int n = 0; n < nCount; n++)
			aResult[n] = n < aLine.Length ? aLine[n].Replace("\\n", "\n") : string.Empty;
		return aResult;
	}
}
