/*
 * One row in a blocked-users list. It holds a block record and shows the nickname and avatar.
 * OnPhoto requests the user's profile and OnUnblock sends the unblock through
 * FriendsSocketProcess; both do nothing while GameSocket is active.
 */
using UnityEngine;

public class FriendsInfoBlockItem : MonoBehaviour
{
	public stINFO_BLOCKFRIEND	INFO;
	
	public UITexture utPhoto;
	
	public UILabel ulID;
	public UILabel ulBtnUnblock;
	
	void Start()
	{
		SetUIText();
	}
	
	private void SetUIText()
	{
		this.ulBtnUnblock.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_B_UNBLOCK);
	}

	
	/// <summary>
	/// A null argument keeps the stored record and just redraws it. If no record was ever stored,
	/// it logs and stops.
	/// </summary>
	public void UpdateInfo(stINFO_BLOCKFRIEND info)
	{
		if (null != info)
		{
			INFO = info;
		}
		
		if (null == INFO)
		{
			Debug.Log("FriendsInfoBlockItem:UpdateInfo, #ERROR INFO == null");
			return;
		}
		
		this.ulID.text = INFO.stPROFILE.szNICK;
		// When nAUTHPHONE is 1 the nickname is tinted (0, 0.78, 1); otherwise it is white.
		if (INFO.stPROFILE.nAUTHPHONE == 1)
		{
			this.ulID.color = new Color(0, 200.0f/255.0f, 1);
		}
		else
		{
			this.ulID.color = new Color(1, 1, 1);
		}
		
		AvtDownloader.Instance.reqAvatar(
			false,
			INFO.stPROFILE.szPHOTO.Length > 0 ? true : false,
			false,
			INFO.stPROFILE.szPHOTO,
			null,
			utPhoto,
			74, 74,
			false, false,
			INFO.stPROFILE.nSEX, false);
	}
	
	/// <summary>
	/// True when any of the three friend-type flags is non-zero. False when there is no record.
	/// </summary>
	public bool isFriend()
	{
		if (null == this.INFO)
			return false;
		
		bool bFlag = false;
		if(INFO.stFRIENDTYPE.nISFACEBOOK != 0)
		{
			bFlag = true;
		}
		if(INFO.stFRIENDTYPE.nISONGAME != 0)
		{
			bFlag = true;
		}
		if(INFO.stFRIENDTYPE.nISPHONE != 0)
		{
			bFlag = true;
		}
		
		return bFlag;
	}

	//
	// AVATAR
	//
	private void OnPhoto()
	{
		if (GameSocket.isActive == true)
			return;
		
		FriendsSocketProcess.Instance.PP_UserInfoReq(INFO.stPROFILE.szID);
	}
	
	private void OnUnblock()
	{
		if (GameSocket.isActive == true)
			return;
		
		// The first argument is 1 when isFriend() holds and 0 otherwise, and the last argument 1
		// marks the request as an unblock.
		FriendsSocketProcess.Instance.PP_BlockFriend(
			this.isFriend() ? 1 : 0,
			INFO.stPROFILE,
			INFO.stFRIENDTYPE,
			INFO.nHIDX, INFO.nLIDX,
			1);		//	#UNBLOCK
	}

}
