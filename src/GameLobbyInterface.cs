/*
 * Builds the game lobby header and room-list headers. The layout depends on the current game.
 * Start localizes texts and chooses layout B (isGameCovua) or layout A, with extra
 * GAMECODE-specific info rows. It then sets the logo, sound mute and money, and reacts to pending
 * flags in gPTBuffer. Each message flag is cleared after its box is shown. Other scripts reach the
 * static Instance to push player info through UpdateMyInfo and network strength through
 * SetSignalLevel. UpdateMyInfo feeds both the level/experience display and the money display.
 */
using UnityEngine;

public class GameLobbyInterface : MonoBehaviour 
{
	public	static GameLobbyInterface 
		Instance;

	public	UISprite
		usLogo;
	
	public	UILabel	
		ulLevel;
	
	public 	UISprite	
		usLevelExpBar,
		usLevelExpBarGnd,
		usLevelMark;
	
	public	UILabel	
		ulGoldVar;
	
	public	UISprite
		usGoldVar;
	
	public	UILabel	
		ulSilverVar;
	
	public	UISprite
		usSilverVar;
	
	public  UISprite[] 
		usSignals;
	
	public  GameObject
		upStyleTypeA,
		upStyleTypeANormal,
		upStyleTypeADomino99;
	
	public 	UILabel 	
		ulRoomTypeA_99_No,	
		ulRoomTypeA_99_Speed,
		ulRoomTypeA_99_Anty,
		ulRoomTypeA_99_Users;
	
	public 	UILabel 	
		ulRoomTypeA_No,	
		ulRoomTypeA_Option,
		ulRoomTypeA_Users;
	
	public 	UILabel 	
		ulRoomTypeA_Info_N,
		ulRoomTypeA_Info_T,
		ulRoomTypeA_Info_B;
	
	public 	UISprite 	
		usRoomTypeA_Info_B,
		usRoomTypeA_Info_N,
		usRoomTypeA_Info_T;

	public	GameObject
		upStyleTypeB;
	
	public 	UILabel 	
		ulRoomTypeB_No,	
		ulRoomTypeB_Option,
		ulRoomTypeB_State,
		ulRoomTypeB_Users;
	
	public 	UILabel 	
		ulRoomTypeB_Info_Time,
		ulRoomTypeB_Info_Return;
	public 	UISprite 	
		usRoomTypeB_Info_Time,
		usRoomTypeB_Info_Return;
	
	public 	UILabel
		ulBtnMakeRoom,
		ulBtnQuickJoin;
	
	void Awake()
	{
		// Set in Awake so the Instance exists before any Start that calls UpdateMyInfo or
		// SetSignalLevel. A later Awake replaces it.
		Instance = this;
	}

	void Start () 
	{
		// Runs first so the level widgets and panels are enabled for the chosen layout before
		// level and money values are written.
		SetUIText();
		
		usLogo.spriteName = gPTBuffer.GetLogoSprName();	
		usLogo.MakePixelPerfect();
		
		// Sound is muted when the SOUND config value is 0.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true : false);
		
		// Money is first shown from the stored common gold value. When already logged in to the
		// game server, UpdateMyInfo below overwrites it with the money in stMyInfo.
		UpdateMoneyInfo(gPTBuffer.nCommonRefUserGold);
		
		// Check my stat, because I've lost my stat for some reason.
		if (gPTBuffer.bGameServerLogin == true)
			UpdateMyInfo(gPTBuffer.stMyInfo);
		
		if (gPTBuffer.freeAllinFlag == true)
		{
			// With freeAllinFlag set, the lobby sends the player straight back to the main home
			// scene.
			GameLobbySocketProcess.Instance.GotoSceneMainHome();
		}

		if (gPTBuffer.bGetOncashFailed == true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			// Clearing the flag after showing the box keeps the message from reappearing the next
			// time the lobby starts.
			gPTBuffer.bGetOncashFailed = false;
		}
		
		// 2016.09.05. KickOut-by input Msg Display(require OK Click)
		if(gPTBuffer.bKickOutByInput == true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_KICKOUTBYINPUT));
			gPTBuffer.bKickOutByInput = false;
		}
	}
	
	/// <summary>
	/// Layout B shows a level mark sprite in place of the numeric level and experience bar; layout
	/// A does the reverse. Each branch also switches the panels and fills the headers, so whichever
	/// game type is active leaves the other layout's panel inactive.
	/// </summary>
	private void SetUIText()
	{
		ulBtnMakeRoom.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_B_MAKEROOM);
		ulBtnQuickJoin.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_B_QUICKJOIN);
		
		// @2012.11.19. add new option type B for Chess.
		if(gPTBuffer.isGameCovua() == true)
		{
			ulRoomTypeB_No.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO);
			ulRoomTypeB_Option.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_OPTION);
			ulRoomTypeB_State.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_STATE);
			ulRoomTypeB_Users.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_USERS);
			
			ulRoomTypeB_Info_Time.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_I_TIME);
			ulRoomTypeB_Info_Return.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_I_RETU);
			
			usLevelMark.enabled = true;
			ulLevel.enabled = false;
			usLevelExpBar.enabled = false;
			usLevelExpBarGnd.enabled = false;
			
			upStyleTypeA.SetActive(false);
			upStyleTypeB.SetActive(true);
			
			// Only GAMECODE 14 keeps the time and return info rows of layout B visible.
			if(gPTBuffer.GAMECODE != 14)
			{
				ulRoomTypeB_Info_Return.enabled = false;
				usRoomTypeB_Info_Return.enabled = false;
				ulRoomTypeB_Info_Time.enabled = false;
				usRoomTypeB_Info_Time.enabled = false;
			}
		}
		else
		{
			ulRoomTypeA_No.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO);
			ulRoomTypeA_Option.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_OPTION);
			ulRoomTypeA_Users.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_USERS);
			
			// Layout A starts with the B info row hidden and the normal sub-panel shown. Only
			// GAMECODE 34 swaps to the Domino99 sub-panel.
			usRoomTypeA_Info_B.enabled = false;
			ulRoomTypeA_Info_B.enabled = false;
			
			upStyleTypeADomino99.SetActive(false);
			upStyleTypeANormal.SetActive(true);
			
			// @2012.08.28. add new option for Domino99.
			if(gPTBuffer.GAMECODE == 13)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
				ulRoomTypeA_Info_T.text = string.Empty;
				
				usRoomTypeA_Info_N.spriteName = "i_n";
				usRoomTypeA_Info_N.MakePixelPerfect();
				
				usRoomTypeA_Info_T.enabled = false;
			}
			else if(gPTBuffer.GAMECODE == 2)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
				
				usRoomTypeA_Info_N.spriteName = "i_banting_m";
				usRoomTypeA_Info_N.MakePixelPerfect();
			}
			else if(gPTBuffer.GAMECODE == 1)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHALL_PHOM);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHMINE_PHOM);
				
				usRoomTypeA_Info_N.spriteName = "i_m";
				usRoomTypeA_Info_N.MakePixelPerfect();
			}
			else if(gPTBuffer.GAMECODE == 15)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
				
				usRoomTypeA_Info_N.spriteName = "i_7";
				usRoomTypeA_Info_N.MakePixelPerfect();
				
				usRoomTypeA_Info_T.spriteName = "i_5";
				usRoomTypeA_Info_T.MakePixelPerfect();
			}
			else if(gPTBuffer.GAMECODE == 32)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);
				
				usRoomTypeA_Info_B.spriteName = "i_b";
				usRoomTypeA_Info_N.MakePixelPerfect();
				
				usRoomTypeA_Info_N.spriteName = "i_d";
				usRoomTypeA_Info_N.MakePixelPerfect();
				
				usRoomTypeA_Info_T.spriteName = "i_b";
				usRoomTypeA_Info_T.MakePixelPerfect();
			}
			else if(gPTBuffer.GAMECODE == 34)
			{
				upStyleTypeADomino99.SetActive(true);
				upStyleTypeANormal.SetActive(false);
				
				ulRoomTypeA_99_No.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_DOMINO99_NO);
				ulRoomTypeA_99_Speed.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_DOMINO99_SPEED);
				ulRoomTypeA_99_Anty.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_DOMINO99_ANTY);
				ulRoomTypeA_99_Users.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_DOMINO99_USER);
				
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
				
				usRoomTypeA_Info_N.spriteName = "label_normal";
				usRoomTypeA_Info_N.MakePixelPerfect();
				
				usRoomTypeA_Info_T.spriteName = "label_fast";
				usRoomTypeA_Info_T.MakePixelPerfect();
				
				// The 99 layout keeps each info row's x but pins the N row at y -11 and the T row
				// at y -43, both at z 0.
				ulRoomTypeA_Info_N.transform.localPosition = new Vector3(ulRoomTypeA_Info_N.transform.localPosition.x, -11, 0.0f);
				usRoomTypeA_Info_N.transform.localPosition = new Vector3(usRoomTypeA_Info_N.transform.localPosition.x, -11, 0.0f);
				usRoomTypeA_Info_T.transform.localPosition = new Vector3(usRoomTypeA_Info_T.transform.localPosition.x, -43, 0.0f);
				ulRoomTypeA_Info_T.transform.localPosition = new Vector3(ulRoomTypeA_Info_T.transform.localPosition.x, -43, 0.0f);
			}
			else
			{
				// Game codes without a case fall back to the generic room info texts.
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_INFO_N);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_INFO_T);
			}
			
			usLevelMark.enabled = false;
			ulLevel.enabled = true;
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;
			
			upStyleTypeA.SetActive(true);
			upStyleTypeB.SetActive(false);
		}	
	}
	
	/// <summary>
	/// The progress percentage is (points - min) / (max - min) * 100. Each value is built from its
	/// H and L pair through gPTBuffer.__INT64. For example, min 1000, max 3000 and points 1500 give
	/// 500/2000 = 0.25, so 25. The money display is refreshed from n64Money afterwards.
	/// </summary>
	public void UpdateMyInfo(stMYINFO stMyInfo)
	{
		SetMyLevel(stMyInfo.stLV.nLEVEL.ToString());
		
		long _maxP = gPTBuffer.__INT64(stMyInfo.stLV.nMAX_POINT_H, stMyInfo.stLV.nMAX_POINT_L) -
				 	 gPTBuffer.__INT64(stMyInfo.stLV.nMIN_POINT_H, stMyInfo.stLV.nMIN_POINT_L);
		
		long _nowP = gPTBuffer.__INT64(stMyInfo.stLV.nPOINT_H, stMyInfo.stLV.nPOINT_L) -
				 	 gPTBuffer.__INT64(stMyInfo.stLV.nMIN_POINT_H, stMyInfo.stLV.nMIN_POINT_L);
		
		float _Per = (float)_nowP/(float)_maxP;
		_Per *= 100;
		
		// In the Covua layout the experience bar is disabled, so the bar width is not updated.
		if (gPTBuffer.isGameCovua() == false)
			SetLevelExp((int)_Per);
		
		UpdateMoneyInfo(stMyInfo.n64Money);
	}
	
	/// <summary>
	/// The level is clamped to 0..3, and the first `level` sprites are enabled. For example, level
	/// 2 turns on usSignals[0] and [1] and turns off the rest. Any sprite at index 3 or above
	/// always ends up off.
	/// </summary>
	public void SetSignalLevel(int level)
	{
		if(level < 0)		level = 0;
		else if(level > 3)	level = 3;
		
		for(int i = 0; i < usSignals.Length; i++)
		{
			if (i < level)
			{
				usSignals[i].enabled = true;
			}
			else
			{
				usSignals[i].enabled = false;
			}
		}
	}
	
	// Money value in GameServerMyInfoUpdate() = gold or silver.
	private void UpdateMoneyInfo(long money)
	{
		long _gold = money/100;
		long _silver = money%100;
		
		if(_gold < 10000)
		{
			if(_gold > 0)
			{
				ulGoldVar.text = gPTBuffer.GetMoneyString(_gold);
				ulGoldVar.enabled = true;
				usGoldVar.enabled = true;
				ulSilverVar.text = _silver.ToString();
				ulSilverVar.color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
				usSilverVar.spriteName = "i_silver";
				ulSilverVar.enabled = true;
				usSilverVar.enabled = true;
			}
			else
			{
				ulGoldVar.enabled = false;
				usGoldVar.enabled = false;
				ulSilverVar.text = _silver.ToString();
				ulSilverVar.color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
				usSilverVar.spriteName = "i_silver";
				ulSilverVar.enabled = true;
				usSilverVar.enabled = true;
			}
		}
		else
		{
			// For large amounts the silver label and icon are reused to show gold, tinted orange
			// and given the gold sprite, while the real gold widgets are hidden.
			ulGoldVar.enabled = false;
			usGoldVar.enabled = false;
			ulSilverVar.text = gPTBuffer.GetMoneyString(_gold);
			ulSilverVar.color = new Color(255.0f/255.0f, 112.0f/255.0f, 0.0f/255.0f, 1.0f);
			usSilverVar.spriteName = "i_gold";
			ulSilverVar.enabled = true;
			usSilverVar.enabled = true;
		}
	}
	
	// Change Level Exp bar from 0 ~ 100 value.
	private void SetLevelExp(int exp)
	{
		// Out-of-range values are logged and leave the bar as it was. Valid values set a width of
		// 14 + exp, so 0 gives 14 and 100 gives 114.
		if(exp < 0 || exp > 100)
		{
			Debug.Log("GameLobbyInterface:SetLevelExp, #ERROR exp = " + exp);
			return;
		}
		
		usLevelExpBar.width = 14 + exp;
	}
	
	// Change my level.
	private void SetMyLevel(string level)
	{
		// In Covua the sprite name is "LV" plus the converted level, and an empty string gives
		// "LV0". int.Parse throws on non-numeric text. UpdateMyInfo always passes an int's
		// ToString.
		if(gPTBuffer.isGameCovua() == true)
		{
			if(level.Length < 1)
			{
				usLevelMark.spriteName = "LV0";
			}
			else
			{
				usLevelMark.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv(int.Parse(level)).ToString();
			}
		}
		else
		{
			ulLevel.text = level;
		}
	}
}
