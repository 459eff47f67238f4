/*
 * Shares game content to Facebook: either a screenshot of the current frame or a server-supplied
 * case message with a picture. On mobile it posts through the Facebook SDK's FB.API, and after a
 * successful post it reports to the game server with an S_REQ_FBSHARE packet. On the Facebook web
 * canvas it calls the page function click_postingEvnt instead, and the page answers through
 * FBPostingResultFromWeb. A screenshot goes OnSCREENSHOT, then LoginFacebook (re-entered from
 * LoginCallback after a login), then the share popup, then OnSCREENSHOT_SHARE, then the ScreenShot
 * coroutine. A case share starts from a server packet that fills infoCaseShare or
 * infoCaseShareinfo before any share button can post it. Set_Loading and Update together pulse the
 * share icon while a post is in flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using LitJson;
using System;
using Facebook;


public class FBShareManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one other code reaches.
	/// </summary>
	public static FBShareManager Instance;

	public UIButton ubShare;
	public UISprite usShare;
	/// <summary>
	/// Panel holding the share button; Start sets its depth per game so the button draws above that
	/// game's UI.
	/// </summary>
	public UIPanel upPanel;

	// 스크린샷 공유팝업
	public UIPanel upSharePop;
	public UILabel ulSharePopTitle;
	public UILabel ulSharePopMsg;
	public UILabel ulSharePopOk;
	public UILabel ulSharePopCancel;

	// 족보공유 팝업
	public UIPanel upCasePop;
	public UILabel ulCasePopTitle;
	public UILabel ulCasePopMsg;
	public UILabel ulCasePopInfoMsg;
	public UILabel ulCasePopOk;
	public UILabel ulCasePopCancel;

	public UIButton ubCasePopOk;

	/// <summary>
	/// Shows the sprite named after the case code when the atlas has one, otherwise FB_ICON.
	/// </summary>
	public UISprite usJokboIcon;

	void Awake ()
	{
		FBShareManager.Instance = this;
	}


	// Use this for initialization
	void Start () 
	{
		// Both popups are closed here, even in scenes where the button is hidden and Start returns
		// early.
		bScreenShot = false;
		// 스크린샷이나 족보판넬 닫기
		EnablePopShare(false);
		EnablePopCase(false);

		// 스크린샷이 불가능한 곳에서는 버튼 안보이게
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) == false)
		{
			ubShare.gameObject.SetActive(false);
			return;
		}

		// A web build that is not the Facebook canvas has no posting path, so the button stays
		// hidden.
		if(gPTBuffer.isPlatformWeb() &&
		   gPTBuffer.isPlatformFBWeb() == false)
		{
			ubShare.gameObject.SetActive(false);
			return;
		}

		if (gPTBuffer.bUseFBPosting == false) {
			ubShare.gameObject.SetActive(false);
			return;
		}

		ubShare.gameObject.SetActive(true);

		// Halves the screen for larger displays, e.g. 1280x720 gives 640x360; otherwise the
		// 480x320 default stays.
		if(Screen.width > 480)
			v2ScreenShotSize = new Vector2(Screen.width / 2, Screen.height / 2);

		// UI뎁스 바꿔주기
		switch(gPTBuffer.GAMECODE)
		{
		// Each game gets its own depth and button position; game codes not listed, such as HOLLA,
		// keep the prefab's values.
		case (int)GameCode.SUTDA:
			// 화면 깊이
			upPanel.depth = 40;
			// 북북좌우로 버튼 위치 하기
			ubShare.transform.localPosition = new Vector3(364.0f, 245.0f, 0.0f);
			break;
		case (int)GameCode.BACK:
			upPanel.depth = 300;
			ubShare.transform.localPosition = new Vector3(192f, -297f, 0.0f);
			break;
		case (int)GameCode.CAPSA:
			upPanel.depth = 400;
			ubShare.transform.localPosition = new Vector3(280f, -30f, 0.0f);
			// 화면 밖으로 팝업 쪽기
			upSharePop.transform.localPosition = new Vector3(480f, -320f, 0.0f);
			upCasePop.transform.localPosition = new Vector3(480f, -320f, 0.0f);
			break;
			
		case (int)GameCode.POKER:
			upPanel.depth = 100;
			ubShare.transform.localPosition = new Vector3(-207.0f, 274.0f, 0.0f);
			break;
		case (int)GameCode.CHESS:
			upPanel.depth = 300;
			ubShare.transform.localPosition = new Vector3(354f, 289f, 0.0f);
			break;
		case (int)GameCode.DOMINO:
			upPanel.depth = 100;
			ubShare.transform.localPosition = new Vector3(-459f, 294f, 0.0f);
			break;
		case (int)GameCode.DOMINO99:
			upPanel.depth = 300;
			ubShare.transform.localPosition = new Vector3(-457f, 259f, 0.0f);
			break;
		case (int)GameCode.HOLDEM:			
			upPanel.depth = 300;
			ubShare.transform.localPosition = new Vector3(-457f, 259f, 0.0f);
			break;
		}

		// 텍스트 국가별로 바꾸기
		SetUIText();
	
	}

	/// <summary>
	/// 텍스트 국가별로 바꾸기
	/// </summary>
	void SetUIText()
	{
		// 스크린 샷
		ulSharePopTitle.text = LTEXTUI.get(LTEXTUIIDX.SCREENSHOTSHARE_TITLE);
		ulSharePopOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
		ulSharePopCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

		ulSharePopMsg.text = LTEXTMSG.get(LTEXTMSGIDX.GAME_SCREENSHOT_SHARE);

		// 족보공유
		ulCasePopTitle.text = LTEXTUI.get(LTEXTUIIDX.CASESHARE_TITLE);
		ulCasePopOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
		ulCasePopCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);

		ulCasePopInfoMsg.text = LTEXTUI.get(LTEXTUIIDX.CASESHARE_INFO);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Builds a two-second pulse: at 0.25 s alpha is 0.75 (fading out), at 1.5 s alpha is 0.5
		// (fading back in), and past 2 s the timer wraps to 0.
		if (bUseLoading) {
			fLoadingTime += Time.deltaTime;
			if(fLoadingTime > 2.0f)
			{
				fLoadingTime = 0.0f;
			}else if(fLoadingTime < 1.0f){
				usShare.color = new Color(1f, 1f, 1f, 1f - fLoadingTime);
			}else if(fLoadingTime > 1.0f){
				usShare.color = new Color(1f, 1f, 1f, fLoadingTime - 1.0f);
			}
		}
	}

	private float fLoadingTime = 0.0f;
	private bool bUseLoading = false;

	private Texture2D texScreenShot;
	private byte[] baScreenShot;

	/// <summary>
	/// Width and height used for the screenshot size.
	/// </summary>
	private Vector2 v2ScreenShotSize = new Vector2(480, 320);
	/// <summary>
	/// Case data from Set_FBCaseSharePacket; cleared by CaseShareResultHandler and OnCASE_CANCEL.
	/// </summary>
	private R_FBCASE_SHARE infoCaseShare = null;
	/// <summary>
	/// Case info from Set_FBInfoCaseSharePacket, used by OnCASE_SHARE_infoserver and
	/// Get_CasecdForInfo.
	/// </summary>
	private R_INFO_FBCASESHAREINFOREQ infoCaseShareinfo = null;

	/// <summary>
	/// Message-box item index; on a successful web case post it is split with __HI/__LOW to delete
	/// that item.
	/// </summary>
	private long nFBMessageIdx = 0;
	/// <summary>
	/// Case code of the last web post; FBPostingResultFromWeb reads it to choose between the "C00"
	/// screenshot messages and the case messages.
	/// </summary>
	private string szPostingCodeForWeb = string.Empty;

	/// <summary>
	/// LoginFacebook opens the screenshot popup only while this is true; Set_FBCaseSharePacket
	/// clears it.
	/// </summary>
	private bool bScreenShot = false;

	/// <summary>
	/// Returns false when there is no FacebookAddressManager, so callers treat that case as not
	/// logged in.
	/// </summary>
	private bool isFBValid()
	{
		if (FacebookAddressManager.Instance != null) {
			return FacebookAddressManager.Instance.isFBLoggedIn();
		} else {
			return false;
		}
	}

	/// <summary>
	/// Both branches reset the icon to full opacity, so the pulse always starts and ends opaque.
	/// </summary>
	private void Set_Loading(bool bOn)
	{
		if (bOn) {
			usShare.color = new Color(1f, 1f, 1f, 1f);
			fLoadingTime = 0.0f;
			bUseLoading = true;
		} else {
			bUseLoading = false;
			usShare.color = new Color(1f, 1f, 1f, 1f);
		}
	}

	private void Share_ScreenShot()
	{		
		// Called by name through Invoke in OnSCREENSHOT_SHARE, so renaming it silently stops
		// screenshots.
		StartCoroutine(ScreenShot());
	}

	public IEnumerator UploadScreenShotToWeb(byte[] bytedata)
	{
		string targetURL = webServerSet.Get_UrlStatic(WEBURL.REQ_FBWEB_SCREENSHOTUPLOAD);
		// Only the game code is passed in the query; the file itself goes in the multipart form.
		string url = targetURL + "?" + "gno=" + gPTBuffer.GetGameCode();


		System.DateTime date = System.DateTime.Now;
		// Date and time parts are appended as plain numbers with no separators or padding.
		string szDate = date.Year.ToString() + date.Month.ToString() + date.Day.ToString() + date.Hour.ToString() + date.Minute.ToString() + date.Second.ToString();

		// The same file name goes into the upload and into the page call, so the page can find the
		// uploaded image.
		string szFileName = gPTBuffer.szLoginID + szDate + ".png";

		WWWForm form = new WWWForm();
		form.AddBinaryData("fileupload", bytedata, szFileName, "image/png");

		WWW w = new WWW(url, form);
		yield return w;
		// On failure the loading pulse stops here; on success it keeps running until the page
		// calls FBPostingResultFromWeb.
		if (w.error != null) {
			Set_Loading(false);

			PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!", false);

			// post에 실패했음을 표시
			PANMsgBox.Instance.MessageBox(
				string.Empty
				, w.error);
		}
		else { 
			Application.ExternalCall("click_postingEvnt", new object[] { gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), "N00", szFileName });
		}
	}


	//결과를 받아 유저에게 보여줄 결과 창
	public void FBPostingResultFromWeb(string code)
	{

		// 로딩창 끄기
		if (PANLoading.Instance != null) {

			PANLoading.Instance.EnableWindow(false);
		}
		Set_Loading(false);

		//포스팅 성공
		if(code.Equals("1"))
		{
			if(szPostingCodeForWeb.Equals("C00"))
			{
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_SCREENSHOT_SHARE_SUCCESS), false);
			}
			else
			{
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_CASESHARE_SUCCESS), false);

				// Only the friends scene has a message list, so the shared message item is removed
				// only there.
				if(Application.loadedLevelName.Equals("SCFriends"))
				{
					FriendsCatalogOfMessage.Instance.DeleteItem(gPTBuffer.__HI(nFBMessageIdx), gPTBuffer.__LOW(nFBMessageIdx));
				}
			}
		}
		//이미 포스팅을 완료 하엿음
		else
		{
			if(szPostingCodeForWeb.Equals("C00"))
			{
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_SCREENSHOT_REWARD_ONESADAY), false);
			}
			else
			{
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_CASESHARE_ONESADAY), false);
			}
		}
	}

	// 족보공유 결과
	private void CaseShareResultHandler(string error, object result)
	{
		Set_Loading(false);

		if (error == null)
		{
			S_REQ_FBSHARE pkt = new S_REQ_FBSHARE();
			pkt.szCASECD = infoCaseShare.szCASECD;
			pkt.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
			pkt.szMSGIDX = infoCaseShare.szMSGIDX;

			pkt.send();
		}else
		{
			PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!", false);
			
			// post에 실패했음을 표시
			PANMsgBox.Instance.MessageBox(
				string.Empty
				, error);
		}
		// Cleared on success and failure alike, so a retry needs a new case packet.
		infoCaseShare = null;
	}

	// 족보 공유 결과
	private void CaseShareResultHandlerInfo(string error, object result)
	{
		PANLoading.Instance.EnableWindow(false);

		if (error == null)
		{
			if(Application.loadedLevelName.Equals("SCFriends"))
			{
				FriendsSocketProcess.Instance.PP_FBCaseShareReward();
			}
		}else
		{
			PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!", false);

			// post에 실패했음을 표시
			PANMsgBox.Instance.MessageBox(
				string.Empty
				, error);
		}
	}

	// 스크린샷 공유 결과
	private void ShareResultHandler(string error, object result)
	{
		Set_Loading(false);

		if (error == null)
		{
			S_REQ_FBSHARE pkt = new S_REQ_FBSHARE();
			pkt.szCASECD = "C00";
			pkt.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
			pkt.szMSGIDX = string.Empty;

			pkt.send();
		}else
		{
			PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!", false);

			// post에 실패했음을 표시
			PANMsgBox.Instance.MessageBox(
				string.Empty
				, error);
		}
	}

	/// <summary>
	/// 게임별 공유링크적기
	/// </summary>

	private string GetFBAppName()
	{
		// Stays empty for game codes not listed, so the "@fbgamename" placeholder is then replaced
		// with an empty string.
		string szAppName = string.Empty;

		switch(gPTBuffer.GAMECODE)
		{
		case (int)GameCode.HOLLA:
			szAppName = "https://apps.facebook.com/sample_holla";
			break;
		case (int)GameCode.CAPSA:
			szAppName = "https://apps.facebook.com/sample_capsa_banting";
			break;
		case (int)GameCode.CHESS:
			szAppName = "https://apps.facebook.com/sample_chess";
			break;
		case (int)GameCode.SUTDA:
			szAppName = "https://apps.facebook.com/sample_capsasusun";
			break;
		case (int)GameCode.BACK:
			szAppName = "https://apps.facebook.com/sample_chineseches";
			break;
		case (int)GameCode.POKER:
			szAppName = "https://apps.facebook.com/sample_poker";
			break;
		case (int)GameCode.DOMINO:
			szAppName = "https://apps.facebook.com/sample_domino";
			break;
		case (int)GameCode.DOMINO99:
			szAppName = "https://apps.facebook.com/sample_domino99";
			break;
		case (int)GameCode.HOLDEM:
			szAppName = "https://apps.facebook.com/sample_holdem";
			break;
		}

		return szAppName;
	}


	IEnumerator ScreenShot()
	{
        texScreenShot = null;

        // We should only read the screen after all rendering is complete
		yield return new WaitForEndOfFrame();
				
		// The texture is allocated only after the frame ends, because Screen size and pixels are
		// read at that point.
		texScreenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);

        // Read screen contents into the texture
		texScreenShot.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		texScreenShot.Apply();
		
        // Encode texture into PNG
        byte[] bytes = texScreenShot.EncodeToPNG();
		baScreenShot = bytes;
        // Only the PNG bytes are needed later, so the texture is destroyed at once instead of
        // waiting for garbage collection.
        GameObject.DestroyImmediate(texScreenShot);

		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", baScreenShot, "InteractiveConsole.png");

		// Mobile posts the image with a message built from two server URLs, after the placeholders
		// in the game link are replaced.
		if(gPTBuffer.isPlatformMobile())
		{
			string sharemsg = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_SCREENSHOT_SHAREMSG);

			string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);
			gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
			gamelink = gamelink.Replace("@fbgamename", this.GetFBAppName());

			string postmsg = sharemsg + " " + gamelink;

			wwwForm.AddField("message", postmsg);

			FB.API("me/photos", Facebook.HttpMethod.POST, result => ShareResultHandler(result.Error, result.Text), wwwForm);
		}else if(gPTBuffer.isPlatformFBWeb()){

			// The web path records the code before uploading, because the page's result handler
			// needs it later.
			string szCASECD = "C00";	// 스크린 공유 
			szPostingCodeForWeb = szCASECD;
			StartCoroutine(this.UploadScreenShotToWeb(baScreenShot));
		}
	}

	
	/// <summary>
	/// Only logs the response text.
	/// </summary>
	private void Callback(FBResult result)
	{
		Debug.Log(result.Text);
	}
	

	//////////////////////////////////////////////////////////////////////
	// 화면 호출 관련
	//////////////////////////////////////////////////////////////////////
	public void EnablePopShare(bool onOff)
	{



		// Showing the popup picks a per-game depth, with 40 for unlisted games; hiding it also
		// drops the depth to -100.
		if(onOff)
		{
			// UI뎁스 바꿔주기
			switch(gPTBuffer.GAMECODE)
			{
			case (int)GameCode.SUTDA:
				// 화면 깊이
				upSharePop.depth = 40;
				break;
			case (int)GameCode.BACK:
				upSharePop.depth = 40;
				break;
			case (int)GameCode.CAPSA:
				upSharePop.depth = 200;
				break;
				
			case (int)GameCode.POKER:
				upSharePop.depth = 200;
				break;
			case (int)GameCode.CHESS:
				upSharePop.depth = 100;
				break;
			case (int)GameCode.DOMINO:
				upSharePop.depth = 200;
				break;
			case (int)GameCode.DOMINO99:
			case (int)GameCode.HOLDEM:
				upSharePop.depth = 200;
				break;
			default:
				upSharePop.depth = 40;
				break;
			}
		}else{
			upSharePop.depth = -100;
		}

		// 온오프
		upSharePop.gameObject.SetActive(onOff);
	}

	public void EnablePopCase(bool onOff)
	{

		// The OK button is shown only to a logged-in mobile user or on the Facebook canvas, so
		// other platforms can read the case but not share it.
		if(onOff)
		{
			// OK버튼을 공유불가능하게
			if(gPTBuffer.isPlatformMobile())
			{
				if(FB.IsLoggedIn == false)
				{
					ubCasePopOk.gameObject.SetActive(false);
				}else
				{
					ubCasePopOk.gameObject.SetActive(true);
				}
			}else if(gPTBuffer.isPlatformFBWeb())
			{
				ubCasePopOk.gameObject.SetActive(true);
			}else{
				ubCasePopOk.gameObject.SetActive(false);
			}

			switch(gPTBuffer.GAMECODE)
			{
			case (int)GameCode.SUTDA:
				// 깊이 
				upCasePop.depth = 50;
				break;
			case (int)GameCode.BACK:
				upCasePop.depth = 40;
				break;
			case (int)GameCode.CAPSA:
				upCasePop.depth = 200;
				break;
				
			case (int)GameCode.POKER:
				upCasePop.depth = 200;
				break;
			case (int)GameCode.CHESS:
				upCasePop.depth = 100;
				break;
			case (int)GameCode.DOMINO:
				upCasePop.depth = 200;
				break;
			case (int)GameCode.DOMINO99:
			case (int)GameCode.HOLDEM:
				upCasePop.depth = 200;
				break;
			default:
				upCasePop.depth = 40;
				break;
			}

		}else{
			upCasePop.depth = -100;
		}

		// 온오프
		upCasePop.gameObject.SetActive(onOff);
	}

	//////////////////////////////////////////////////////////////////////
	// 서버에서 받은 결과
	//////////////////////////////////////////////////////////////////////
	// 스크린샷 올리기 결과
	public void Set_ShareResultPacket(R_REQ_FBSHARE result)
	{
		// Shows the server's message only when it is non-empty and the scroll panel exists.
		if (PANEL_ScrollMessage.Instance != null) {
			if(result.szRESULTMSG.Length > 0)
			{
				PANEL_ScrollMessage.Instance.ShowMessage(result.szRESULTMSG, false);
			}
		}
	}

	// 족보 공유 요청 결과
	public void Set_FBCaseSharePacket(R_FBCASE_SHARE fbcase)
	{
		// 웹버전에서는 파우릿이 아닐경우 안 써짐
		if (gPTBuffer.isPlatformWeb() &&
		    gPTBuffer.isPlatformFBWeb() == false) {
			return;
		}

		// Clearing this stops a later login callback from opening the screenshot popup over the
		// case popup.
		bScreenShot = false;

		infoCaseShare = fbcase;

		ulCasePopMsg.text = fbcase.szSHAREMSG;

		// Set first as the fallback, then replaced if the atlas loop finds a sprite named after
		// the case code.
		usJokboIcon.spriteName = "FB_ICON";

		List<UISpriteData> atlasList = usJokboIcon.atlas.spriteList;
		for (int i=0; i<atlasList.Count; i++) {
			if(	atlasList[i].name.Equals(infoCaseShare.szCASECD) )
			{
				usJokboIcon.spriteName = infoCaseShare.szCASECD;
				break;
			}
		}

		EnablePopCase(true);
	}

	// 족보 공유 
	public void Set_FBInfoCaseSharePacket(R_INFO_FBCASESHAREINFOREQ info)
	{
		// Stored before posting, because OnCASE_SHARE_infoserver and Get_CasecdForInfo read the
		// field, not the argument.
		infoCaseShareinfo = info;

		OnCASE_SHARE_infoserver();
	}

	// 쪽지함 족보공유 호출 
	public void Set_FBCaseShareForMessageItem(long nMessageIdx)
	{
		// Saved even outside the friends scene, but the info request goes out only inside it.
		nFBMessageIdx = nMessageIdx;

		if(Application.loadedLevelName.Equals("SCFriends"))
		{
			FriendsSocketProcess.Instance.PP_FBCaseShareInfoReq();
		}
	}

	public long Get_FBMessageIdx()
	{
		return nFBMessageIdx;
	}

	/// <summary>
	/// Needs Set_FBInfoCaseSharePacket to have run first, since the field starts null.
	/// </summary>
	public string Get_CasecdForInfo()
	{
		return infoCaseShareinfo.szCASECD;
	}

	//////////////////////////////////////////////////////////////////////
	// 버튼 클릭 이벤트
	//////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 스크린샷 공유하기 실행부분
	/// </summary>
	public void OnSCREENSHOT_SHARE()
	{
		// Closes the popup and starts the pulse before the delayed capture, so the popup is off
		// screen when the frame is read.
		EnablePopShare(false);
		Set_Loading(true);
		// 잠시 팝업이 껌벅이는 현상이 있어서 딜레이 줌
		Invoke("Share_ScreenShot", 0.5f);
	}

	public void OnSCREENSHOT_CANCEL()
	{
		EnablePopShare(false);
	}

	/// 스크린샷 공유 버튼
	public void OnSCREENSHOT()
	{
		// The flag lets LoginFacebook, or its login callback, open the share popup once a session
		// exists.
		bScreenShot = true;
		LoginFacebook ();
	
		// 팝업 상태에 따라 바뀜 OnSCREENSHOT_SHARE 혹은 OnSCREENSHOT_CANCEL로
	}

	/// <summary>
	/// 족보공유 관련 버튼
	/// </summary>
	public void OnCASE_SHARE()
	{
		// Ignored while a post is in flight, so repeated taps don't post twice.
		if(this.bUseLoading) return;

		if(gPTBuffer.isPlatformMobile())
		{
			if(FB.IsLoggedIn == false)
			{
				// On this early return the case popup stays open and infoCaseShare is kept, so the
				// user can log in and tap again.
				PANMsgBox.Instance.MessageBox(
					string.Empty
					, LTEXTMSG.get(LTEXTMSGIDX.ALL_NEED_FBLOGIN_TOSHARE ));

				return;
			}

			Set_Loading(true);

			if(infoCaseShare != null)
			{
				string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);
				gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
				gamelink = gamelink.Replace("@fbgamename", this.GetFBAppName());

				string postmsg = infoCaseShare.szPOSTINGMSG + " " + gamelink;

				// The feed post carries message, caption, picture, link and name; the link is the
				// same value GetFBAppName puts into the message.
				FB.API("/me/feed", Facebook.HttpMethod.POST, result => CaseShareResultHandler(result.Error, result.Text), new Dictionary<string, string>() 
				       {
					{ "message", postmsg }
					,{ "caption", gPTBuffer.GET_GAMENAME() }
					,{ "picture", infoCaseShare.szIMGURL }
					,{ "link", this.GetFBAppName() }
					,{ "name", infoCaseShare.szCASENAME }
				});
			}

		}else if(gPTBuffer.isPlatformWeb())
		{
			Set_Loading(true);

			// The case code is recorded before the page call, so FBPostingResultFromWeb shows case
			// messages rather than screenshot messages.
			szPostingCodeForWeb = infoCaseShare.szCASECD;

			if(gPTBuffer.isPlatformFBWeb())
			{
				Application.ExternalCall("click_postingEvnt", new object[] { gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), szPostingCodeForWeb, "nofile" });
			}
		}

		// Reached after both the mobile and web paths, so the popup always closes once a share has
		// started.
		EnablePopCase(false);
	}

	public void OnCASE_CANCEL()
	{
		infoCaseShare = null;

		EnablePopCase(false);
	}

	// 족보 공유 Info 
	public void OnCASE_SHARE_infoserver()
	{
		// Posts the info-based case message straight away, without opening the case popup.
		if(gPTBuffer.isPlatformMobile())
		{
			if(this.isFBValid() == false)
			{
				// Login is handed to FacebookAddressManager, which owns the login-then-share flow
				// for this path.
				FacebookAddressManager.Instance.Req_LoginAndCaseShare();

				return;
			}

			if(infoCaseShareinfo != null)
			{
				PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);



				string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);
				gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
				gamelink = gamelink.Replace("@fbgamename", this.GetFBAppName());

				string postmsg = infoCaseShareinfo.szPOSTMSG + " " + gamelink;
				// Posts the message only, with no picture or link fields.
				FB.API("/me/feed", Facebook.HttpMethod.POST, r => CaseShareResultHandlerInfo(r.Error, r.Text), new Dictionary<string, string>() { { "message", postmsg } });
			}
		}else if(gPTBuffer.isPlatformWeb())
		{
			szPostingCodeForWeb = infoCaseShareinfo.szCASECD;

			if(gPTBuffer.isPlatformFBWeb())
			{

				PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

				Application.ExternalCall("click_postingEvnt", new object[] { gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), szPostingCodeForWeb, "nofile" });
			}
		}
	}


	//////////////////////////////////////////////////////////////////////
	// 페이스북 관련
	//////////////////////////////////////////////////////////////////////

	// 페이스북 게스트 로그인
	// facebook login
	private void LoginFacebook()
	{
		// Requires both a session and the screenshot flag; a logged-in user without the flag gets
		// nothing.
		if (FB.IsLoggedIn && bScreenShot) {
			if(this.bUseLoading) return;

			if(gPTBuffer.isPlatformMobile())
			{

				if(FB.IsLoggedIn == false)
				{
					PANMsgBox.Instance.MessageBox(
						string.Empty
						, LTEXTMSG.get(LTEXTMSGIDX.ALL_NEED_FBLOGIN_TOSHARE ));

					return;
				}

				EnablePopShare(true);
							
			}else if(gPTBuffer.isPlatformWeb())
			{
				if(gPTBuffer.isPlatformFBWeb())
				{
					EnablePopShare(true);
				}
			}
		}
		else if (!FB.IsLoggedIn)
		{			
			// No permission scope is requested; on success LoginCallback calls this method again,
			// which then takes the first branch.
			FB.Login ("",  LoginCallback);
			//Login에서 LoginResult에 결과값을 보낼 callback을 작성한다.
		}
	}

	/// <summary>
	/// Kept only for the log line in LoginCallback.
	/// </summary>
	string lastResponse = "";

	//Facebook LoginResult를 받을때 사용할 callback
	void LoginCallback(FBResult result)
	{		
		// Cancellation shows up as no error but still not logged in, so it is checked separately
		// from an error.
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			lastResponse = "Login was successful!";
			LoginFacebook ();
		}

		Debug.Log(lastResponse);
	}
}
