/// <summary>
/// Message texts by LTEXTMSGIDX, from the TextAsset "LTEXTMSG_&lt;LANGUAGE&gt;" (see LTEXTUI.Load).
/// Reset() drops the table after a language change.
/// </summary>
public static class LTEXTMSG
{
	private static string[] aText;

	public static string get(LTEXTMSGIDX i)
	{
		if (aText == null) aText = LTEXTUI.Load("LTEXTMSG", (int)LTEXTMSGIDX.T_MAX);
		return aText[(int)i];
	}

	public static void Reset()
	{
		aText = null;
	}
}
