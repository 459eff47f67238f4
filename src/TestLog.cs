using UnityEngine;

/// <summary>
/// Trace lines of web checks, written to the log.
/// </summary>
public static class TestLog
{
	public static void Log(string s)
	{
		Debug.Log(s);
	}
}
