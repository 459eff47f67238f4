/*
 * One row in the friends list. It shows a friend's nickname, connection text and the icon of the
 * app the friend is in or was last in, and reacts to taps. UpdateInfo redraws from the record and
 * clears bAttachAppIcon so that AttachAppIcon looks the icon up again in webAppInfos. If the
 * texture is not there yet, the catalog's download callback calls AttachAppIcon again later.
 * CydaZo joins the friend's channel for the same game or opens the other app.
 */
using UnityEngine;

public class FriendsInfoFriendItem : MonoBehaviour
{
	public stINFO_FRIENDINFO	INFO;
	
	public UITexture utPhoto;
	
	public UILabel ulID;
	public UILabel ulChannelInfo;
	public UITexture utAppIcon;
	public UILabel ulAppTitle;

	public BoxCollider bcPhoto;
	public BoxCollider bcAppIcon;
	public BoxCollider bcBlock;
	
	/// <summary>
	/// Set by AttachAppIcon. CydaZo does nothing while it is null.
	/// </summary>
	private APP_STATE appInfo;
    /// <summary>
    /// True once an icon texture is assigned. Later AttachAppIcon calls return early until
    /// UpdateInfo clears it.
    /// </summary>
    private bool bAttachAppIcon = false;


	public void UpdateInfo(stINFO_FRIENDINFO info)
	{
		if (null != info)
		{
			INFO = info;
		}
		
		if (null == INFO)
		{
			Debug.Log("FriendsInfoFriendItem:UpdateInfo, #ERROR INFO == null");
			return;
		}
		
		this.ulID.text = INFO.stFRIENDPROFILE.szNICK;
		// When nAUTHPHONE is 1 the nickname is drawn cyan (0, 1, 1); otherwise it is white.
		if (INFO.stFRIENDPROFILE.nAUTHPHONE == 1)
		{
			this.ulID.color = new Color(0, 1, 1);
		}
		else
		{
			this.ulID.color = new Color(1, 1, 1);
		}

		// Offline friends show their last-connect text. Online friends show the channel, " / ",
		// then the lobby text or the room text and number: channel "A" in room 12 gives "A / " +
		// room text + " 12". A room number of 0 or below counts as the lobby.
		if (INFO.stCONNECTINFO.nISCONNECTED == 0)
		{
			this.ulAppTitle.enabled = false;
			this.ulChannelInfo.text = INFO.stCONNECTINFO.szLASTCONNECT;
			this.utAppIcon.enabled = true;
			this.ulChannelInfo.enabled = true;
			bAttachAppIcon = false;
			AttachAppIcon();
		}
		else
		{
			this.ulChannelInfo.text = INFO.stCONNECTINFO.szCURCHANNEL + " / ";
			if (INFO.stCONNECTINFO.nCURROOMNO <= 0)
			{
				this.ulChannelInfo.text += LTEXTUI.get(LTEXTUIIDX.COMMON_T_LOBBY);
			}
			else
			{
				this.ulChannelInfo.text += LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO) + " " + INFO.stCONNECTINFO.nCURROOMNO.ToString();
			}
			
			this.ulAppTitle.enabled = false;
			this.utAppIcon.enabled = true;
			this.ulChannelInfo.enabled = true;
			bAttachAppIcon = false;
			AttachAppIcon();
		}
	}
	
	public bool isFriend()
	{
		if (null == this.INFO)
			return false;
		
		bool bFlag = false;
		if(INFO.stTYPE.nISFACEBOOK != 0)
		{
			bFlag = true;
		}
		if(INFO.stTYPE.nISONGAME != 0)
		{
			bFlag = true;
		}
		if(INFO.stTYPE.nISPHONE != 0)
		{
			bFlag = true;
		}
		
		return bFlag;
	}
	
	/// <summary>
	/// The photo, app icon and block colliders are switched off while the row's renderer is off
	/// screen, and back on when it becomes visible.
	/// </summary>
	void OnBecameInvisible()
	{
		Debug.Log("OnBecameInvisible");
		this.bcAppIcon.enabled = false;
		this.bcBlock.enabled = false;
		this.bcPhoto.enabled = false;
	}

    void OnBecameVisible()
	{
	    Debug.Log("OnBecamevisible");
		this.bcAppIcon.enabled = true;
		this.bcBlock.enabled = true;
		this.bcPhoto.enabled = true;
	}


	private void OnPhoto()
	{
		if (GameSocket.isActive == true)
			return;
		
		FriendsSocketProcess.Instance.PP_UserInfoReq(INFO.stFRIENDPROFILE.szID);
	}

	private void OnAddBlock()
	{
		if (GameSocket.isActive == true)
			return;
		
		FriendsCatalogOfFriends.Instance.OnAddBlockProcess(INFO);
	}
	
	/// <summary>
	/// Does nothing while a game socket is active, without app info, or when the friend is offline.
	/// For the running game code, it finds the friend's channel in the connect info, stores the
	/// room for quick join and checks in; an unlisted channel sends nothing. Otherwise it fills an
	/// APPInfoIcon and calls OpenOtherApp.
	/// </summary>
	void CydaZo()
	{
		if (GameSocket.isActive == true)
			return;
		
	    if (appInfo == null)
	        return;
		
		//OFFLINE
		if (INFO.stCONNECTINFO.nISCONNECTED == 0)
		{	//Do nothing
			return;
		}
		
		//Same Game
		if (gPTBuffer.GAMECODE == appInfo.nGameCode)
		{
            if (gPTBuffer.INFO_CONNECT != null)
            {
                for (int i = 0; i < gPTBuffer.INFO_CONNECT.lCHANNELLIST.Count; i++)
                {
                    if (gPTBuffer.INFO_CONNECT.lCHANNELLIST[i].nCHNO == INFO.stCONNECTINFO.nCURCHNO)
                    {
                        GameLobbySocketProcess.nQuickJoinRoomNo = INFO.stCONNECTINFO.nCURROOMNO;
                        FriendsSocketProcess.Instance.PP_ChannelCheckIn(INFO.stCONNECTINFO.nCURCHNO);
                        break;
                    }
                }
            }
		}
		else
		{
			//Different Game
			APPInfoIcon	icon = new APPInfoIcon();
			icon.gameCode = appInfo.szGameCode;
			icon.iconURL = appInfo.iconURL;
			icon.identifier = appInfo.execAndroid;
			icon.marketURL = appInfo.szAndroidUrl;
			icon.linkShareApp = appInfo.execIOS;
			icon.iTuneURL = appInfo.szIOSUrl;
			JavaCallTest.Instance.OpenOtherApp(icon);
		}
	}
	
	#region Method Attach App Icon
	/// <summary>
	/// Attachs the app icon.
	/// </summary>
	public void AttachAppIcon()
    {
        if( bAttachAppIcon )
            return ;

        // Offline friends use the last game code and online friends use the current one.
        if( INFO.stCONNECTINFO.nISCONNECTED == 0 )
        {
            appInfo = webAppInfos.Instance.GetAppGameInfo(INFO.stCONNECTINFO.szLASTGAMECODE);
        }
        else
        {
            appInfo = webAppInfos.Instance.GetAppGameInfo(INFO.stCONNECTINFO.szCURGAMECODE);
        }

        // The flag is set only when a texture exists, so a missing icon is looked up again on the
        // next call. Each successful attach creates a new material.
        if(appInfo != null
		   && appInfo.iconTexture != null)
        {
            utAppIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			utAppIcon.material.mainTexture = appInfo.iconTexture;
            bAttachAppIcon = true;
        }
    }
	#endregion
}
