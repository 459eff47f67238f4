/*
 * Drives the player's own-info screen. It fills labels and sprites from the static MYINFO page
 * record, fetches the cash balance through webShop, and lets the player change the message and
 * invite options, the status text and the avatar photo. Start sets widget visibility by game code
 * and platform, calls Show to paint the photo, profile and option state, then starts the cash
 * request; Update polls webShop's start/end flags to learn when that request is done. Photo
 * uploads go through wwwFileUpload, a delayed InvokeProcess that reads the file, and the
 * FileUploadProcess coroutine, which only records its outcome in activeMode for Update to show.
 * MYINFO must be filled before Start, since Show reads it without a null check.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MyInfoInterface: MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the live screen; a later instance overwrites it.
	/// </summary>
	public static MyInfoInterface Instance;
	/// <summary>
	/// Shared page data read by nearly every method here; OnMessageSwitch and OnInviteSwitch change
	/// its option fields in place.
	/// </summary>
	static public R_INFO_MYPAGEREQ	MYINFO;

		
	public 	UIInput 		uiMyMsg;
	public 	UILabel			ulMyMsgInputHelp;
	
	public	UILabel			ulMyID;
	public	UILabel			ulMyLevel;
	public  UISprite 		usLevelExpBar;
	public  UISprite 		usLevelExpBarGnd;
	public  UISprite		usMyLevel;
	
	public	UILabel			ulMyGold;
	public  UISprite		usGoldMark;
	public 	UILabel			ulMySilver;
	public  UISprite		usSilverMark;
	public	UILabel			ulMyCash;
	
	
	public	UITexture		utMyPhoto;
	public	UITexture		utTakePhoto;
	public  UISprite		usMyCash;
	public  UISprite		usMyCashPad;
	
	public  UIButton        ubRegistration;
	
	public	UILabel			ulStatus;
	
	public  UIButton        ubEditEmail;
	
	public  UILabel         ulBtnRegistration;
	public  UILabel         ulBtnLinkage;
	public  UILabel         ulBtnEditEmail;
	public  UILabel         ulBtnEditPW;
	public  UISprite        ulsBtnEditPW;
	public  UILabel			ulWebInfoMeg;
	public GameObject glBtnEditPW;
	
	
	public  UIPanel			upWarning;
	public  UILabel         ulWarningTitle;
	public  UILabel         ulWarningMsg;
	public  UILabel         ulWarningBtnTakePic;
	public  UILabel         ulWarningBtnTakeAlbum;
	public  UILabel         ulWarningBtnCancel;
	
	public  UILabel         ulMsgTitle;
	public  UILabel         ulAddFriendsTitle;
	public	UILabel         ulAddChangePassword;
	
	public  UILabel			ulMsgStatus;
	public  UISprite		ussMsgStatus;
	public  UILabel			ulInviteStatus;
	public  UISprite		ussInviteStatus;
	
	public  UIButton        ubLogout;
	public  UILabel         ulLogoutText;
	public  UISprite        usSceneTitle;
	
	/// <summary>
	/// Last accepted status message; OnBack puts it back into the input when the slang filter
	/// rejects new text.
	/// </summary>
	string currentMsg      = string.Empty;
	
	/// <summary>
	/// Upload result handed from the coroutines to Update: 0 idle, 1 failed, 2 succeeded. Update
	/// shows the result and resets it to 0.
	/// </summary>
	int  	activeMode = 0;
	/// <summary>
	/// Failed cash requests in a row; reset on success or when UpdateCashCheck gives up.
	/// </summary>
	int     nGetOnCashCnt = 0;
	/// <summary>
	/// True while the cash balance is pending; it drives the Loading animation in Update and is
	/// cleared only by SetCashMoney.
	/// </summary>
	bool	downloadOnCash = false;
	float   cashLoadingTick = 0f;
	int     cashLoadingFrame = 0;
	
	/// <summary>
	/// Path saved by wwwFileUpload and read by InvokeProcess one second later.
	/// </summary>
	string szPictureFullPath = string.Empty;
	
	/// <summary>
	/// Shown by Update when activeMode is 1; the two direct upload coroutines also store the
	/// server's response text here on success.
	/// </summary>
	private string 			uploadFailMsg;
	
		
	private bool bWebPlayerVersion = false;
	
	// Use this for initialization
	
	void Awake()
	{
		// Assigned before any Start runs, so other scripts can use Instance from their own Start.
		Instance = this;
		if( gPTBuffer.isPlatformWeb() )
		{
			bWebPlayerVersion = true;
		}
		else
		{
			bWebPlayerVersion = false;
		}

	}
	
	void Start ()
	{
		// Keeps the photo-source panel closed until OnRegistration opens it.
		this.EnableWarning( false );
		// A stored sound setting of 0 mutes the main sound.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true : false);
		// Game codes 14 and 6 show the level as a sprite only; the other codes show the numeric
		// level and the experience bar instead.
		if( gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6 )
		{
			ulMyLevel.enabled 		= false;
			usLevelExpBar.enabled 	= false;
			usLevelExpBarGnd.enabled= false;
			usMyLevel.enabled 		= true;
		}
		else
		{
			ulMyLevel.enabled 		= true;
			usLevelExpBar.enabled 	= true;
			usLevelExpBarGnd.enabled= true;
			usMyLevel.enabled 		= false;
		}
		// win title...
		this.SetUIText();

		// photo button...
		if( !gPTBuffer.isPlatformMobile() )
		{
			// Off mobile, taking a photo and changing the email are both disabled.
			this.EnableTakePhotoButton( false );
			ubEditEmail.isEnabled = false;
		}
		else
		{
			if( FBPhotoUploader.bFacebookId == true )
			{
				this.EnableTakePhotoButton( false );
			}
			else
			{
				this.EnableTakePhotoButton( true );
			}
		}
		
		// With false this call has no effect; only true starts an upload.
		this.EnableUploadButton(false);
		this.Show();
		
		if( bWebPlayerVersion )
		{
			ubLogout.gameObject.SetActive( false );
		}
		
		// Starts the cash request and the Loading text animation; UpdateCashCheck later closes the
		// loading window with EnableWindow(false).
		this.ProcessCashInfoReq();
		PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE, true );
		
		// For Facebook logins the password button gets the off sprite and its collider is
		// disabled, so taps never reach it.
		if( gPTBuffer.bFacebookLogin == true )
		{	
			ulsBtnEditPW.spriteName = "b_blue_off";
			glBtnEditPW.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			ulsBtnEditPW.spriteName = "b_blue_on";
			glBtnEditPW.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	/// <summary>
	/// Fills every localized label; the title sprite is chosen by language and MakePixelPerfect
	/// resizes it to the new sprite.
	/// </summary>
	void SetUIText()
	{
		if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
		{
			usSceneTitle.spriteName = "t_myinfo_i";
			usSceneTitle.MakePixelPerfect();
		}
		else
		{
			usSceneTitle.spriteName = "t_myinfo";
			usSceneTitle.MakePixelPerfect();
		}
					
		uiMyMsg.defaultText		= LTEXTUI.get(LTEXTUIIDX.MYINFO_ENTER_INFO);
		ulMyMsgInputHelp.text	= LTEXTUI.get(LTEXTUIIDX.MYINFO_IN_MAX_40);
		
		ulWarningTitle.text		= LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_T_TITLE);
		ulWarningMsg.text		= LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_T_INFO);
		ulWarningBtnTakePic.text	= LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_B_TAKEPHOTO);
		ulWarningBtnTakeAlbum.text	= LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_B_TAKEALBUM);
		ulWarningBtnCancel.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		
		ulStatus.text 			= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);	
		ulBtnRegistration.text  = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_SELECT_PHOTO);
		ulBtnLinkage.text		= LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LINKAGE);
		ulBtnEditPW.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulBtnEditEmail.text  	= LTEXTUI.get(LTEXTUIIDX.AVATAR_B_CHANGE_EMAIL);
		
		// Web and Facebook-id users see a hint about setting the photo elsewhere; other users get
		// no hint.
		if( gPTBuffer.isPlatformWeb() )
		{
			if( gPTBuffer.isPlatformFBWeb() )
				ulWebInfoMeg.text   = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_FBWEB);
			else
				ulWebInfoMeg.text   = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_WEB);
			ulWebInfoMeg.enabled= true;
		}	
		else if( FBPhotoUploader.bFacebookId )
		{	
			ulWebInfoMeg.text   = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_FBWEB);
			ulWebInfoMeg.enabled= true;
		}
		else
		{
			ulWebInfoMeg.enabled= false;
		}	
		
		ulMsgTitle.text  		= LTEXTUI.get(LTEXTUIIDX.MYINFO_SW_MESSAGE);
		ulAddFriendsTitle.text  = LTEXTUI.get(LTEXTUIIDX.MYINFO_SW_ADDFRIENDS);
		ulAddChangePassword.text= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_TITLE);
		
		ulLogoutText.text		= LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LOGOUT);
	}
	
	/// <summary>
	/// Per frame: animates the cash placeholder, checks for a finished cash request, handles
	/// Escape, and shows any upload result.
	/// </summary>
	void Update() 
	{
		if( true == downloadOnCash )
		{
			this.cashLoadingTick += Time.deltaTime;
			// Every 0.4 s the frame steps 0, 1, 2, 3 and back to 0, adding one dot each step.
			if( this.cashLoadingTick > 0.4f )
			{
				this.cashLoadingTick = 0;
				if( this.cashLoadingFrame < 3 ) this.cashLoadingFrame++;
				else this.cashLoadingFrame = 0;
				
				switch(this.cashLoadingFrame)
				{
					case 0: ulMyCash.text = "Loading"; break;
					case 1: ulMyCash.text = "Loading."; break;
					case 2: ulMyCash.text = "Loading.."; break;
					case 3: ulMyCash.text = "Loading..."; break;
				}
			}
		}

		// Both flags true means the cash request finished; they are cleared first so the same
		// result is not handled again on the next frame.
		if( webShop.Instance.oncashStart == true && webShop.Instance.oncashEnd == true )
		{
			webShop.Instance.oncashStart = false;
			webShop.Instance.oncashEnd = false;
			this.UpdateCashCheck();
		}
		
		if( Input.GetKeyUp(KeyCode.Escape) )
		{
			this.OnBack();
		}
				
		// Mode 0 returns at once, so the upload result is shown exactly once per upload.
		if(activeMode == 0) 
		{
			return;
		}
		else if(activeMode > 0)
		{
			if(activeMode == 1)
			{
				PANLoading.Instance.EnableShow( LOADING_TYPE.LOADING, false );
				
				PANMsgBox.Instance.MessageBox("Upload FAIL", uploadFailMsg);
				ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);
				this.EnableTakePhotoButton( true );
			}
			else
			{
				PANLoading.Instance.EnableShow( LOADING_TYPE.LOADING, false );
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.AVATAR_MSG_UPLOADOK));
				ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
				
				// After a good upload the photo info is requested again so the approval state can
				// refresh.
				MyInfoSocketProcess.Instance.PP_PhotoInfoReq();
				
			}
			
			this.activeMode = 0;
		}
	}
	
	/// <summary>
	/// Copies the profile's nickname, status message, level and money into the widgets.
	/// </summary>
	void UpdateMyInfo()
	{		
		this.uiMyMsg.value 	= MYINFO.stMYINFO.stPROFILE.szSTATUSMSG;
		this.ulMyID.text	= MYINFO.stMYINFO.stPROFILE.szNICK;
		
		currentMsg			= this.uiMyMsg.value;
		
		this.uiMyMsg.defaultText = LTEXTUI.get(LTEXTUIIDX.MYINFO_ENTER_INFO);
		// Sends a deselect to the input so it redraws with the new value and default text;
		// DontRequireReceiver avoids an error if no script handles it.
		this.uiMyMsg.gameObject.SendMessage( "OnSelect" , false, SendMessageOptions.DontRequireReceiver);
		
		if( gPTBuffer.isGameCovua() )
		{
			// The 24-step grade is converted to an 11-step level and used to build the sprite
			// name.
			usMyLevel.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv( MYINFO.stMYINFO.stPROFILE.nGRADE ).ToString();
		}
		else
		{
			this.ulMyLevel.text	= "Lv. " + MYINFO.stMYINFO.stPROFILE.nCARDLV.ToString();
			
	 		// Each point total arrives as high and low halves joined by __INT64. Progress is
	 		// (current - start) / (next - start) * 100; with start 1000, next 2000 and current
	 		// 1250 that is 25.
	 		long EXP_TOTAL		= gPTBuffer.__INT64( MYINFO.stMYLEVEL.nNEXTLVPOINT_H, MYINFO.stMYLEVEL.nNEXTLVPOINT_L )
	 							- gPTBuffer.__INT64( MYINFO.stMYLEVEL.nCURLVSTARTPOINT_H, MYINFO.stMYLEVEL.nCURLVSTARTPOINT_L );
			long EXP_MY			= gPTBuffer.__INT64( MYINFO.stMYLEVEL.nCURLVPOINT_H, MYINFO.stMYLEVEL.nCURLVPOINT_L )
						 		- gPTBuffer.__INT64( MYINFO.stMYLEVEL.nCURLVSTARTPOINT_H, MYINFO.stMYLEVEL.nCURLVSTARTPOINT_L );
			
			float fEXP				= ((float)EXP_MY  / (float)EXP_TOTAL) *100;
			SetLevelExp( (int)fEXP );
		}
		
		// Money is stored in hundredths. For 12345 the gold label shows 123 and the silver label
		// 45; for 75, ggg is 0, so the gold label shows 75 in grey with the silver icon and the
		// silver widgets are hidden.
		long	iii				= gPTBuffer.__INT64( MYINFO.stMYINFO.stPROFILE.nHGOLD, MYINFO.stMYINFO.stPROFILE.nLGOLD );
		long	ggg				= iii/100;
		if( ggg > 0 )
		{
			this.ulMyGold.text	= gPTBuffer.GetMoneyString(iii/100);
			this.ulMyGold.color = new Color(1.0f, 0.8f, 0, 1.0f);
			this.usGoldMark.spriteName = "i_gold";
			this.ulMySilver.text= gPTBuffer.GetMoneyString(iii%100);
			this.ulMySilver.enabled = true;	
			this.usSilverMark.enabled = true;
		}
		else
		{
			this.ulMyGold.text	= gPTBuffer.GetMoneyString(iii%100);
			this.ulMyGold.color = new Color(0.9f, 0.9f, 0.9f, 1.0f);
			this.usGoldMark.spriteName = "i_silver";
			this.ulMySilver.enabled = false;	
			this.usSilverMark.enabled = false;
		}
	}
	
	/// <summary>
	/// Bar width is 14 plus the percent, so 0 gives 14 and 100 gives 114; values outside 0 to 100
	/// are logged and the bar is left unchanged.
	/// </summary>
	void SetLevelExp( int exp )
	{
		if( exp < 0 || exp > 100 )
		{
			Debug.Log( "MyInfoInterface:SetLevelExp, #ERROR exp = " + exp );
			return;
		}
		
		usLevelExpBar.width = 14 + exp;
	}
	
	/// <summary>
	/// true clears the pending-photo slot; false marks the photo rejected and reloads the current
	/// profile photo into the main slot. Both re-enable the photo button.
	/// </summary>
	void ConfirmChangeAvatar( bool onOff )
	{
		if( onOff == true )
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);
			ResetPhoto();
		}
		else
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_REJECTED);
			// The second argument is true only when the profile holds a photo path.
			AvtDownloader.Instance.reqAvatar( false, (MYINFO.stMYINFO.stPROFILE.szPHOTO.Length > 0) ? true : false, false, 
				 		MYINFO.stMYINFO.stPROFILE.szPHOTO, null, utMyPhoto, 170.0f, 170.0f, false, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
		}
		
		EnableTakePhotoButton( true );
	}
	
	/// <summary>
	/// Asks AvtDownloader to load the main photo texture with an empty path.
	/// </summary>
	void ResetAvatar()
	{
		AvtDownloader.Instance.reqAvatar( false, false, false, string.Empty, null, utMyPhoto, 170.0f, 170.0f, false, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
	}
	
	/// <summary>
	/// Same as ResetAvatar, but for the pending-photo texture.
	/// </summary>
	void ResetPhoto()
	{
		AvtDownloader.Instance.reqAvatar( false, false, false, string.Empty, null, utTakePhoto, 170.0f, 170.0f, false, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
	}
	
	/// <summary>
	/// The login ID and the stored login password are passed to webShop as user and session before
	/// the request.
	/// </summary>
	void ProcessCashInfoReq()
	{
		webShop.Instance.userID = gPTBuffer.szLoginID;
		webShop.Instance.sessionID = gPTBuffer.szLoginPW;
		
		
		webShop.Instance.Get_OnCash();
		
		
		this.downloadOnCash = true;
	}
	
	/// <summary>
	/// getOnCashOK of 1 means success. Failures 1 to 3 each send the request again; the fourth sets
	/// bGetOncashFailed and closes the loading window, so four requests at most.
	/// </summary>
	void UpdateCashCheck()
	{
		if( 1 == webShop.Instance.getOnCashOK )	// SUCCESS
		{
			nGetOnCashCnt = 0;
			PANLoading.Instance.EnableWindow( false );
			
			this.SetCashMoney( webShop.Instance.OnCash );
		}
		else	// FAIL
		{
			this.nGetOnCashCnt++;
			
			if( this.nGetOnCashCnt > 3 )
			{
				gPTBuffer.bGetOncashFailed = true;
				nGetOnCashCnt = 0;
				PANLoading.Instance.EnableWindow( false );
			}
			else
			{
				// try Request again...
				webShop.Instance.Get_OnCash();
			}
		}
	}

	/// <summary>
	/// Saves the balance to gPTBuffer.myCashMoney and shows it.
	/// </summary>
	void SetCashMoney( long cash )
	{
		downloadOnCash = false;
		gPTBuffer.myCashMoney = cash;
		ulMyCash.text = gPTBuffer.GetMoneyString( cash );
		
	    // On Android, when the country code differs from NATIONAL_CODE and the card level is below
	    // 10, all the cash widgets are hidden.
	    if( !gPTBuffer.countryCode.Equals( gPTBuffer.NATIONAL_CODE ) 
			&& gPTBuffer.isPlatformAndroid() == true
			&& MYINFO.stMYINFO.stPROFILE.nCARDLV < 10 )
		{
			ulMyCash.gameObject.SetActive(false);
			usMyCash.gameObject.SetActive(false);
			usMyCashPad.gameObject.SetActive(false);
		}
	}

	
	/// <summary>
	/// The status changes to awaiting approval even when no picture path exists and nothing is
	/// uploaded.
	/// </summary>
	void UploadSelectPhoto()
	{
		ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
		
		if( JavaCallTest.Instance.pictureLocalPath.Length == 0 )
		{
			return;
		}
		
		wwwFileUpload ( JavaCallTest.Instance.pictureLocalPath );
		
	}	
	
	/// <summary>
	/// Shown, the panel gets depth 100 and z -10; hidden, depth -100 and z +10. The x and y stay
	/// the same.
	/// </summary>
	void EnableWarning( bool onOff )
	{
		upWarning.gameObject.SetActive(onOff);
		
		//step1
		float ftempx = upWarning.transform.localPosition.x;
		float ftempy = upWarning.transform.localPosition.y;
		
		if( onOff == true )
		{
			upWarning.GetComponent<UIPanel>().depth = 100; //Depth Range 100 ~ -100 
			upWarning.transform.localPosition = new Vector3( ftempx, ftempy, -10.0f );
		}
		else
		{
			upWarning.GetComponent<UIPanel>().depth = -100;
			upWarning.transform.localPosition = new Vector3( ftempx, ftempy, +10.0f );
		}
	}
	
	/// <summary>
	/// Only mobile users without a Facebook id can enable the button; everyone else gets it
	/// disabled with the cancel sprite, whatever onOff is.
	/// </summary>
	void EnableTakePhotoButton( bool onOff )
	{
		if( gPTBuffer.isPlatformMobile() && FBPhotoUploader.bFacebookId == false )
		{
			this.ubRegistration.isEnabled = onOff;
		
			if( onOff == true )
			{
				this.ubRegistration.GetComponentInChildren<UISprite>().spriteName = "b_yellow2";
			}
			else
			{
				this.ubRegistration.GetComponentInChildren<UISprite>().spriteName = "b_cancel";
			}
		}
		else
		{
			this.ubRegistration.isEnabled = false;
			this.ubRegistration.GetComponentInChildren<UISprite>().spriteName = "b_cancel";
		}
	}
	
	
	/// <summary>
	/// 0 off, 1 on, 2 friends only; any other value leaves the label and sprite as they were.
	/// </summary>
	void UpdateMessageOption()
	{
		if( MYINFO.stMYOPTION.nRECMSG == 0 )
		{
			ulMsgStatus.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
			this.ussMsgStatus.spriteName = "b_blue_off";
		}
		else if( MYINFO.stMYOPTION.nRECMSG == 1 )
		{
			ulMsgStatus.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
			this.ussMsgStatus.spriteName = "b_blue_on";
		}
		else if( MYINFO.stMYOPTION.nRECMSG == 2 )
		{
			ulMsgStatus.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_FRIEND);
			this.ussMsgStatus.spriteName = "b_blue_on";
		}
	}
	
	/// <summary>
	/// Any nonzero value is shown as on.
	/// </summary>
	void UpdateInviteOption()
	{
		if( MYINFO.stMYOPTION.nRECINVITEFRIEND == 0 )
		{
			this.ulInviteStatus.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
			this.ussInviteStatus.spriteName = "b_blue_off";
		}
		else
		{
			ulInviteStatus.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
			this.ussInviteStatus.spriteName = "b_blue_on";
		}
	}
	
	public void EnableUploadButton( bool onOff )
	{
		if( onOff == true )
		{
			UploadSelectPhoto();
		}
	}
	
	public void Show()
	{
		UpdatePhoto();
		UpdateMyInfo();
		UpdateMessageOption();
		UpdateInviteOption();
	}
	
	/// <summary>
	/// Main photo: nUSE 1 with a non-empty path loads it, and nUSE 1 with an empty path leaves it
	/// untouched; any other nUSE resets it. The pending slot follows nWAITSTATE.
	/// </summary>
	public void UpdatePhoto()
	{
		if( MYINFO.stMYPHOTO.nUSE == 1 )
		{
			if( MYINFO.stMYPHOTO.szPHOTO.Length > 0 )
			{
				AvtDownloader.Instance.reqAvatar( false, (MYINFO.stMYPHOTO.szPHOTO.Length > 0) ? true : false, true, 
					MYINFO.stMYPHOTO.szPHOTO, null, utMyPhoto, 170.0f, 170.0f, false, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
			}
		}
		else
		{
			ResetAvatar();
		}
		
		// State 2 shows the waiting text and loads the pending photo; 3 goes through
		// ConfirmChangeAvatar(true); 4 shows rejected; any other value clears the pending slot.
		if( MYINFO.stMYPHOTO.nWAITSTATE == 2 )
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
			
			if( MYINFO.stMYPHOTO.szPHOTO.Length > 0 )
			{
				Debug.Log( "MYINFO.stMYPHOTO.nWAITSTATE == 2" );
				AvtDownloader.Instance.reqAvatar( false, (MYINFO.stMYPHOTO.szPHOTO.Length > 0) ? true : false, true, 
					MYINFO.stMYPHOTO.szPHOTO, null, utTakePhoto, 170.0f, 170.0f, true, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
			}
		}
		else if( MYINFO.stMYPHOTO.nWAITSTATE == 3 )
		{
			ConfirmChangeAvatar( true );
		}
		else if( MYINFO.stMYPHOTO.nWAITSTATE == 4 )
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_REJECTED);
			// ConfirmChangeAvatar(false) reloads the main slot, then the rejected photo is loaded
			// into the pending slot.
			ConfirmChangeAvatar( false );
			
			Debug.Log( "MYINFO.stMYPHOTO.nWAITSTATE == 4" );
			AvtDownloader.Instance.reqAvatar( false, (MYINFO.stMYPHOTO.szPHOTO.Length > 0) ? true : false, true, 
				MYINFO.stMYPHOTO.szPHOTO, null, utTakePhoto, 170.0f, 170.0f, true, false, MYINFO.stMYINFO.stPROFILE.nSEX , false );
		}
		else
		{
			ResetPhoto();
		}
	}
	
	/// <summary>
	/// The web version keeps the button hidden, so requests to change it are ignored there.
	/// </summary>
	public void EnableLogoutButton( bool bEnable )
	{
		if( bWebPlayerVersion )
		{
			return;
		}
		
		ubLogout.enabled = bEnable;
	}
	
		
	// event
	void OnCallCamera()
	{
		// Closes the photo-source panel before handing control to the native camera.
		EnableWarning( false );
		JavaCallTest.Instance.JavaTakePhotoAction( gPTBuffer.szLoginID );
	}
	
	void OnCallAlbum()
	{
		EnableWarning( false );
		JavaCallTest.Instance.JavaSelectPicture( gPTBuffer.szLoginID );
	}
	
	void OnWarningClose()
	{
		EnableWarning( false );
	}

	/// <summary>
	/// Does nothing while MyInfoSocketProcess reports its connection as ready.
	/// </summary>
	void OnBack()
	{
		if( MyInfoSocketProcess.Instance.isReadyConnection() )
		{
			return;
		}
		
		// remove temp file...
		if( MYINFO != null && MYINFO.stMYPHOTO.szPHOTO.Length > 0 )
		{
			VelroNexCache.TexListDelete(gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO);
		}
		
		// 필터링 체크 추가
		if( CSlangFilter.Instance.hasSlang( this.uiMyMsg.value ) )
		{
			// On slang, the input goes back to the last accepted text and no option change is
			// sent.
			this.uiMyMsg.value = this.currentMsg;
			PANMsgBox.Instance.SetMsgBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR) );
			return;
		}
		
		// The accepted text becomes the new baseline, then the options and message are sent
		// through MyInfoSocketProcess.
		this.currentMsg = this.uiMyMsg.value;
		MyInfoSocketProcess.Instance.PP_OptionChange( MYINFO.stMYOPTION.nRECMSG, MYINFO.stMYOPTION.nRECINVITEFRIEND, this.currentMsg );
		MyInfoSocketProcess.Instance.PP_OptionChange( MYINFO.stMYOPTION.nRECMSG, MYINFO.stMYOPTION.nRECINVITEFRIEND, this.uiMyMsg.value );
	}
	
	void OnLinkage()
	{
		PANEL_Linkage.Instance.AutoOpenWindow( null, string.Empty );
	}
	
	void OnEditEmail()
	{
		PANChangeEmail.Instance.EnableWindow( true );
	}
	
	void OnEditPassword()
	{
		PANChangePW.Instance.EnableWindow( true );
	}
	
	/// <summary>
	/// The web build calls a page function with the session id; other builds open the camera/album
	/// panel.
	/// </summary>
	void OnRegistration()
	{
		if( gPTBuffer.isPlatformWeb() )
		{
				Application.ExternalCall("webPlayerFileUpload", "sid="+gPTBuffer.szLoginPW);
		}
		else
		{
			EnableWarning( true );
		}
	}
	
	void OnUpload()
	{
		UploadSelectPhoto();
	}
	
	/// <summary>
	/// Cycles 0 to 1 to 2 to 0 in MYINFO only; the server learns of it when OnBack sends the
	/// options.
	/// </summary>
	void OnMessageSwitch()
	{
		if( MYINFO.stMYOPTION.nRECMSG < 2 ) 
		{
			MYINFO.stMYOPTION.nRECMSG += 1;
		}
		else
		{
			MYINFO.stMYOPTION.nRECMSG = 0;
		}
		
		UpdateMessageOption();
	}
	
	/// <summary>
	/// Flips between 0 and 1 locally; it is sent by OnBack, like the message option.
	/// </summary>
	void OnInviteSwitch()
	{
		if( MYINFO.stMYOPTION.nRECINVITEFRIEND == 0 ) 
		{
			MYINFO.stMYOPTION.nRECINVITEFRIEND = 1;
		}
		else
		{
			MYINFO.stMYOPTION.nRECINVITEFRIEND = 0;
		}
		
		UpdateInviteOption();
	}
	
	void OnCachePhoto()
	{
	}
	
	void OnMessageEdit()
	{
		
	}
	
	void OnMyMsgSubmit()
	{
	}
	
	/// <summary>
	/// Clears native cookies on mobile, logs out of Facebook if logged in, then returns to the
	/// login scene.
	/// </summary>
	void OnLogout()
	{
		OnFACEBOOKLOGOUT();
		
		if( FB.IsLoggedIn == true )
		{
			FB.Logout();
		}
		
		gPTBuffer.SceneLogin();
	}
	
	void OnFACEBOOKLOGOUT()
	{
		if( !gPTBuffer.isPlatformMobile() )
		{
			return;
		}
		JavaCallTest.Instance.JavaCookieReset();
	}
	
	/// <summary>
	/// An empty path shows an error box and stops. Otherwise the photo button is disabled and
	/// InvokeProcess runs after one second.
	/// </summary>
	public void wwwFileUpload( string fullPath )
	{
		szPictureFullPath = fullPath;
		
		if( fullPath.Length == 0 )
		{
			PANMsgBox.Instance.MessageBox( "FileUpload No Path error", "......" );
			
			return;
		}
		
		EnableTakePhotoButton( false );
		
		Invoke("InvokeProcess", 1);
	}
	
	/// <summary>
	/// Reads the whole file into a memory buffer and uploads it named after the login ID with a
	/// .png extension; an empty file shows an error instead.
	/// </summary>
	void InvokeProcess()
	{
		FileStream fs = File.OpenRead ( szPictureFullPath );
		
		if( fs.Length > 0 )
		{
			MemoryStream output = new MemoryStream();
			output.SetLength( fs.Length );
					
			fs.Read( output.GetBuffer(), 0, (int)fs.Length );

			StartCoroutine( FileUploadProcess( gPTBuffer.szLoginID+".png", output.GetBuffer() ) );
		}
		else
		{
			PANMsgBox.Instance.MessageBox( "OpenRead ERROR", szPictureFullPath );
		}
		
		fs.Close();
	}
	
	/// <summary>
	/// Posts the bytes as multipart field "fileupload" to the upload URL from webServerSet. It only
	/// sets uploadFailMsg and activeMode; Update shows the result.
	/// </summary>
	public IEnumerator FileUploadProcess( string fname, byte[] buf )
	{
		PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE, true );
		
		string url = webServerSet.Instance.Get_Url( WEBURL.REQ_UPLOAD_PHOTO );
		
		WWWForm form = new WWWForm();
		form.AddBinaryData("fileupload", buf, fname ,"image/png");
		
		WWW w = new WWW( url, form);	// multipart/form-data//
		
		yield return w;
		
		if( w.error != null )
		{
			Debug.Log( " Upload ERROR " );
			
			uploadFailMsg = w.error + ", NAME=" + fname;
			
			activeMode = 1;
		}
		else
		{
			Debug.Log( " Upload OK " );
			
			activeMode = 2;
		}
	}

	/// <summary>
	/// Sends the path as a plain form field rather than the file bytes; on success the response
	/// text goes into uploadFailMsg.
	/// </summary>
	public IEnumerator FileUploadDirectProcess( string fullPath )
	{
		string url = "http://test.gameportal.example/sitecmd/file/phoneupload.html";
		
		WWWForm form = new WWWForm();
		form.AddField( "file", fullPath );
		form.AddField( "submit", "upload" );
		
		
		WWW w = new WWW( url, form);
		
		yield return w;
		
		if( w.error != null )
		{
			Debug.Log( " Upload ERROR " );
			uploadFailMsg = w.error;
			activeMode = 1;
		}
		else
		{
			Debug.Log( " Upload OK " );
			uploadFailMsg = w.text;
			
			activeMode = 2;
		}
	}

	/// <summary>
	/// Loads the local file through WWW first, then posts its bytes as field "UploadFile"; results
	/// are reported through activeMode like the other uploads.
	/// </summary>
	public IEnumerator FileUploadIIProcess( string fullPath, string fname )
	{
		string url = string.Format("http://test.gameportal.example/sitecmd/file/phoneupload.html");
	
		WWW localFile = new WWW( fullPath );

		yield return localFile;
	
		WWWForm form = new WWWForm();
		form.AddBinaryData( "UploadFile", localFile.bytes, fname, "image/png" );
		
		WWW w = new WWW( url, form);
		yield return w;
		
		if( w.error != null )
		{
			Debug.Log( " Upload ERROR " );
			
			uploadFailMsg = w.error;
			
			activeMode = 1;
		}
		else
		{
			Debug.Log( " Upload OK : " + w.text );
			
			uploadFailMsg = w.text;
			
			activeMode = 2;
		}
	}
}
