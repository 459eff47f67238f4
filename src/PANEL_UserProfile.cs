/*
 * Drives a user-profile popup that shows either a lobby profile (stINFO_USERINFO) or an in-game
 * player record (R_LOBBYUSERINFOREQUEST) and sends friend, like, message and gift actions for the
 * shown user. Callers reach it through the static Instance, show it with EnableWindow(true) and
 * fill it with UpdateUserInfo or UpdateUserInfoInGame. Those methods store the record the button
 * handlers later read. Each handler picks its network or panel call from the loaded scene name, so
 * the record matching the current scene must already be set. LikeCountInc and LikeCountIncInGame
 * bump the stored like count only while the panel is visible.
 */
using UnityEngine;

public class PANEL_UserProfile : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the most recently awakened panel wins; other classes reach the popup only
	/// through this reference.
	/// </summary>
	public static PANEL_UserProfile Instance;
	
	public UILabel		ulTitle;
	public UILabel		ulID;
	public UILabel		ulLevel;
	public UISprite		usLevel;
	public UILabel		ulWin;
	public UILabel		ulLose;
	public UILabel		ulGold;
	public UILabel		ulSilver;
	public UILabel		ulLikeCount;
	public UILabel		ulOnline;
	public UILabel		ulClose;
	
	public UISprite		usGoldMark;
	public UISprite		usSilverMark;
	public UISprite		usPlatformIcon;
	
	public UIButton		ubLike;
	public UIButton		ubAddFriend;
	public UIButton		ubMessage;
	public UIButton		ubGift;
	public UIButton		ubReqGift;

	public UITexture	utPhoto;
	
	public UISprite sprWScreen;
		
	/// <summary>
	/// Lobby-side record used by OnAddFriend, OnLike, OnMessage, OnGift and OnReqGift outside the
	/// game scene; set only by UpdateUserInfo when its argument is non-null.
	/// </summary>
	stINFO_USERINFO				stUSERINFO;
	/// <summary>
	/// In-game record used by the handlers when the loaded scene is gPTBuffer.GameSceneName; set
	/// only by UpdateUserInfoInGame.
	/// </summary>
	R_LOBBYUSERINFOREQUEST		stUSERINFOinGAME;
	
	float[] orgPos;
	float[] orgMessagePos;
	/// <summary>
	/// Tracks the last EnableWindow state; the like-count increment methods check it so a hidden
	/// panel's count is left alone.
	/// </summary>
	bool bVisiable = false;

	/// <summary>
	/// Rebuilt on every OnMessage or OnReqGift call and handed to PANEL_MessageReply.
	/// </summary>
	stINFO_MESSAGE forSendMessageInfo;
	
	void Awake() { 
		Instance = this;
	}
				
	/// <summary>
	/// Captures the starting positions, then disables the four social buttons and hides the panel,
	/// so they stay disabled until an update method runs with data.
	/// </summary>
	void Start () {
		orgPos = LogicHelper.ConvertToFloatArray(transform.localPosition);
		orgMessagePos = LogicHelper.ConvertToFloatArray(ubMessage.transform.localPosition);
		
		SetUIText();

		ubGift.isEnabled = false;
		ubAddFriend.isEnabled = false;
		ubReqGift.isEnabled = false;
		ubMessage.isEnabled = false;
		
		EnableWindow(false);
	}
	
	void SetUIText()
	{
		// In the isGameCovua mode the level is shown as a sprite next to the "Lv." label;
		// otherwise only the label is used, and the update methods append the number to it.
		if(gPTBuffer.isGameCovua()){
			usLevel.enabled = true;
			ulLevel.enabled = true;
			ulLevel.text = "Lv.";
		}else{
			usLevel.enabled = false;
			ulLevel.enabled = true;
		}
		ulClose.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
	}
	
	/// <summary>
	/// Only the alpha changes; RGB stays white, so blend runs from 0 (transparent) to 1 (opaque).
	/// </summary>
	void SetBlendWallScreen(float blend){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	      
	/// <summary>
	/// Showing sets the UIPanel depth by context: 320 outside the game scene, and inside it 70 for
	/// game code 6 and 100 for all others, with code 2 also moving the panel to (480, -320). Hiding
	/// drops the depth to -100 before deactivating.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		if(onOff){
			if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
				switch(gPTBuffer.GAMECODE){
				case 13:
						gameObject.GetComponent<UIPanel>().depth = 100;
						break;
				case 2:
						gameObject.GetComponent<UIPanel>().depth = 100;
						gameObject.transform.localPosition = new Vector3(480f, -320f, 0f);
						break;
				case 6:
						gameObject.GetComponent<UIPanel>().depth = 70;
						break;
				default:	
						gameObject.GetComponent<UIPanel>().depth = 100;
						break;
				}
			}else
				gameObject.GetComponent<UIPanel>().depth = 320;
			
			// The backdrop restarts at alpha 0 and is handed to AniTickMgrMain to blend from 0 up
			// to 0.7, with 30 passed as the first numeric argument.
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0f, 0.7f);	
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			// Like is turned back on each time the panel is shown, so if EnableWindow(true) runs
			// after an update, the update's self and already-liked checks on this button are
			// undone.
			ubLike.isEnabled = true;
		}else{
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
			
		gameObject.SetActive(onOff);
		bVisiable = onOff;			
	}				
	
	public stINFO_USERINFO GetUserInfo(){
		return stUSERINFO;
	}
	
	public R_LOBBYUSERINFOREQUEST GetUserInfoInGame(){
		return stUSERINFOinGAME;
	}
	
	/// <summary>
	/// Fills every widget from a lobby profile and centers each text group around x = 93. The
	/// buttons are enabled and laid out before the null check, so a null info still changes button
	/// state and then returns with the previous labels intact.
	/// </summary>
	public void UpdateUserInfo(stINFO_USERINFO info)
	{
		float startPos = 93;
		
		ubAddFriend.isEnabled = true;
		ubMessage.isEnabled = true;
		ubGift.isEnabled = true;
		ubReqGift.isEnabled = true;
		
		// The platform icon is only used by the in-game view, so the lobby view always hides it.
		usPlatformIcon.enabled = false;
		
		// Without the gift-gold feature the two gift buttons are deactivated and Add Friend and
		// Message move right to fill the gap; with it they sit further left to make room.
		if(!gPTBuffer.bUserGiftGoldUsing){
			ubGift.gameObject.SetActive(false);
			ubReqGift.gameObject.SetActive(false);
			
			ubAddFriend.gameObject.transform.localPosition	= new Vector3(-47f, -172f, 0f);
			ubMessage.gameObject.transform.localPosition	= new Vector3(39, -171, 0);
		}else{
			ubAddFriend.gameObject.transform.localPosition	= new Vector3(-128f, -172f, 0f);
			ubMessage.gameObject.transform.localPosition	= new Vector3(-47, -171, 0);
		}
		
		if( info == null )
		{
			Debug.Log("PANEL_UserProfile:UpdateUserInfo, #ERROR stUSERINFO == null");
			return;
		}
		
		stUSERINFO = info;
				
		ulTitle.text 	= CSlangFilter.Instance.filterSlang(stUSERINFO.stPROFILE.szSTATUSMSG);
		
		// Checked after slang filtering, so a status that filters down to an empty string also
		// gets the placeholder text.
		if(ulTitle.text.Length == 0)
			ulTitle.text 	= LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG);
		
		ulID.text 		= stUSERINFO.stPROFILE.szNICK;
		
		if(gPTBuffer.isGameCovua()){
			float tmpWidth = 0f;
			float tmpPosX =0f;
			
			ulLevel.text = "Lv. ";
			// The sprite name is built from the grade, so a grade of 7 selects the sprite "LV7",
			// which must exist in the atlas.
			usLevel.spriteName = "LV" + stUSERINFO.stPROFILE.nGRADE.ToString();
			
			// Centers the label and sprite as one group: with a label width 40 at scale 1 and a
			// sprite width 30, the group is 70 wide, the label goes to 93 - 35 = 58 and the sprite
			// to 58 + 40 = 98.
			tmpWidth = (usLevel.width + ulLevel.width * ulLevel.transform.localScale.x);
			tmpPosX = startPos - tmpWidth/2;
			
			ulLevel.transform.localPosition = new Vector3(tmpPosX, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
			usLevel.transform.localPosition = new Vector3(tmpPosX + (ulLevel.width * ulLevel.transform.localScale.x), usLevel.transform.localPosition.y, usLevel.transform.localPosition.z);
		}else{
			ulLevel.text 	= "Lv. " + stUSERINFO.stPROFILE.nCARDLV.ToString();
			
			float tmpPosX = startPos - (ulLevel.width * ulLevel.transform.localScale.x)/2;
			ulLevel.transform.localPosition = new Vector3(tmpPosX, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
		}
		
		string tmpString;
		// NGUI color tags: the counts keep the label's own color, the W and L letters use
		// [FFD000], and [FFFFFF] resets to white before the loss count.
		tmpString = gPTBuffer.GetMoneyString(stUSERINFO.stRECORD.nWIN) + "[FFD000]W";
		tmpString += " [FFFFFF]" + gPTBuffer.GetMoneyString(stUSERINFO.stRECORD.nLOSE) + "[FFD000]L";
		ulWin.text 		= tmpString;
		
		// Only nISCONNECTED == 1 counts as online; any other value shows OFFLINE.
		if( stUSERINFO.stCONNECTINFO.nISCONNECTED == 1 )
		{
			if(stUSERINFO.stCONNECTINFO.szCURGAMECODE.Length == 0)
				ulOnline.text	= "ONLINE";
			else{
				// int.Parse throws if szCURGAMECODE is non-numeric; a valid code is turned into a
				// display name, then channel and room are appended only when present.
				ulOnline.text 	= gPTBuffer.GetUIGameName(int.Parse(stUSERINFO.stCONNECTINFO.szCURGAMECODE));
				
				if(stUSERINFO.stCONNECTINFO.szCURCHANNEL.Length > 0)
					ulOnline.text += " / " + stUSERINFO.stCONNECTINFO.szCURCHANNEL;
			
				if(stUSERINFO.stCONNECTINFO.nCURROOMNO > 0)
					ulOnline.text += " / " + stUSERINFO.stCONNECTINFO.nCURROOMNO.ToString();
			
			}
		}
		else
		{
			ulOnline.text	= "OFFLINE";
		}
			
	
	
		// Builds one 64-bit total from the two profile fields. It is then split into whole units
		// (/100) and a two-digit remainder (%100).
		long	goldResult = gPTBuffer.__INT64(stUSERINFO.stPROFILE.nHGOLD, stUSERINFO.stPROFILE.nLGOLD);
		
		// Example: 1234 gives result0 = 12 and result1 = 34, so gold 12 and silver 34 are both
		// shown; 1234567 gives 12345, which is at least 10000, so only gold is shown; 50 gives 0,
		// so only silver 50 is shown.
		long	result0 = goldResult / 100;
		long    result1 = goldResult % 100;

		if(result0 > 0)
		{
			if(result0 < 10000 )
			{
				float widthTotal = 0;
				ulGold.text 	= gPTBuffer.GetMoneyString(result0);
				ulGold.color	= new Color(1f, 0.8f, 0f, 1f);
				
				// Widths are summed across gold text, gold mark, silver text and silver mark, so
				// the whole row can be centered on startPos; each label width is scaled by its
				// localScale.x, the sprite widths are not.
				widthTotal += ulGold.width * ulGold.transform.localScale.x;
				widthTotal += usGoldMark.width;
					
				ulSilver.text	= result1.ToString();
				widthTotal += ulSilver.width * ulSilver.transform.localScale.x;
				widthTotal += usSilverMark.width;
					
				float tmpPosX = startPos - widthTotal / 2;
				
				ulGold.transform.localPosition 		 = new Vector3(tmpPosX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
				usGoldMark.transform.localPosition   = new Vector3(tmpPosX + ulGold.width  * ulGold.transform.localScale.x, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
				// Each element is placed at the previous element's x plus that element's width, so
				// the order gold, gold mark, silver, silver mark must be kept when changing any of
				// them.
				ulSilver.transform.localPosition	 = new Vector3(usGoldMark.transform.localPosition.x  + usGoldMark.width, 	 ulSilver.transform.localPosition.y, 	  ulSilver.transform.localPosition.z);
			
				ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
				usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
				
				ulGold.enabled = true;
				usGoldMark.enabled = true;
				ulSilver.enabled = true;
				usSilverMark.enabled = true;
			}else{
                float widthTotal = 0;
                ulGold.text 	= gPTBuffer.GetMoneyString(result0);
                ulGold.color	= new Color(1f, 0.8f, 0f, 1f);
				
				widthTotal += ulGold.width * ulGold.transform.localScale.x;
				widthTotal += usGoldMark.width;
					
				float tmpPosX = startPos - widthTotal / 2;
                
                ulGold.transform.localPosition = new Vector3(tmpPosX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                usGoldMark.transform.localPosition = new Vector3(tmpPosX + ulGold.width * ulGold.transform.localScale.x, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                
                ulGold.enabled = true;
                usGoldMark.enabled = true;
                // At 10000 or more whole units the remainder is dropped from view, and the silver
                // widgets are disabled, not cleared.
                ulSilver.enabled = false;
                usSilverMark.enabled = false;
            }
		}
		else
		{
			float widthTotal = 0;
			ulSilver.text	= result1.ToString();
			widthTotal += ulSilver.width * ulSilver.transform.localScale.x;
			widthTotal += usSilverMark.width;
			
			float tmpPosX = startPos - widthTotal / 2;
			
			ulSilver.transform.localPosition = new Vector3(tmpPosX, ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
			ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
			
			usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);

			ulGold.enabled = false;
			usGoldMark.enabled = false;
			ulSilver.enabled = true;
			usSilverMark.enabled = true;
		}
		
		ulLikeCount.text = stUSERINFO.stPROFILE.nLIKECNT.ToString();
		
		// The second argument is true only when a photo path exists; sex is passed as well.
		AvtDownloader.Instance.reqAvatar(false, ((stUSERINFO.stPROFILE.szPHOTO.Length > 0)?true:false), false, stUSERINFO.stPROFILE.szPHOTO, null, utPhoto, 170, 170, false, false, stUSERINFO.stPROFILE.nSEX, false);
		
		// Viewing your own profile, matched against the login ID, disables every social button.
		if( gPTBuffer.szLoginID.Equals(stUSERINFO.stPROFILE.szID) )
		{
			ubAddFriend.isEnabled = false;
			ubMessage.isEnabled = false;
			ubGift.isEnabled = false;
			ubReqGift.isEnabled = false;
			ubLike.isEnabled = false;
		}else{
			//ADD FRIEND
			if( (stUSERINFO.nISFRIEND % 10) == 1)
			{
				ubAddFriend.isEnabled = false;
			}
			
			if( (stUSERINFO.nISFRIEND / 10) == 1 )
			{
				ubLike.isEnabled = false;
			}
		}
	}

	/// <summary>
	/// Same layout as UpdateUserInfo but fed from an in-game record plus the room info. Gift starts
	/// disabled here, and the platform icon is shown from the connection type. Both arguments must
	/// be non-null, or it returns after the button setup.
	/// </summary>
	public void UpdateUserInfoInGame(R_LOBBYUSERINFOREQUEST info, R_INTOSESSIONROOMOK roominfo)
	{
		float startPos = 93;
		
		ubAddFriend.isEnabled = true;
		ubMessage.isEnabled = true;
		ubGift.isEnabled = false;
		ubReqGift.isEnabled = true;
		
		if(!gPTBuffer.bUserGiftGoldUsing){
			ubGift.gameObject.SetActive(false);
			ubReqGift.gameObject.SetActive(false);
			
			ubAddFriend.gameObject.transform.localPosition	= new Vector3(-47f, -172f, 0f);
			ubMessage.gameObject.transform.localPosition	= new Vector3(39, -171, 0);
		}else{
			ubAddFriend.gameObject.transform.localPosition	= new Vector3(-128f, -172f, 0f);
			ubMessage.gameObject.transform.localPosition	= new Vector3(-47, -171, 0);
		}
		
		if( info == null || roominfo == null)
		{
			Debug.Log("PANEL_UserProfile:UpdateUserInfoInGame, #ERROR stUSERINFO == null");
			return;
		}
		
		stUSERINFOinGAME = info;
		
		ulTitle.text 	= CSlangFilter.Instance.filterSlang(stUSERINFOinGAME.szSTATUSMSG);
		
		if(ulTitle.text.Length == 0)
			ulTitle.text 	= LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG);
		
		// The in-game record supplies only szID, which fills the name line here and both ID and
		// nickname in OnMessage and OnReqGift.
		ulID.text 		= stUSERINFOinGAME.szID;
		
		if(gPTBuffer.isGameCovua()){
			
			float tmpWidth = 0f;
			float tmpPosX =0f;
			
			ulLevel.text = "Lv. ";
			usLevel.spriteName = "LV" + stUSERINFOinGAME.stLV.nLEVEL.ToString();
			
			tmpWidth = (usLevel.width + ulLevel.width * ulLevel.transform.localScale.x);
			tmpPosX = startPos - tmpWidth/2;
			
			ulLevel.transform.localPosition = new Vector3(tmpPosX, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
			usLevel.transform.localPosition = new Vector3(tmpPosX + (ulLevel.width * ulLevel.transform.localScale.x), usLevel.transform.localPosition.y, usLevel.transform.localPosition.z);
		}else{
			ulLevel.text 	= "Lv. " + stUSERINFOinGAME.stLV.nLEVEL.ToString();
			
			float tmpPosX = startPos - (ulLevel.width * ulLevel.transform.localScale.x)/2;
			ulLevel.transform.localPosition = new Vector3(tmpPosX, ulLevel.transform.localPosition.y, ulLevel.transform.localPosition.z);
		}
		
		string tmpString;
		tmpString = gPTBuffer.GetMoneyString(stUSERINFOinGAME.nWIN) + "[FFD000]W";
		tmpString += " [FFFFFF]" + gPTBuffer.GetMoneyString(stUSERINFOinGAME.nLOSE) + "[FFD000]L";	
		ulWin.text 		= tmpString;

		// Location comes from the local player's game and channel, not from the viewed record, and
		// the room index is shown one-based: nNO 0 displays as 1.
		ulOnline.text	= gPTBuffer.GET_GAMENAME() + " / " + gPTBuffer.stMyInfo.szChannelName + " / " + (roominfo.nNO + 1).ToString();
		
		long	goldResult = gPTBuffer.__INT64(stUSERINFOinGAME.nHMONEY, stUSERINFOinGAME.nLMONEY);
		
		long	result0 = goldResult / 100;
		long    result1 = goldResult % 100;

		if(result0 > 0) //Gold
		{
			if(result0 < 10000 )
			{
				float widthTotal = 0;
				ulGold.text 	= gPTBuffer.GetMoneyString(result0);
				ulGold.color	= new Color(1f, 0.8f, 0f, 1f);
				
				widthTotal += ulGold.width * ulGold.transform.localScale.x;
				widthTotal += usGoldMark.width;
					
				ulSilver.text	= result1.ToString();
				widthTotal += ulSilver.width * ulSilver.transform.localScale.x;
				widthTotal += usSilverMark.width;
					
				float tmpPosX = startPos - widthTotal / 2;
				
				ulGold.transform.localPosition 		 = new Vector3(tmpPosX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
				usGoldMark.transform.localPosition   = new Vector3(tmpPosX + ulGold.width * ulGold.transform.localScale.x, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
				ulSilver.transform.localPosition	 = new Vector3(usGoldMark.transform.localPosition.x + usGoldMark.width, 	 ulSilver.transform.localPosition.y, 	  ulSilver.transform.localPosition.z);
			
				ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
				usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
				
				ulGold.enabled = true;
				usGoldMark.enabled = true;
				ulSilver.enabled = true;
				usSilverMark.enabled = true;
			}else{
                float widthTotal = 0;
                ulGold.text 	= gPTBuffer.GetMoneyString(result0);
                ulGold.color	= new Color(1f, 0.8f, 0f, 1f);
				
				widthTotal += ulGold.width * ulGold.transform.localScale.x;
				widthTotal += usGoldMark.width;
					
				float tmpPosX = startPos - widthTotal / 2;
                
                ulGold.transform.localPosition = new Vector3(tmpPosX, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                usGoldMark.transform.localPosition = new Vector3(tmpPosX + ulGold.width * ulGold.transform.localScale.x, ulGold.transform.localPosition.y, ulGold.transform.localPosition.z);
                
                ulGold.enabled = true;
                usGoldMark.enabled = true;
                ulSilver.enabled = false;
                usSilverMark.enabled = false;
            }
		}
		else //Silver
		{
			float widthTotal = 0;
			ulSilver.text	= result1.ToString();
			widthTotal += ulSilver.width * ulSilver.transform.localScale.x;
			widthTotal += usSilverMark.width;
			
			float tmpPosX = startPos - widthTotal / 2;
			
			ulSilver.transform.localPosition = new Vector3(tmpPosX, ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);
			ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
			
			usSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + (ulSilver.width * ulSilver.transform.localScale.x), ulSilver.transform.localPosition.y, ulSilver.transform.localPosition.z);

			ulGold.enabled = false;
			usGoldMark.enabled = false;
			ulSilver.enabled = true;
			usSilverMark.enabled = true;
		}
		
		ulLikeCount.text = stUSERINFOinGAME.nLIKECNT.ToString();
		
		AvtDownloader.Instance.reqAvatar(false, ((stUSERINFOinGAME.stPHOTO.szPHOTO.Length > 0)?true:false), false, stUSERINFOinGAME.stPHOTO.szPHOTO, null, utPhoto, 170, 170, false, false, stUSERINFOinGAME.nSEX, false);
		
		usPlatformIcon.enabled = true;
		
		// Connection type 1 or 5 shows the mobile icon and 3 the Facebook icon; any other value
		// hides the icon again.
		if(info.stPHOTO.nCONN == 1 || info.stPHOTO.nCONN== 5)
			usPlatformIcon.spriteName = "i_flatform_mobile";
		else if(info.stPHOTO.nCONN == 3)
			usPlatformIcon.spriteName = "i_flatform_fb";
		else
			usPlatformIcon.enabled = false;
		
		
		// The self check here compares against the local nickname, not the login ID used by the
		// lobby view.
		if( gPTBuffer.szNickName.Equals(stUSERINFOinGAME.szID) )
		{
			ubAddFriend.isEnabled = false;
			ubMessage.isEnabled = false;
			ubGift.isEnabled = false;
			ubReqGift.isEnabled = false;
			ubLike.isEnabled = false;
		}else{
			//ADD FRIEND
			if( (stUSERINFOinGAME.nISFRIEND % 10) == 1)
			{
				ubAddFriend.isEnabled = false;
			}
			
			if( (stUSERINFOinGAME.nISFRIEND / 10) == 1 )
			{
				ubLike.isEnabled = false;
			}
		}
	}
		
	public void EnableButton_AddFriend(bool onOff)
	{
		ubAddFriend.isEnabled = onOff;
	}
	
	public void EnableButton_Like(bool onOff)
	{
		ubLike.isEnabled = onOff;
	}
	
	public void EnableButton_Message(bool onOff)
	{
		ubMessage.isEnabled = onOff;
	}

	/// <summary>
	/// Bumps the stored lobby count as well as the label, so later reads through GetUserInfo see
	/// the new value.
	/// </summary>
	public void LikeCountInc()
	{
		if(!bVisiable)
			return;
			
		if( stUSERINFO == null )
		{
			Debug.Log("ANEL_UserProfile:LikeCountInc, #ERROR stUSERINFO == null");
			return;
		}
		
		stUSERINFO.stPROFILE.nLIKECNT++;
		ulLikeCount.text = stUSERINFO.stPROFILE.nLIKECNT.ToString();
	}
	
	
	/// <summary>
	/// In-game counterpart of LikeCountInc, working on stUSERINFOinGAME instead.
	/// </summary>
	public void LikeCountIncInGame()
	{
		if(!bVisiable)
			return;
			
		if( stUSERINFOinGAME == null )
		{
			Debug.Log("ANEL_UserProfile:LikeCountInc, #ERROR stUSERINFOinGAME == null");
			return;
		}
		
		stUSERINFOinGAME.nLIKECNT++;
		ulLikeCount.text = stUSERINFOinGAME.nLIKECNT.ToString();
	}
	
	/// <summary>
	/// Each scene test is independent: the friends and main-home scenes send a request of type 1
	/// through their socket process with the lobby profile. The game scene sends an invite message
	/// to the in-game ID. In any other scene nothing is sent, yet the button is still disabled.
	/// </summary>
	void OnAddFriend()
	{
		if( Application.loadedLevelName.Equals("SCFriends") )
		{
			FriendsSocketProcess.Instance.PP_SendMessage(stUSERINFO.stPROFILE.szID, stUSERINFO.stPROFILE.szNICK, 1, string.Empty, 0, 0);
		}
		
		if( Application.loadedLevelName.Equals("SCMainHome") )
		{
			MainHomeSocketProcess.Instance.PP_SendMessage(stUSERINFO.stPROFILE.szID, stUSERINFO.stPROFILE.szNICK, 1, string.Empty, 0, 0);
		}
		
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
			S_REQ_SENDMESSAGE sndMsg	=  new S_REQ_SENDMESSAGE();
			sndMsg.szTOID	=	stUSERINFOinGAME.szID;
			sndMsg.szMSG	=	"invite";
			sndMsg.nMSGTYPE	=	(int)E_MESSAGE.MSG_INVITE ;  //MSG_INVITE
			
			sndMsg.send();
		}
		
		// Disabled after sending, so the same user cannot be sent repeated requests from this
		// popup until an update or EnableButton_AddFriend turns it back on.
		ubAddFriend.isEnabled = false;
	}
	
	/// <summary>
	/// Routes the like request by scene as OnAddFriend does, using the lobby ID in the main-home
	/// and friends scenes and the in-game ID in the game scene. It disables Like afterwards; the
	/// count label changes only when a LikeCountInc method is called.
	/// </summary>
	void OnLike()
	{
		if( Application.loadedLevelName.Equals("SCMainHome") )
		{
			MainHomeSocketProcess.Instance.PP_SendLikeReq(stUSERINFO.stPROFILE.szID);
		}
		
		if( Application.loadedLevelName.Equals("SCFriends") )
		{
			FriendsSocketProcess.Instance.PP_SendLikeReq(stUSERINFO.stPROFILE.szID);
		}
		
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
			S_REQ_SENDLIKE sndLike	=  new S_REQ_SENDLIKE();
			sndLike.szREQID			=	stUSERINFOinGAME.szID;
			
			sndLike.send();
		}
		
		
		ubLike.isEnabled = false;
	}
	
	void OnClose()
	{
		EnableWindow(false);
	}

	/// <summary>
	/// Prefills a normal message addressed to the viewed user and opens the reply panel. The
	/// in-game record is used in the game scene and the lobby profile elsewhere, so the matching
	/// update must have run first.
	/// </summary>
	void OnMessage()
	{
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
			forSendMessageInfo	= new stINFO_MESSAGE();
			
			forSendMessageInfo.stFROMPROFILE.szID		= stUSERINFOinGAME.szID;
			forSendMessageInfo.stFROMPROFILE.szNICK		= stUSERINFOinGAME.szID;
			forSendMessageInfo.stFROMPROFILE.szPHOTO	= stUSERINFOinGAME.stPHOTO.szPHOTO;
			forSendMessageInfo.stFROMPROFILE.nSEX		= stUSERINFOinGAME.nSEX;
			forSendMessageInfo.szMSG					= string.Empty;
			forSendMessageInfo.nHMSGIDX					= 0;
			forSendMessageInfo.nLMSGIDX					= 0;
			forSendMessageInfo.nMSGTYPE					= (int)E_MESSAGE.MSG_NORMAL;
			
			// The reply panel is shown before SetEnviroment, so it is active when the message data
			// is applied.
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(forSendMessageInfo, false);
		}else{
			forSendMessageInfo	= new stINFO_MESSAGE();
			
			forSendMessageInfo.stFROMPROFILE.szID		= stUSERINFO.stPROFILE.szID;
			forSendMessageInfo.stFROMPROFILE.szNICK		= stUSERINFO.stPROFILE.szNICK;
			forSendMessageInfo.stFROMPROFILE.szPHOTO	= stUSERINFO.stPROFILE.szPHOTO;
			forSendMessageInfo.stFROMPROFILE.nSEX		= stUSERINFO.stPROFILE.nSEX;
			forSendMessageInfo.szMSG					= string.Empty;
			forSendMessageInfo.nHMSGIDX					= 0;
			forSendMessageInfo.nLMSGIDX					= 0;
			forSendMessageInfo.nMSGTYPE					= (int)E_MESSAGE.MSG_NORMAL;
			
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(forSendMessageInfo, false);
		}
	}

	/// <summary>
	/// Gift sending is only available outside the game scene; there it opens the gift panel with
	/// the lobby user's ID, nickname and the item list from the connect info.
	/// </summary>
	void OnGift()
	{
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
			return;
		}else{
		
			PANEL_SetGiftGold.Instance.EnableWindow(true);
			PANEL_SetGiftGold.Instance.Set_Info(stUSERINFO.stPROFILE.szID, stUSERINFO.stPROFILE.szNICK, gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY);
		}
	}

	/// <summary>
	/// Same flow as OnMessage but with type MSG_REQ_GOLD, so the reply panel opens as a gold
	/// request to the viewed user.
	/// </summary>
	void OnReqGift()
	{
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName)){
			forSendMessageInfo	= new stINFO_MESSAGE();
			
			forSendMessageInfo.stFROMPROFILE.szID		= stUSERINFOinGAME.szID;
			forSendMessageInfo.stFROMPROFILE.szNICK		= stUSERINFOinGAME.szID;
			forSendMessageInfo.stFROMPROFILE.szPHOTO	= stUSERINFOinGAME.stPHOTO.szPHOTO;
			forSendMessageInfo.stFROMPROFILE.nSEX		= stUSERINFOinGAME.nSEX;
			forSendMessageInfo.szMSG					= string.Empty;
			forSendMessageInfo.nHMSGIDX					= 0;
			forSendMessageInfo.nLMSGIDX					= 0;
			forSendMessageInfo.nMSGTYPE					= (int)E_MESSAGE.MSG_REQ_GOLD;
			
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(forSendMessageInfo, false);
		}else{
			forSendMessageInfo	= new stINFO_MESSAGE();
			
			forSendMessageInfo.stFROMPROFILE.szID		= stUSERINFO.stPROFILE.szID;
			forSendMessageInfo.stFROMPROFILE.szNICK		= stUSERINFO.stPROFILE.szNICK;
			forSendMessageInfo.stFROMPROFILE.szPHOTO	= stUSERINFO.stPROFILE.szPHOTO;
			forSendMessageInfo.stFROMPROFILE.nSEX		= stUSERINFO.stPROFILE.nSEX;
			forSendMessageInfo.szMSG					= string.Empty;
			forSendMessageInfo.nHMSGIDX					= 0;
			forSendMessageInfo.nLMSGIDX					= 0;
			forSendMessageInfo.nMSGTYPE					= (int)E_MESSAGE.MSG_REQ_GOLD;
			
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(forSendMessageInfo, false);
		}
	}
	
}
