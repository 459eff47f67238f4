/*
 * Fills one row of the friends message list from a stINFO_MESSAGE and handles taps on that row.
 * UpdateInfo stores the record and splits its 16-character szDATE into a date label and a time
 * label. It puts the slang-filtered text in the message label, picks which action buttons to show
 * from nMSGTYPE, and loads either a fixed resource image or the sender's avatar. The handlers read
 * the stored INFO, so UpdateInfo must run with a non-null record before any of them. Most handlers
 * return early while GameSocket.isActive is true.
 */
using UnityEngine;

public class FriendsInfoMessageItem : MonoBehaviour
{
	// -------------------------------------------------------------------------------------------
	// Data
	public stINFO_MESSAGE INFO;

	// UI
	public UITexture utPhoto;
	public UILabel 	 ulDate;
	public UILabel 	 ulTime;
	public UILabel 	 ulMessage;
	public UILabel   ulShare;
	public UIButton  ubAddFriend;
	public UIButton  ubBlockFriend;
	public UIButton  ubShare;

	// -------------------------------------------------------------------------------------------
	void Start()
	{
		// Only labels that do not depend on the message are set here; per-message labels are
		// filled by UpdateInfo.
		SetUIText();
	}

	private void SetUIText()
	{
		ulShare.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
	}
	// -------------------------------------------------------------------------------------------
	// Date 
	private string GetDateString(string szDate)
	{
		// Keeps the first ten characters and drops everything from index 10 on; any string that is
		// not exactly 16 characters long yields the placeholder instead.
		if(szDate == null || szDate.Length != 16) {
			Debug.Log("FriendsInfoMessageItem:GetDate, #ERROR unknown szDATE");
			return "0000-00-00";
		}

		string szReturn = string.Empty;
		for(int i=0; i<10; i++) {
			szReturn += szDate[i];
		}

		return szReturn; 
	}

	private string GetTimeString(string szDate)
	{
		if(szDate == null || szDate.Length != 16) {
			Debug.Log("FriendsInfoMessageItem:GetDate, #ERROR unknown szDATE");
			return "0000-00-00";
		}

		string szReturn = string.Empty;
		// Takes characters 11 through 15, skipping index 10, which is the one character that
		// neither this method nor GetDateString keeps.
		for(int i=11; i<16; i++) {
			szReturn += szDate[i];
		}

		return szReturn; 
	}
	// -------------------------------------------------------------------------------------------
	public void UpdateInfo(stINFO_MESSAGE info)
	{
		// A null argument re-applies the record already stored, so the row can be refreshed
		// without passing its data again; the method only bails out when nothing has ever been
		// stored.
		if(info != null)
			INFO = info;
		if(INFO == null) {
			Debug.Log("FriendsInfoMessageItem:UpdateInfo, #ERROR INFO == null");
			return;
		}

		// Date
		ulDate.text = GetDateString(INFO.szDATE);

		// Time
		ulTime.text = GetTimeString(INFO.szDATE);

		// Message
		ulMessage.text = CSlangFilter.Instance.filterSlang(INFO.szMSG);

		// Button
		ubAddFriend.gameObject.SetActive(false);
		ubBlockFriend.gameObject.SetActive(false);
		ubShare.gameObject.SetActive(false);

		// All three buttons start hidden and only the matching type turns some back on, so a row
		// reused for another message type loses its old buttons. Type 6 shows share on mobile, or
		// on the web when bIsFacebookWebClient is set; type 1 shows add and block; other types
		// show none.
		if(INFO.nMSGTYPE == 6)
		{
			if(gPTBuffer.isPlatformMobile())
			{
				ubShare.gameObject.SetActive(true);
			} 
			else if(gPTBuffer.isPlatformWeb() && gPTBuffer.bIsFacebookWebClient)
			{
				ubShare.gameObject.SetActive(true);
			}
		}
		else if(INFO.nMSGTYPE == 1)
		{
			ubAddFriend.gameObject.SetActive(true);
			ubBlockFriend.gameObject.SetActive(true);
		}

		// Photo
		if(INFO.nMSGTYPE == 6)
		{
			// Type 6 rows show a fixed resource image at 74 by 74 with the full texture rect, in
			// place of the sender's avatar.
			utPhoto.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			utPhoto.mainTexture = (Texture) Resources.Load("K_FACEBOOK_MSG");
			utPhoto.enabled = true; 
			utPhoto.uvRect = new Rect(0f, 0f, 1f, 1f);
			utPhoto.width  = 74;
			utPhoto.height = 74;
		}
		else
		{
			// Other types request the sender's avatar into utPhoto at 74 by 74; the second flag is
			// true only when szPHOTO is non-empty, and nSEX is passed along as well.
			AvtDownloader.Instance.reqAvatar(
				false
				, INFO.stFROMPROFILE.szPHOTO.Length > 0 ? true : false
				, false
				, INFO.stFROMPROFILE.szPHOTO
				, null
				, utPhoto
				, 74f
				, 74f
				, false 
				, false
				, INFO.stFROMPROFILE.nSEX
				, false
			);
		}
	}

	private void OnMessagePhoto()
	{
		if(GameSocket.isActive)
			return;

		// Type 6 rows, which show the fixed image rather than an avatar, do not request user info.
		if(INFO.nMSGTYPE == 6)
			return;

		FriendsSocketProcess.Instance.PP_UserInfoReq(INFO.stFROMPROFILE.szID);
	}

	private void OnMessageBody()
	{
		// Only types 0 and 5 open the message view; the view is enabled first, then SetEnviroment
		// receives the record and whether the sender is currently in the friends catalog.
		if(INFO.nMSGTYPE == 0 || INFO.nMSGTYPE == 5)
		{
			bool bEnable = FriendsCatalogOfFriends.Instance.isFriend(INFO.stFROMPROFILE.szID);
			PANEL_MessageView.Instance.EnableWindow(true);

			PANEL_MessageView.Instance.SetEnviroment(INFO, bEnable);
		}
	}

	// -------------------------------------------------------------------------------------------
	private void OnMessageDelete()
	{
		if(GameSocket.isActive)
			return;

		// Sends code 4 with the sender and the message's high and low index pair; OnAddFriend
		// makes the same call with code 2.
		FriendsSocketProcess.Instance.PP_SendMessage(
			INFO.stFROMPROFILE.szID
			, INFO.stFROMPROFILE.szNICK
			, 4
			, string.Empty
			, INFO.nHMSGIDX
			, INFO.nLMSGIDX
		);
	}

	private void OnAddFriend()
	{
		if(GameSocket.isActive)
			return;

		FriendsSocketProcess.Instance.PP_SendMessage(
			INFO.stFROMPROFILE.szID
			, INFO.stFROMPROFILE.szNICK
			, 2
			, string.Empty
			, INFO.nHMSGIDX
			, INFO.nLMSGIDX
		);
	}

	private void OnBlockFriend()
	{
		if(GameSocket.isActive)
			return;

		FriendsCatalogOfMessage.Instance.OnAddBlockProcess(INFO);
	}

	private void OnShare()
	{
		if(FBShareManager.Instance != null)
		{
			// gPTBuffer.__INT64 joins the high and low message indices into one value for the
			// share request; nothing happens when no FBShareManager instance exists.
			FBShareManager.Instance.Set_FBCaseShareForMessageItem(gPTBuffer.__INT64(INFO.nHMSGIDX, INFO.nLMSGIDX));
		}
	}
}
