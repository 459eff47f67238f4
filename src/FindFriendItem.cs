using UnityEngine;

/// <summary>
/// One search result row of PANEL_FindFriend: nickname and photo; tapping the photo asks for the user's profile.
/// </summary>
public class FindFriendItem : MonoBehaviour
{
	public stINFO_LISTPROFILE	INFO;
	public stINFO_FRIENDTYPE	FRIENDTYPE;

	public UITexture utPhoto;
	public UILabel ulID;

	public void UpdateInfo(stINFO_LISTPROFILE info, stINFO_FRIENDTYPE friendType)
	{
		if (null == info)
		{
			Debug.Log("FindFriendItem:UpdateInfo, #ERROR INFO == null");
			return;
		}
		INFO = info;
		FRIENDTYPE = friendType;

		this.ulID.text = INFO.szNICK;
		// 폰 인증 유저는 색을 바꾼다.
		this.ulID.color = (INFO.nAUTHPHONE == 1) ? new Color(0, 200.0f/255.0f, 1) : new Color(1, 1, 1);

		AvtDownloader.Instance.reqAvatar(
			false,
			INFO.szPHOTO.Length > 0 ? true : false,
			false,
			INFO.szPHOTO,
			null,
			utPhoto,
			74, 74,
			false, false,
			INFO.nSEX, false);
	}

	private void OnPhoto()
	{
		if (GameSocket.isActive == true || INFO == null)
			return;

		FriendsSocketProcess.Instance.PP_UserInfoReq(INFO.szID);
	}
}
