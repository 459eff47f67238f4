/*
 * Runs the options screen. Start loads the localized labels, shows the stored Config values on the
 * switch sprites and the volume slider, then asks OptionSocketProcess for version info. The
 * private On* handlers respond to the screen's controls; most of them check the platform first,
 * then write Config and redraw the matching switch. Push and version changes go through the
 * server. OptionSocketProcess reports back by calling SetSwitchPush and EnableVersionMark on
 * Instance. Update handles the Escape key and makes the new-version mark blink while aniVersion is
 * set.
 */
using UnityEngine;

public class OptionInterface : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. OptionSocketProcess reaches EnableVersionMark and SetSwitchPush through it, so
	/// this scene must be loaded before a reply arrives.
	/// </summary>
	public static OptionInterface Instance;

	public UISprite		usLogo;

	public UILabel		ulVersion;
	public UILabel		ulTLanguage;
	public UILabel		ulSound;
	public UILabel		ulVibration;
	public UILabel		ulInvite;
	public UILabel		ulPush;
	public UILabel		ulSupport;
	public UILabel		ulHighRes;
	public UILabel		ul3GPhotoDown;
	
	public UISprite		usVersionNew;
	public UILabel		ulVersionVar;
	
	public UISlider		uslSound;
	
	/// <summary>
	/// Each switch is a pair of sprites. The matching SetSwitch method gives the active side the on
	/// sprite name and the other side the off name, and the push handlers read those names back to
	/// learn the current state.
	/// </summary>
	public UISprite		ussVibrationON;
	public UILabel		ulVibrationON;
	public UISprite		ussVibrationOFF;
	public UILabel		ulVibrationOFF;
	
	public UISprite		ussInviteON;
	public UILabel		ulInviteON;
	public UISprite		ussInviteOFF;
	public UILabel		ulInviteOFF;
	
	public UISprite		ussPushON;
	public UILabel		ulPushON;
	public UISprite		ussPushOFF;
	public UILabel		ulPushOFF;
	
	public UILabel		ulSupportWeb;
	public UILabel		ulSupportTel;
	public UIButton		ubSupportWeb;
	public UIButton		ubSupportTel;
	
	public UISprite		ussHighResON;
	public UILabel		ulHighResON;
	public UISprite		ussHighResOFF;
	public UILabel		ulHighResOFF;
	
	public UISprite		uss3GDownON;
	public UILabel		ul3GDownON;
	public UISprite		uss3GDownOFF;
	public UILabel		ul3GDownOFF;
	
	public UILabel		ulLanguage;
	
	public UISprite		usSceneTitle;
	public UISprite		usScreenSetCover;
	
	public UILabel		ulPolicy;
	public UILabel		ulShortcut;
	
	/// <summary>
	/// While this is true, Update makes usVersionNew blink. It is also the condition OnVersion
	/// checks before opening the store page.
	/// </summary>
	private bool	aniVersion	= false;
	/// <summary>
	/// Time since the last blink step. Update resets it to zero instead of subtracting, so a slow
	/// frame does not produce extra steps.
	/// </summary>
	private float	aniVersionTick	= 0.0f;
	/// <summary>
	/// Counts down from 2 to 0 and then restarts at 2. Values above 1 fade the mark out and values
	/// at or below 1 fade it back in.
	/// </summary>
	private float	aniVersionBlend	= 1.0f;
	
	/// <summary>
	/// Show sets the slider value before this becomes true, so OnSliderChange ignores that first
	/// change and does not write it back to Config.
	/// </summary>
	private bool	bStarted = false;
	
	void Awake()
	{
		Instance = this;        		
	}
	
	void Start()
	{
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
		// A stored SOUND value of 0 means muted. OnSliderChange writes this flag.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0? true : false);
		
		// On platforms other than mobile, the version button and both support buttons are
		// disabled.
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			usVersionNew.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = false;
			ulSupportTel.enabled = false;
			ubSupportWeb.transform.localPosition = new Vector3(220f, -379f, 0f);
			
			ubSupportWeb.isEnabled = false;
			ubSupportTel.isEnabled = false;
		} 
		
		// The web support button position and the hidden telephone label are applied on every
		// platform, not only in the branch above.
		ubSupportWeb.transform.localPosition = new Vector3(220f, -379f, 0f);		
		ulSupportTel.enabled = false;
		ubSupportTel.isEnabled = false;
		
		// SetUIText runs before Show, and bStarted is set only after Show, so the slider setup
		// inside Show is not treated as a user change.
		SetUIText();
		Show();
		bStarted = true;
	}
	
	private void SetUIText()
	{
		// MakePixelPerfect resizes the sprite to the native size of its new image, so it is called
		// again after each name change.
		if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
		{
			usSceneTitle.spriteName = "t_option_i";
			usSceneTitle.MakePixelPerfect();
		} else {
			usSceneTitle.spriteName = "t_option";
			usSceneTitle.MakePixelPerfect();			
		}
		
		ulVersion.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_VERSION);
		ulVersionVar.text = gPTBuffer.thisVer;
		
		ulTLanguage.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_LANGUAGE);
		
		ulSound.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_VOLUME);
		ulVibration.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_VIBE);
		ulInvite.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_INVITE);
		ulPush.text =  LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_PUSH);
		ulSupport.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_SUPPORT);
		ulHighRes.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_HIGHRES);
		ul3GPhotoDown.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_3GPHOTODOWN);
		ulSupportWeb.text = "http://www.support-center.example";
			
		ulVibrationON.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		ulVibrationOFF.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		ulInviteON.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		ulInviteOFF.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		ulPushON.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		ulPushOFF.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		ulHighResON.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		ulHighResOFF.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		ul3GDownON.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		ul3GDownOFF.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		
		// Shows the name of the language a tap would switch to, and displays "VIETNAM" as
		// "VIETNAMESE". OnLanguage calls this method again after each switch, so the label changes
		// with it.
		ulLanguage.text = gPTBuffer.GetNextLanguage();
		if(ulLanguage.text.Equals("VIETNAM")== true)
		{
			ulLanguage.text = "VIETNAMESE";	
		}
		
		ulPolicy.text = LTEXTUI.get(LTEXTUIIDX.OPTION_POLICY);
		ulShortcut.text = LTEXTUI.get(LTEXTUIIDX.OPTION_SHORTCUT);
		
	}
	
	void Update()
	{
		// Escape is checked before the blink code, because that code can return from Update early.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();			
		}
		
		if(aniVersion == true )
		{	
			// The blend drops by 0.05 after at least 0.02 s have passed, so one cycle from 2 to 0
			// takes 40 steps. Example: a blend of 1.5 gives alpha 0.5 while fading out, and 0.25
			// gives alpha 0.75 while fading in.
			aniVersionTick = aniVersionTick + Time.deltaTime;
			if(aniVersionTick < 0.02f)
			{
				return;	
			}
			aniVersionTick = 0.0f;
			
			aniVersionBlend -= 0.05f;
			if(aniVersionBlend < 0.0f)
			{
				aniVersionBlend = 0.0f;	
			}
			
			if(aniVersionBlend > 1.0f)
			{
				usVersionNew.color = new Color(1.0f,1.0f,1.0f, aniVersionBlend - 1.0f);
			}else{
				usVersionNew.color = new Color(1.0f,1.0f,1.0f, 1.0f- aniVersionBlend);
			}
			
			// Reaching 0 shows the mark at full alpha, and the restart at 2 makes the next step
			// start fading it out again.
			if(aniVersionBlend <= 0.0f)
			{
				aniVersionBlend = 2.0f;
			}
		}
	}
	
	private void Show()
	{
		SetSwitchVibration(Config.getInt(CONFIGIDX.OPTION_VIB) == 1 ? true : false);
		// Invites are stored inverted: DIS_INVITE 0 means invites are on.
		SetSwitchInvite(Config.getInt(CONFIGIDX.DIS_INVITE) == 0 ? true : false);
		SetSwitchPush(Config.getInt(CONFIGIDX.OPTION_PUSH) == 1 ? true : false);
		SetSwitchHighRes(Config.getInt(CONFIGIDX.OPTION_HIGHRES) == 1 ? true : false);
		SetSwitch3GDown(Config.getInt(CONFIGIDX.OPTION_3GPHOTODOWN) == 1 ? true : false);
		
		// Volume is stored as an integer scaled by 1000. Example: 750 gives a slider value of
		// 0.75.
		float fset = ((float)Config.getInt(CONFIGIDX.OPTION_VOLUME)/1000.0f);
		uslSound.value = fset;
		
		// The mark stays hidden until the server replies with index 1. The request string is "S",
		// the game code, a dot and thisVer; for example, game code G and version V give "SG.V".
		EnableVersionMark(false);
		OptionSocketProcess.Instance.PP_VersionInfoReq("S"+gPTBuffer.GetGameCode()+"."+gPTBuffer.thisVer);		
	}
	
	/// <summary>
	/// Only sprite names change here; Config is written by the callers.
	/// </summary>
	private void SetSwitchVibration(bool onOff)
	{
		if(onOff == true)
		{
			ussVibrationON.spriteName = "b_blue_on";
			ussVibrationOFF.spriteName = "b_blue_off";
		} else {
			ussVibrationON.spriteName = "b_blue_off";
			ussVibrationOFF.spriteName = "b_blue_on";			
		}
	}
	
	private void SetSwitchInvite(bool onOff)
	{
		if(onOff == true)
		{
			ussInviteON.spriteName = "b_blue_on";
			ussInviteOFF.spriteName = "b_blue_off";
		} else {
			ussInviteON.spriteName = "b_blue_off";
			ussInviteOFF.spriteName = "b_blue_on";			
		}		
	}
	
	/// <summary>
	/// Public because OptionSocketProcess calls it when the server's push reply arrives.
	/// </summary>
	public void SetSwitchPush(bool onOff)
	{
		if(onOff == true)
		{
			ussPushON.spriteName = "b_blue_on";
			ussPushOFF.spriteName = "b_blue_off";
		} else {
			ussPushON.spriteName = "b_blue_off";
			ussPushOFF.spriteName = "b_blue_on";			
		}			
	}
	
	public void SetSwitchHighRes(bool onOff)
	{
		if(onOff == true)
		{
			ussHighResON.spriteName = "b_blue_on";
			ussHighResOFF.spriteName = "b_blue_off";
		} else {
			ussHighResON.spriteName = "b_blue_off";
			ussHighResOFF.spriteName = "b_blue_on";			
		}			
	}

	public void SetSwitch3GDown(bool onOff)
	{
		if(onOff == true)
		{
			uss3GDownON.spriteName = "b_blue_on";
			uss3GDownOFF.spriteName = "b_blue_off";
		} else {
			uss3GDownON.spriteName = "b_blue_off";
			uss3GDownOFF.spriteName = "b_blue_on";			
		}			
	}	
	
	/// <summary>
	/// Turning the mark on resets the blend to 2 at full alpha, so the blink starts by fading out.
	/// Turning it off hides the sprite and stops the animation in Update.
	/// </summary>
	public void EnableVersionMark(bool onOff)
	{
		if(onOff == true)
		{
			aniVersionBlend	= 2.0f;
			usVersionNew.color = new Color(1.0f,1.0f,1.0f, 1.0f);
		}
		usVersionNew.enabled = onOff;
		aniVersion    = onOff;
	}
	
	//============ Event Handle
	
	// back
	private void OnBack()
	{
		// Goes home at once if there is no connection. Otherwise the scene change happens when the
		// server closes the connection.
		OptionSocketProcess.Instance.GotoSceneMainHome();
	}
	
	/// <summary>
	/// Does nothing unless the new-version mark is showing. It opens the Android URL of the first
	/// app-list entry whose game code matches this game. If no entry matches, it shows the
	/// pre-service message.
	/// </summary>
	private void OnVersion()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		Debug.Log("OnVERSION click .");
		if(aniVersion == true )
		{
			for(int i=0; i< webAppInfos.appList.Count; i++)
			{
				APP_STATE it = webAppInfos.appList[i];
				if(it.szGameCode.Equals(gPTBuffer.GetGameCode()) == true)
				{
					Application.OpenURL(it.szAndroidUrl);	
					return;
				}
			}
			
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));			
		}
	}
	
	/// <summary>
	/// Example: a slider value of 0.4567 is stored as 456 because the cast truncates. Exactly 0
	/// also clears the SOUND flag, which Start reads as mute the next time a scene loads.
	/// </summary>
	public void OnSliderChange()
	{
		if(!bStarted)return;
		
		Config.setInt(CONFIGIDX.OPTION_VOLUME , (int)(uslSound.value*1000.0f));
		
		if(uslSound.value == 0.000f)
		{
			Config.setInt(CONFIGIDX.SOUND, 0);	
		}
		else 
		{
			Config.setInt(CONFIGIDX.SOUND, 1);
		}
		MAIN_SOUND.Instance.volume(uslSound.value);
	}
	
	private void OnVibrationON()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		// Vibrates once so the user feels the setting as it is turned on.
		iPhoneUtils.Vibrate();		
		Config.setInt(CONFIGIDX.OPTION_VIB, 1);
		SetSwitchVibration(true);
	}
	
	private void OnVibrationOFF()
	{		
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		Config.setInt(CONFIGIDX.OPTION_VIB, 0);
		SetSwitchVibration(false);	
	}
	
	private void OnInviteON()
	{			
		Config.setInt(CONFIGIDX.DIS_INVITE, 0);
		SetSwitchInvite(true);
	}
	
	private void OnInviteOFF()
	{				
		Config.setInt(CONFIGIDX.DIS_INVITE, 1);
		SetSwitchInvite(false);
	}
	
	/// <summary>
	/// If the on sprite already shows the on name, push is already enabled and the handler returns.
	/// The switch is not redrawn here; it changes only when OptionSocketProcess calls
	/// SetSwitchPush.
	/// </summary>
	private void OnPushAlertON()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		if(ussPushON.spriteName.Equals("b_blue_on")== true)
		{
			return;	
		}
		
		if(gPTBuffer.isPlatformMobile()== true)
		{
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
			
			Config.setInt(CONFIGIDX.OPTION_PUSH, 1);		
			JavaCallTest.Instance.RegPushMsg(true);
		}
	}
	
	private void OnPushAlertOFF()
	{		
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		if(ussPushOFF.spriteName.Equals("b_blue_on")== true)
		{
			return;	
		}
		
		if(gPTBuffer.isPlatformMobile()== true)
		{
			// Config must be written before PP_SetPushMessage runs, because the request reads
			// OPTION_PUSH from Config as the value to send.
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
			
			Config.setInt(CONFIGIDX.OPTION_PUSH, 0);		
			OptionSocketProcess.Instance.PP_SetPushMessage();		
		}
	}	
	
	/// <summary>
	/// Android only, and a no-op if high resolution is already stored. A black cover hides the
	/// screen, the resolution changes 0.5 s later and the cover is removed at 1.0 s. Invoke finds
	/// methods by name, so renaming ChangeResolution or SetScreenCoverOff breaks this without a
	/// compile error.
	/// </summary>
	private void OnHighResON()
	{				
		if(!gPTBuffer.isPlatformAndroid()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_IS_ONLY_ANDROID));
			return;
		}
		
		
		
		if(Config.getInt(CONFIGIDX.OPTION_HIGHRES)== 1)
		{
			return;		
		}
		
		Config.setInt(CONFIGIDX.OPTION_HIGHRES, 1);
		SetSwitchHighRes(true);
		
		// OptionSocketProcess.OnApplicationPause also reads these values when the app resumes, so
		// the choice survives a pause.
		ScreenSet.nUserScreenSetX	= 960;
		ScreenSet.nUserScreenSetY	= 640;
		SetScreenCover(true);
		
		Invoke("ChangeResolution", 0.5f);
		Invoke("SetScreenCoverOff", 1.0f);
	}
	
	private void OnHighResOFF()
	{
		if(!gPTBuffer.isPlatformAndroid()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_IS_ONLY_ANDROID));
			return;
		}
		
		if(Config.getInt(CONFIGIDX.OPTION_HIGHRES)== 0)
		{
			return;		
		}
		
		Config.setInt(CONFIGIDX.OPTION_HIGHRES, 0);
		SetSwitchHighRes(false);
		
		ScreenSet.nUserScreenSetX	= 480;
		ScreenSet.nUserScreenSetY	= 320;
		SetScreenCover(true);
		
		Invoke("ChangeResolution", 0.5f);
		Invoke("SetScreenCoverOff", 1.0f);
	}
	
	
	/// <summary>
	/// Applies the stored size in full-screen mode, then calls "callTest" on the native activity.
	/// </summary>
	private void ChangeResolution()
	{
		Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		JavaCallTest.Instance.activity.Call("callTest","screen set");	
	}
	
	private void SetScreenCover(bool bOn)
	{
		if(bOn == true)
		{
			// An opaque black cover; alpha 0 makes it invisible again.
			usScreenSetCover.color = new Color(0,0,0,1); 
		}else {
			usScreenSetCover.color = new Color(0,0,0,0);	
		}
	}
	
	/// <summary>
	/// A version with no arguments exists because Invoke cannot pass parameters.
	/// </summary>
	private void SetScreenCoverOff()
	{
		usScreenSetCover.color = new Color(0,0,0,0);
	}
	
	/// <summary>
	/// Config is not written here; the setting goes to AvtDownloader.Set_3GPhotoDownload, and Show
	/// reads OPTION_3GPHOTODOWN from Config.
	/// </summary>
	private void On3GDownON()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		AvtDownloader.Instance.Set_3GPhotoDownload(true);
		SetSwitch3GDown(true);
	}
	
	private void On3GDownOFF()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		AvtDownloader.Instance.Set_3GPhotoDownload(false);
		SetSwitch3GDown(false);
	}	
	
	private void OnSupportWeb()
	{
		// The label text is also the link, so changing the label changes where the button leads.
		Application.OpenURL(ulSupportWeb.text);
	}
	
	private void OnSupportTel()
	{		
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			PANMsgBox.Instance.MessageBox(string.Empty,
					LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}	
		
		// Passes the telephone label text to the native bridge.
		JavaCallTest.Instance.JavaCALL(ulSupportTel.text);
	}
	
	/// <summary>
	/// Switches only between INDONESIA and ENGLISH; any other current language becomes INDONESIA.
	/// </summary>
	private void OnLanguage()
	{
		if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
		{
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;	
		}
		else
		{
			gPTBuffer.curLanguage = LANGUAGE.INDONESIA;	
		}
		
		Config.setInt(CONFIGIDX.LANGUAGE, (int)gPTBuffer.curLanguage);
		// Both text tables are reset before SetUIText, so the labels are rebuilt in the new
		// language.
		LTEXTUI.Reset();
		LTEXTMSG.Reset();
		
		SetUIText();
	}
	
	/// <summary>
	/// Outside mobile the page opens with Application.OpenURL; on mobile it goes through the native
	/// bridge.
	/// </summary>
	private void OnPolicy()
	{
		if(!gPTBuffer.isPlatformMobile()== true)
		{
			Application.OpenURL("http://www.member-portal.example/id_member/member_eula.asp");
		}
		else
		{
			JavaCallTest.Instance.JavaOpenWeb("http://www.member-portal.example/id_member/member_eula.asp");	
		}
	}
}
