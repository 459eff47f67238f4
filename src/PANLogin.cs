/*
 * Runs the login screen. Awake and Start pick a login mode for the platform and restore saved
 * credentials. Update then polls a chain of web components: server state, app list, version check,
 * and SMS, email and Facebook invite texts, each handler issuing the next request, and may end in
 * an automatic login. An ID/password login goes through webLogin, or on web builds through the
 * page and RecFromWeb, and then opens GameSocket. A Facebook login goes through the SDK, a key
 * request and an auth request whose '|'-separated reply fills gPTBuffer before connecting.
 */
using System;
using UnityEngine;
using Facebook;
using SimpleJSON;

public class PANLogin : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; holds the most recently awakened instance, through which the public entry
	/// points below are reached.
	/// </summary>
	public static PANLogin Instance;

	public GameObject pfAppIcon;
	public UIGrid ugAppGrid;
	public UIInput _scEditID;
	public UIInput _scEditPWD;
	public UILabel ulLogin;
	public UILabel ulFindPwd;
	public UILabel ulJoin;
	public UILabel ulFacebook;
	public UILabel ulFieldID;
	public UILabel ulFieldPW;
	public UILabel ulInfoForgot;
	public UILabel ulInfoOther;
	public UISprite sprWScreen;
	public UISprite usWebLogo;
	public UISprite usLogo;
	public UILabel ulCheckNet;
	public UILabel ulRuleInfo;
	public UILabel ulVerForWEB;
	public UILabel ulLanguageTitle;
	/// <summary>
	/// Checked by OnOK: once it exceeds 2, the captcha opens instead of a login; a correct captcha
	/// resets it to 0.
	/// </summary>
	public int nLoginNum;
	public UILabel ulCapchaTitle;
	public UIPanel _pCapcha;
	public UILabel[] lbCaptcha;
	/// <summary>
	/// Code the player must type, built by StartCaptcha from one character per lbCaptcha label and
	/// cleared whenever the panel closes.
	/// </summary>
	private string strCaptcha;
	public UIInput inputCapcha;
	public UILabel lbErrMsg;
	public UILabel lbCapchaDefult;
	public UISprite sprWScreenCapcha;
	public UILabel lbCapchaCancle;
	public UILabel lbExplain;

	private bool autoSaveFlag;
	private bool _bFacebookProc;
	private float _fFacebookTime;
	/// <summary>
	/// Set in Start on non-web builds when both fields are filled and the last login was not
	/// through Facebook; the end of the invite chain in Update then calls OnOK.
	/// </summary>
	private bool bAutoLogin;
	/// <summary>
	/// Set in Start when the last successful login was through Facebook; the invite chain then
	/// calls OnFacebook, but only if bAutoLogin is false.
	/// </summary>
	private bool bMobileAutoFBLoing;

	/// <summary>
	/// Login mode. 2 (web) hands login to the page and skips the version and invite steps. 0 logs
	/// in through webLogin. Any other value makes OnOK connect straight to the stored gPTBuffer
	/// server. Awake assigns it on every path, so the initializer never survives.
	/// </summary>
	public int _nWebLogin = 1;
	public bool bPushRegTest = true;

	/// <summary>
	/// Facebook user id kept from LoginCallback or FbLoggedin until DoneGetFBkey puts it into the
	/// auth URL.
	/// </summary>
	private string _strFBOpenID = string.Empty;

	void Awake()
	{
		Instance = this;

		// The mobile branch and the fallback branch both give 0; only web builds get 2.
		if (gPTBuffer.isPlatformWeb ()) {
			_nWebLogin = 2;
		} else if (gPTBuffer.isPlatformMobile ()) {
			_nWebLogin = 0;
		} else {
			_nWebLogin = 0;
		}

		if (gPTBuffer.isPlatformWeb ()) {
			usWebLogo.enabled = true;
		} else {
			usWebLogo.enabled = false;
		}

		gPTBuffer.curLanguage = (LANGUAGE)Config.getInt (CONFIGIDX.LANGUAGE);
		gPTBuffer.Initialize ();
		VelroNexCache.TexListReset ();
		PlayerPrefs.SetInt ("LoginA", 1);
	}

	void Start()
	{
		// This init reports through OnInitComplete; OnFacebook uses a different init callback if
		// the SDK is still not ready when the button is pressed.
		FB.Init (OnInitComplete, OnHideUnity, null);
		gPTBuffer.bFacebookLogin = false;

		usLogo.spriteName = gPTBuffer.GetLogoSprName ();
		usLogo.MakePixelPerfect ();
		// Enlarges the pixel-perfect size by 1.2 on X and Y, e.g. 200x100 becomes 240x120; Z is
		// kept.
		usLogo.transform.localScale = new Vector3 (usLogo.transform.localScale.x * 1.2f, usLogo.transform.localScale.y * 1.2f, usLogo.transform.localScale.z);

		MAIN_SOUND.Instance.mute (Config.getInt (CONFIGIDX.SOUND) == 0);

		// On the first run the overlay is placed in front at z -5 at half alpha with the
		// connecting spinner; on non-web builds the version step in Update later hides it and
		// moves it back to z 10.
		if (webServerSet.runCount == 0) {
			sprWScreen.gameObject.SetActive (true);
			sprWScreen.transform.localPosition = new Vector3 (0f, 0f, -5f);
			SetBlendWallScreen (0.5f);
			PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
		} else {
			sprWScreen.gameObject.SetActive (false);
		}

		gPTBuffer.bInfoLogin = false;
		gPTBuffer.INFO_CONNECT = null;

		// ConfigSetup, called next, overwrites both fields with the values saved in Config.
		_scEditID.value = "letsgo" + UnityEngine.Random.Range (1, 6).ToString ();
		_scEditPWD.value = "00000000";

		ConfigSetup ();

		// Web builds cover the form with an opaque black overlay, because login there goes through
		// the page.
		if (_nWebLogin == 2) {
			SetBlendWallScreen (1f);
			sprWScreen.color = new Color (0f, 0f, 0f, 1f);
		}

		ulCheckNet.enabled = false;
		SetUIText ();

		if (!gPTBuffer.isPlatformWeb ()) {
			// This runs after ConfigSetup, so the check sees the saved credentials.
			if (_scEditID.value.Length > 0 && _scEditPWD.value.Length > 0 && Config.getInt (CONFIGIDX.FACEBOOKLOGIN_BEFORE) == 0) {
				bAutoLogin = true;
			}

			if (Config.getInt (CONFIGIDX.FACEBOOKLOGIN_BEFORE) == 1) {
				bMobileAutoFBLoing = true;
			}
		}

		// If the app list is already filled, the icons are built now; otherwise Update builds them
		// once webAppInfos sets both of its flags.
		if (webAppInfos.appList.Count > 0) {
			IconSetup ();
		}

		if (Application.platform == RuntimePlatform.WindowsEditor) {
			ScreenSet.nUserScreenSetX = Screen.width;
			ScreenSet.nUserScreenSetY = Screen.height;
		}
	}

	private void SetBlendWallScreenCapcha(float blend)
	{
		sprWScreenCapcha.color = new Color (1f, 1f, 1f, blend);
	}

	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color (1f, 1f, 1f, blend);
	}

	/// <summary>
	/// Fills every label from the current text tables. OnLanguage calls this again after resetting
	/// the tables, so a new label set here follows language switches.
	/// </summary>
	private void SetUIText()
	{
		ulLogin.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_B_LOGIN);
		ulJoin.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_B_JOIN);
		ulFacebook.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_B_FACEBOOK);
		ulFindPwd.text = LTEXTUI.get (LTEXTUIIDX.FINDPWD_T_TITLE);
		lbCapchaCancle.text = LTEXTUI.get (LTEXTUIIDX.COMMON_B_CANCEL);
		lbExplain.text = LTEXTUI.get (LTEXTUIIDX.CAPCHA_EXPLAIN);
		ulRuleInfo.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_T_RULE_INFO);
		ulCheckNet.text = LTEXTUI.get (LTEXTUIIDX.CHECK_WIFI_3G_NET);
		ulVerForWEB.text = LTEXTUI.get (LTEXTUIIDX.COMMON_T_VERSION) + " " + gPTBuffer.thisVer;

		ulLanguageTitle.text = gPTBuffer.GetNextLanguage ();
		if (ulLanguageTitle.text.Equals ("VIETNAM")) {
			ulLanguageTitle.text = "VIETNAMESE";
		}

		ulFieldID.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_T_ID);
		ulFieldPW.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_T_PW);
		ulInfoForgot.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_T_FORGOT_INFO);
		ulInfoOther.text = LTEXTUI.get (LTEXTUIIDX.LOGIN_T_OTHER_GAMES);
		inputCapcha.defaultText = LTEXTUI.get (LTEXTUIIDX.CAPCHA_TEXT);
	}

	/// <summary>
	/// Opening raises the panel to depth 101, animates its backdrop alpha from 0 to 0.7 through
	/// AniTickMgrMain and draws a new code. Closing clears the input, the code and the error text
	/// and sends the panel to depth -100 while leaving it enabled.
	/// </summary>
	public void EnableCapcha(bool onOff)
	{
		if (onOff) {
			_pCapcha.depth = 101;
			_pCapcha.enabled = true;

			SetBlendWallScreenCapcha (0f);
			AniTickMgrMain.Instance.AddAniObject (sprWScreenCapcha.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend (sprWScreenCapcha.gameObject, sprWScreenCapcha, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode (sprWScreenCapcha.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			StartCaptcha ();
		} else {
			inputCapcha.value = string.Empty;
			strCaptcha = string.Empty;
			lbErrMsg.text = string.Empty;
			_pCapcha.depth = -100;
			_pCapcha.enabled = true;
		}
	}

	/// <summary>
	/// Exact, case-sensitive match. A match closes the panel and resets nLoginNum but does not log
	/// in, so the player presses login again. A miss clears the input, shows the error in red and
	/// draws a new code.
	/// </summary>
	private void OnCapcha()
	{
		if (strCaptcha == inputCapcha.value) {
			EnableCapcha (false);
			nLoginNum = 0;
		} else {
			inputCapcha.value = string.Empty;
			lbErrMsg.color = new Color (1f, 0f, 0f);
			lbErrMsg.text = LTEXTUI.get (LTEXTUIIDX.CAPCHA_ERR);
			StartCaptcha ();
		}
	}

	/// <summary>
	/// Cancel path: closes the panel without resetting nLoginNum, so the next OnOK opens the
	/// captcha again.
	/// </summary>
	private void OnExit()
	{
		inputCapcha.value = string.Empty;
		strCaptcha = string.Empty;
		lbErrMsg.text = string.Empty;
		_pCapcha.enabled = false;
		_pCapcha.depth = -100;
		EnableCapcha (false);
	}

	/// <summary>
	/// int Random.Range excludes its maximum. Each label gets a scale of 1–2 per axis, a rotation
	/// of −70..69 degrees, a y of −7..14 with its x kept, a random colour and one character.
	/// </summary>
	private void StartCaptcha()
	{
		strCaptcha = string.Empty;

		for (int idx = 0; idx < lbCaptcha.Length; idx++) {
			int scaleX = UnityEngine.Random.Range (1, 3);
			int scaleY = UnityEngine.Random.Range (1, 3);
			int angle = UnityEngine.Random.Range (-70, 70);
			int style = UnityEngine.Random.Range (0, 3);
			int posY = UnityEngine.Random.Range (-7, 15);
			int red = UnityEngine.Random.Range (0, 255);
			int green = UnityEngine.Random.Range (0, 255);
			int blue = UnityEngine.Random.Range (0, 255);
			// About half the labels get a letter, codes 97–122 giving 'a'–'z'; the rest get codes
			// 48–57, giving '0'–'9'. With two labels, "k7" is a possible code.
			int charKind = UnityEngine.Random.Range (0, 2);
			int charCode;

			if (charKind == 0) {
				charCode = UnityEngine.Random.Range (97, 123);
			} else {
				charCode = UnityEngine.Random.Range (48, 58);
			}

			UILabel label = lbCaptcha[idx];
			label.transform.localScale = new Vector3 (scaleX, scaleY, 1f);
			label.transform.localEulerAngles = new Vector3 (0f, 0f, angle);
			label.transform.localPosition = new Vector3 (label.transform.localPosition.x, posY, 0f);
			// Channels 0–254 are divided by 255 to give colour values 0..~1.
			label.color = new Color (red / 255f, green / 255f, blue / 255f);
			label.text = ((char)charCode).ToString ();

			switch (style) {
			case 0:
				label.fontStyle = FontStyle.Normal;
				break;
			case 1:
				label.fontStyle = FontStyle.Bold;
				break;
			case 2:
				label.fontStyle = FontStyle.Italic;
				break;
			case 3:
				label.fontStyle = FontStyle.BoldAndItalic;
				break;
			}

			// Characters join in lbCaptcha array order, so the labels' x positions must follow
			// that order for the code to read correctly.
			strCaptcha += label.text;
		}
	}

	/// <summary>
	/// Runs every frame. A block fires only when a component's start and end flags are both true.
	/// It clears both flags before acting, so each result is handled once. Escape opens the quit
	/// window and skips everything else for that frame.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			OnQUIT ();
			return;
		}

		// While gPTBuffer.bInfoLogin is set, neither web results nor the Tab key are handled here;
		// Start clears it.
		if (gPTBuffer.bInfoLogin) {
			return;
		}

		if (webServerSet.Instance.serverSetStart && webServerSet.Instance.serverSetEnd) {
			webServerSet.Instance.serverSetStart = false;
			webServerSet.Instance.serverSetEnd = false;

			// getStateOK 1 with serverState 0 moves on to the app list. A nonzero state shows the
			// server's message and marks the box as QUIT. A failed request offers a retry of
			// Get_ServerState and shows the network hint.
			if (webServerSet.Instance.getStateOK == 1) {
				if (webServerSet.Instance.serverState == 0) {
					// Both modes issue the same request.
					if (_nWebLogin == 2) {
						webAppInfos.Instance.Get_AppInfosCheck ();
					} else {
						webAppInfos.Instance.Get_AppInfosCheck ();
					}
				} else {
					PANLoading.Instance.EnableWindow (false);
					PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.QUIT);
					PANMsgBox.Instance.MessageBox ("", webServerSet.Instance.serverMsg);
				}
			} else {
				PANLoading.Instance.EnableWindow (false);
				PANEL_Retry.Instance.Retry (webServerSet.Instance.gameObject, "Get_ServerState", true);
				ulCheckNet.enabled = true;
			}
		}

		if (webAppInfos.Instance.bStart && webAppInfos.Instance.bEnd) {
			webAppInfos.Instance.bStart = false;
			webAppInfos.Instance.bEnd = false;

			IconSetup ();

			// After the icons are built, web builds go straight to OnOK, which calls the page;
			// other builds continue to the version check.
			if (_nWebLogin == 2) {
				OnOK ();
			} else {
				webVersion.Instance.Get_VersionCheck ();
			}
		}

		if (webVersion.Instance.versionStart && webVersion.Instance.versionEnd) {
			webVersion.Instance.versionStart = false;
			webVersion.Instance.versionEnd = false;

			if (webVersion.Instance.getVersionOK == 1) {
				// Only "Y" continues. Any other value shows a message whose button calls
				// connectAppDownload, and the return skips the rest of this frame.
				if (webVersion.Instance.versionConfirm.Equals ("Y")) {
					if (gPTBuffer.FACEBOOKmsg.Length > 0) {
						PANLoading.Instance.EnableWindow (false);
					}

					if (_nWebLogin == 2) {
						OnOK ();
					} else {
						PANLoading.Instance.EnableWindow (false);
						sprWScreen.gameObject.SetActive (false);
						sprWScreen.transform.localPosition = new Vector3 (0f, 0f, 10f);
						// Starts the invite chain SMS → EMAIL → FACEBOOK. Each reply is stored in
						// gPTBuffer and the next one is requested, as the blocks below do.
						webInviteMsg.Instance.Get_InviteMsg (WEB_MSG.SMS);
					}
				} else {
					PANLoading.Instance.EnableWindow (false);
					PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.T_DIS_VERSION), gameObject, "connectAppDownload");
					return;
				}
			} else {
				PANLoading.Instance.EnableWindow (false);
				PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.QUIT);
				PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			}
		}

		if (webInviteMsg.Instance.msgStart && webInviteMsg.Instance.msgEnd) {
			webInviteMsg.Instance.msgStart = false;
			webInviteMsg.Instance.msgEnd = false;

			if (webInviteMsg.Instance.getMsgOK == 1) {
				if (webInviteMsg.Instance._eMsg == WEB_MSG.SMS) {
					gPTBuffer.SMSmsg = webInviteMsg.Instance.szSuccessMsg;
					PANLoading.Instance.EnableWindow (false);
					webInviteMsg.Instance.Get_InviteMsg (WEB_MSG.EMAIL);
				} else if (webInviteMsg.Instance._eMsg == WEB_MSG.EMAIL) {
					string emailMsg = webInviteMsg.Instance.szSuccessMsg;
					// A reply with no '|' becomes the whole message. "Title|Body" gives the title
					// "Title" and the message "Body". Three or more parts leave both values as
					// they were.
					string[] emailParts = emailMsg.Split ('|');

					if (emailParts.Length == 0 || emailParts.Length == 1) {
						gPTBuffer.EMAILmsg = emailMsg;
					} else if (emailParts.Length == 2) {
						gPTBuffer.EMAILtitle = emailParts[0];
						gPTBuffer.EMAILmsg = emailParts[1];
					}

					PANLoading.Instance.EnableWindow (false);
					webInviteMsg.Instance.Get_InviteMsg (WEB_MSG.FACEBOOK);
				} else if (webInviteMsg.Instance._eMsg == WEB_MSG.FACEBOOK) {
					gPTBuffer.FACEBOOKmsg = webInviteMsg.Instance.szSuccessMsg;

					// Auto login fires only while no version request is pending, and an
					// ID/password auto login takes priority over a Facebook one.
					if (!webVersion.Instance.versionStart && !webVersion.Instance.versionEnd) {
						PANLoading.Instance.EnableWindow (false);

						if (bAutoLogin) {
							OnOK ();
						} else if (bMobileAutoFBLoing) {
							OnFacebook ();
						}
					}
				}
			}
		}

		if (webLogin.Instance.loginStart && webLogin.Instance.loginEnd) {
			webLogin.Instance.loginStart = false;
			webLogin.Instance.loginEnd = false;

			if (webLogin.Instance.loginOK == 1) {
				// Clearing the Facebook flag makes the next Start choose the ID/password auto
				// login.
				Config.setInt (CONFIGIDX.FACEBOOKLOGIN_BEFORE, 0);

				gPTBuffer.szLoginID = webLogin.Instance.userID;
				// The session id returned by the server is stored as the login password; the
				// lowercase ID is what the game server receives.
				gPTBuffer.szLoginPW = webLogin.Instance.sessionID;
				gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower ();

				PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);

				// int.Parse throws on text that is not numeric; the fixed-server setting below
				// replaces both the IP and this port.
				int port = int.Parse (webLogin.Instance.chnPORT);
				gPTBuffer.stMyInfo.nChannel = int.Parse (webLogin.Instance.channel);

				if (gPTBuffer.bFixConnectInfoServer) {
					webLogin.Instance.chnIP = gPTBuffer.szInfoFixIP;
					port = gPTBuffer.nInfoFixPort;
				}

				if (GameSocket.Connect (webLogin.Instance.chnIP, port)) {
					gPTBuffer.serverIP = webLogin.Instance.chnIP;
					gPTBuffer.serverPort = port;
				} else {
					PANLoading.Instance.EnableWindow (false);
					PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
				}
			} else {
				PANLoading.Instance.EnableWindow (false);
			}
		}

		// Tab swaps focus between the two fields, and only when one of them has focus.
		if (Input.GetKeyUp (KeyCode.Tab)) {
			if (_scEditID.isSelected) {
				_scEditPWD.isSelected = true;
				_scEditID.isSelected = false;
			} else if (_scEditPWD.isSelected) {
				_scEditID.isSelected = true;
				_scEditPWD.isSelected = false;
			}
		}
	}

	/// <summary>
	/// Toggles only between Indonesian and English; any other current language becomes Indonesian.
	/// The choice is saved, and the text tables are reset so they reload in the new language.
	/// </summary>
	private void OnLanguage()
	{
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
		} else {
			gPTBuffer.curLanguage = LANGUAGE.INDONESIA;
		}

		Config.setInt (CONFIGIDX.LANGUAGE, (int)gPTBuffer.curLanguage);
		LTEXTUI.Reset ();
		LTEXTMSG.Reset ();
		SetUIText ();
		RefreshIconSetup ();
	}

	/// <summary>
	/// Opens the Android store URL of the entry whose game code matches this game, then quits; if
	/// no entry matches, it just quits.
	/// </summary>
	private void connectAppDownload()
	{
		for (int i = 0; i < webAppInfos.appList.Count; i++) {
			APP_STATE appState = webAppInfos.appList[i];
			if (appState.szGameCode.Equals (gPTBuffer.GetGameCode ())) {
				Application.OpenURL (appState.szAndroidUrl);
				Application.Quit ();
				return;
			}
		}

		Application.Quit ();
	}

	private void ConfigSetup()
	{
		autoSaveFlag = true;
		_scEditID.value = Config.getString (CONFIGIDX.LOGIN_ID);
		_scEditPWD.value = Config.getString (CONFIGIDX.LOGIN_PASS);
	}

	/// <summary>
	/// An empty argument leaves its field unchanged; a null argument throws on Length.
	/// </summary>
	public void SetID_PWD(string id, string pwd)
	{
		if (id.Length > 0) {
			_scEditID.value = id;
		}

		if (pwd.Length > 0) {
			_scEditPWD.value = pwd;
		}
	}

	public void SetID(string id)
	{
		if (id.Length > 0) {
			_scEditID.value = id;
		}
	}

	public void SetFailAppInfos()
	{
		ulCheckNet.enabled = true;
	}

	/// <summary>
	/// After a language change, only closed icons are relabelled, using the first UILabel found
	/// under each icon.
	/// </summary>
	private void RefreshIconSetup()
	{
		APPInfoIcon[] icons = ugAppGrid.gameObject.GetComponentsInChildren<APPInfoIcon> ();
		if (icons.Length == 0) {
			return;
		}

		for (int i = 0; i < icons.Length; i++) {
			if (!icons[i].bOpen) {
				UILabel label = icons[i].gameObject.GetComponentInChildren<UILabel> ();
				label.text = LTEXTMSG.get (LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
			}
		}
	}

	/// <summary>
	/// Adds one icon per app entry and aims its button messages at this object, so OnAppIcon here
	/// receives clicks. It copies the entry's data and requests an 85x85 icon texture. Closed apps
	/// lose their collider, get a dimmed first texture and show the not-in-service text. Each call
	/// appends icons and does not remove existing children.
	/// </summary>
	private void IconSetup()
	{
		ulCheckNet.enabled = false;

		int appCount = webAppInfos.appList.Count;
		Debug.Log ("App Icons ENTRY = " + appCount.ToString ());

		for (int i = 0; i < appCount; i++) {
			GameObject iconObj = NGUITools.AddChild (ugAppGrid.gameObject, pfAppIcon);

			UIButtonMessage buttonMsg = iconObj.GetComponent<UIButtonMessage> ();
			buttonMsg.target = gameObject;

			APPInfoIcon icon = iconObj.GetComponent<APPInfoIcon> ();
			APP_STATE appState = webAppInfos.appList[i];

			icon.gameCode = appState.szGameCode;
			icon.iconURL = appState.iconURL;
			icon.identifier = appState.execAndroid;
			icon.marketURL = appState.szAndroidUrl;
			icon.linkShareApp = appState.execIOS;
			icon.iTuneURL = appState.szIOSUrl;
			icon.bOpen = appState.bOpen;

			AvtDownloader.Instance.reqAvatar (false, true, false, icon.iconURL, null, icon.utAppIcon, 85f, 85f, false, true, 0, true, webAppInfos.Instance.gameObject, "OnAppIconTexture");

			if (!icon.bOpen) {
				iconObj.GetComponent<BoxCollider> ().enabled = false;

				UITexture[] textures = iconObj.GetComponentsInChildren<UITexture> (true);
				textures[0].color = new Color (0.4f, 0.4f, 0.4f, 0.5f);

				UILabel[] labels = iconObj.GetComponentsInChildren<UILabel> (true);
				labels[0].color = new Color (1f, 1f, 1f, 1f);
				labels[0].text = LTEXTMSG.get (LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
				labels[0].enabled = true;
			}
		}

		// Lays out the grid once, after all icons are added.
		ugAppGrid.Reposition ();
	}

	private void OnID()
	{
	}

	public void OnPWD()
	{
		if (_scEditPWD.value.Length > 0) {
			OnOK ();
		}
	}

	/// <summary>
	/// Checks run in this order: captcha gate, first-run server state, web handoff, ID and password
	/// validation, saving to Config, then the mode-specific login.
	/// </summary>
	public void OnOK()
	{
		if (nLoginNum > 2) {
			EnableCapcha (true);
			return;
		}

		// On the first run, a nonzero server state blocks any login.
		if (webServerSet.runCount == 0 && webServerSet.Instance.serverState != 0) {
			return;
		}

		if (_nWebLogin == 2) {
			Application.ExternalCall ("RecFromUnity", gPTBuffer.GetGameCode ());
			return;
		}

		if (!gPTBuffer.InfoCheck (INFOCHECK.ID, _scEditID.value)) {
			PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.LOGIN_ERR_INPUT_ID));
			return;
		}

		if (!gPTBuffer.InfoCheck (INFOCHECK.PWD, _scEditPWD.value)) {
			PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.LOGIN_ERR_INPUT_PW));
			return;
		}

		gPTBuffer.szRealPW = _scEditPWD.value;

		// Saved before the request finishes, so ConfigSetup restores these values on the next
		// start even if the login fails.
		Config.setString (CONFIGIDX.LOGIN_ID, _scEditID.value);
		Config.setString (CONFIGIDX.LOGIN_PASS, _scEditPWD.value);
		Config.setString (CONFIGIDX.IDSAVE, _scEditID.value);

		// Mode 0 sends a request only when none is pending; the result is handled in Update. Other
		// modes reset gPTBuffer and connect directly with the stored server address and
		// loginChannel.
		if (_nWebLogin == 0) {
			if (!webLogin.Instance.loginStart) {
				PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
				webLogin.Instance.Login (_scEditID.value, _scEditPWD.value);
				gPTBuffer.szRealPW = _scEditPWD.value;
			}
		} else {
			gPTBuffer.Initialize ();
			gPTBuffer.szLoginID = _scEditID.value;
			gPTBuffer.szLoginPW = _scEditPWD.value;
			gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower ();

			PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
			gPTBuffer.stMyInfo.nChannel = gPTBuffer.loginChannel;

			if (!GameSocket.Connect (gPTBuffer.serverIP, gPTBuffer.serverPort)) {
				PANLoading.Instance.EnableWindow (false);
				PANMsgBox.Instance.MessageBox ("", LTEXTMSG.get (LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
			}
		}
	}

	private void OnQUIT()
	{
		PANExit.Instance.EnableWindow (true, OUT_TYPE.QUIT);
	}

	/// <summary>
	/// Receives the clicked icon from the UIButtonMessage target set in IconSetup; objects without
	/// an APPInfoIcon are ignored.
	/// </summary>
	private void OnAppIcon(GameObject obj)
	{
		APPInfoIcon icon = obj.GetComponent<APPInfoIcon> ();
		if (icon == null) {
			return;
		}

		JavaCallTest.Instance.OpenOtherApp (icon);
	}

	private void OnJOIN()
	{
		PANRegister.Instance.EnableWindow (true);
	}

	private void OnFINDPWD()
	{
		PANFindPwd.Instance.EnableWindow (true);
		PANFindPwd.Instance.SetID (_scEditID.value);
	}

	void OnWebLogo()
	{
		Application.OpenURL (webServerSet.Instance.Get_Url (WEBURL.REQ_SUPPORT_URL));
	}

	/// <summary>
	/// Opens the Facebook login URL, with the game code appended, in a web view through
	/// JavaCallTest.
	/// </summary>
	public void OnGateOpen()
	{
		PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
		// PHP로 넘어간다
		string gateUrl = webServerSet.Instance.Get_Url (WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode();
		JavaCallTest.Instance.JavaOpenWeb (gateUrl);
		JavaCallTest.Instance.JavaWebShow (false);
	}

	/// <summary>
	/// On web builds this only shows the spinner; the page completes the login through RecFromWeb.
	/// On mobile, a ready SDK either logs in or, with an existing session, goes straight to
	/// FbLoggedin. Otherwise the SDK is initialized and the player must press again, because
	/// OnFBInitComplete does not log in.
	/// </summary>
	void OnFacebook()
	{
		if (gPTBuffer.isPlatformWeb ()) {
			// 웹이면 화면 막자
			PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
			return;
		}

		if (FB.IsInitialized)
		{
			if (!FB.IsLoggedIn)
			{
				FB.Login("", LoginCallback);
			}
			else
			{
				FbLoggedin();
			}
		}
		else
		{
			// Init the FB SDK
			FB.Init(this.OnFBInitComplete, this.OnHideUnity,null);
		}
		
	}
		
	// Facebook SDK init complete callback
	private void OnFBInitComplete()
	{
		JavaCallTest.Instance.GetANDVersion ();
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	/// <summary>
	/// Path for an existing session: takes the id from FB.UserId instead of a login response, then
	/// makes the same key request as LoginCallback.
	/// </summary>
	private void FbLoggedin()
	{
		string fbId = string.Empty;
		
		PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
		Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 1); // 자동로그인
		// Get FB ID
		fbId = FB.UserId;
		
		_strFBOpenID = fbId;
		
		string getFBKeyUrl = webServerSet.Instance.Get_Url(WEBURL.GET_FACEBOOKKEY) + "?uopenid=" + fbId;
		
		StartCoroutine(webServerSet.Instance.GetFBkey_json(getFBKeyUrl, DoneGetFBkey));
	}
	
	/// <summary>
	/// Errors and cancellations are only logged and show no spinner. On success, user_id is read
	/// from the JSON response text.
	/// </summary>
	private void LoginCallback(FBResult result)
	{
		string message = string.Empty;
		string fbId = string.Empty;
		
		if (result.Error != null)
		{
			message = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			message = "Login cancelled by Player";
		}
		else
		{
			PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
			message = "Login was successful!";
			Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 1); // 자동로그인
			
			JSONNode jsonInfo = null;
			// Parse JSON response
			jsonInfo = JSON.Parse (result.Text);
			fbId = (string)jsonInfo["user_id"];
			
			_strFBOpenID = fbId;
			
			string getFBKeyUrl = webServerSet.Instance.Get_Url (WEBURL.GET_FACEBOOKKEY) + "?uopenid=" + fbId;
			
			Debug.Log("[PANLogin] LoginCallback(), token : " + fbId);
			Debug.Log("[PANLogin] LoginCallback(), url : " + getFBKeyUrl);
			
			StartCoroutine(webServerSet.Instance.GetFBkey_json(getFBKeyUrl, DoneGetFBkey));
		}
		
		Debug.Log(message);
	}
	
	/// <summary>
	/// Second step: the returned key becomes fbookkey in the auth URL, along with version,
	/// platform, open id, client IP, game code and device id; DoneAuthFB receives the result.
	/// </summary>
	public void DoneGetFBkey(bool bIsSuccess, string strReturn)
	{
		Debug.Log(" DoneGetFBkey ");
		
		if(bIsSuccess)
		{
			PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
			// REQ_FBOOKLOGIN 프로토콜, response를 가지고 ip, port, id, pass를 받아서 처리
			string fbLoginStr = webServerSet.Instance.Get_Url (WEBURL.REQ_FACEBOOK_LOGIN) + "&gversion=" + gPTBuffer.thisVer + "&platform=" + gPTBuffer.GetPlatformString()
				 + "&uopenid=" + _strFBOpenID + "&fbookkey=" + strReturn + "&clientip=" + Network.player.ipAddress + "&gcode=" + gPTBuffer.GetGameCode() + "&accuniqid=" + SystemInfo.deviceUniqueIdentifier;
			
			StartCoroutine(webServerSet.Instance.AuthFB(fbLoginStr, DoneAuthFB));
		}
		else
		{
			PANLoading.Instance.EnableWindow (false);
			PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.NULL);
			PANMsgBox.Instance.MessageBox("", "Get Facebook key failed");
		}
	}
	
	/// <summary>
	/// Needs at least 3 '|' fields here: field 2 is the ID and field 1 the password.
	/// FacebookIdConnection parses the string again and also reads fields 3–5, so six fields are
	/// needed in practice. For example, "a|pw|Id|host|9000|3" gives ID "id", password "pw", server
	/// host:9000 and channel 3.
	/// </summary>
	public void DoneAuthFB(bool bIsSuccess, string strReturn)
	{
		Debug.Log(" DoneAuthFB ");
		
		if(bIsSuccess)
		{
			PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
			// REQ_FBOOKLOGIN 프로토콜, response를 가지고 ip, port, id, pass를 받아서 처리
			string[] strLoginResponse = strReturn.Split('|');
			
			if(strLoginResponse.Length < 3)
			{
				PANLoading.Instance.EnableWindow (false);
				PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.NULL);
				PANMsgBox.Instance.MessageBox("", "Auth Facebook failed");
				return;
			}
			
			// id, pw
			gPTBuffer.szLoginID = strLoginResponse[2];
			gPTBuffer.szLoginPW = strLoginResponse[1];
			
			Debug.Log("[PANLogin] DoneAuthFB(),  szLoginID :" + strLoginResponse[2]);
			
			FacebookIdConnection(strReturn);
		}
		else
		{
			PANLoading.Instance.EnableWindow (false);
			PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.NULL);
			PANMsgBox.Instance.MessageBox("", "Auth Facebook failed");
		}
	}
		
	// Unity <-----> DPS & PHP & Js
	public void FacebookIdConnection(string szMsg)
	{
		if(szMsg.Length < 2)
		{
			PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
			return;
		}

		Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 1);

		string[] strLoginResponse = szMsg.Split('|');
		
		gPTBuffer.szLoginID = strLoginResponse[2];
		gPTBuffer.szLoginPW = strLoginResponse[1];
		
		gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower();

		// 서버에 연결, 내 정보 요청
		gPTBuffer.serverIP = strLoginResponse[3];
		gPTBuffer.serverPort = int.Parse(strLoginResponse[4]);
		gPTBuffer.stMyInfo.nChannel = int.Parse(strLoginResponse[5]);
		
		if(gPTBuffer.bFixConnectInfoServer)
		{
			gPTBuffer.serverIP = gPTBuffer.szInfoFixIP;
			gPTBuffer.serverPort = gPTBuffer.nInfoFixPort;
		}
		
		PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
		
		if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) // wifi 연결됨...
		{
			gPTBuffer.bFacebookLogin = true;
		}
		else
		{
			// 연결에 문제가 있으면...
			PANLoading.Instance.EnableWindow (false);
			PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
		}
	}

	/// <summary>
	/// Reply from the page, exactly five '|' fields: id|password|server|port|channel. For example,
	/// "Id|pw|host|9000|3" gives ID "id", port 9000 and channel 3; the fixed-server setting then
	/// overrides the server and port.
	/// </summary>
	public void RecFromWeb(string obj)
	{
		string[] RecFromWebArray = obj.Split('|');

		if(RecFromWebArray.Length != 5)
		{
			Debug.Log("RecFromWeb : obj = " + obj);
			PANMsgBox.Instance.MessageBox("RecFromWeb", "ERROR# : Parse");
			return;
		}

		gPTBuffer.szLoginID = RecFromWebArray[0];
		gPTBuffer.szLoginPW = RecFromWebArray[1];
		
		gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower();

		gPTBuffer.serverIP = RecFromWebArray[2];
		gPTBuffer.serverPort = int.Parse(RecFromWebArray[3]);
		gPTBuffer.stMyInfo.nChannel = int.Parse(RecFromWebArray[4]);
		
		if(gPTBuffer.bFixConnectInfoServer)
		{
			gPTBuffer.serverIP = gPTBuffer.szInfoFixIP;
			gPTBuffer.serverPort = gPTBuffer.nInfoFixPort;
		}
		
		PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);
		
		if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) // wifi 연결됨...
		{
			// 현재 특별한 내용 등록할게 없음
		}
		else
		{
			// 연결에 문제가 있으면...
			PANLoading.Instance.EnableWindow (false);
			PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
		}
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	/// <summary>
	/// Callback for the FB.Init in Start; after logging, it asks JavaCallTest for the Android
	/// version.
	/// </summary>
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);

		JavaCallTest.Instance.GetANDVersion ();
	}
}
