using UnityEngine;

/// <summary>
/// Variant B of the user-profile popup, shown instead of PANEL_UserProfile for game code 34, hold'em poker
/// (its own layout in the scene); labels, buttons and handlers are those of PANEL_UserProfile.
/// </summary>
public class PANEL_UserProfileB : PANEL_UserProfile
{
	public static new PANEL_UserProfileB Instance;

	// hides the base Awake so PANEL_UserProfile.Instance stays the base panel
	void Awake()
	{
		Instance = this;
	}

	// the extended record (game values) has no field on this popup; the profile is shown as in the base panel
	public void UpdateUserInfo(stINFO_USERINFO info, stINFO_USERINFOEXT infoExt)
	{
		UpdateUserInfo(info);
	}
}
