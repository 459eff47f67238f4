/// <summary>
/// In-game texts by GTEXTIDX, from the TextAsset "GTEXT_&lt;LANGUAGE&gt;" (see LTEXTUI.Load). Nothing
/// resets it, so it reloads itself when the Config language differs from the one it holds.
/// </summary>
public static class GTEXT
{
	private static string[] aText;
	private static int nLanguage;

	public static string get(GTEXTIDX i)
	{
		int nCur = Config.getInt(CONFIGIDX.LANGUAGE);
		if (aText == null || nLanguage != nCur)
		{
			aText = LTEXTUI.Load("GTEXT", (int)GTEXTIDX.T_MAX);
			nLanguage = nCur;
		}
		return aText[(int)i];
	}
}
