using UnityEngine;

/// <summary>
/// Soft-keyboard support of the Android build; installed once by JavaCallTest. There is no
/// on-screen keyboard here, so it only records that it was installed.
/// </summary>
public static class AndroidKeyboardManager
{
	public static bool bInstalled;

	public static void Install()
	{
		bInstalled = true;
		Debug.Log("AndroidKeyboardManager installed");
	}
}
