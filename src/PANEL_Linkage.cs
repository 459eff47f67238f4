/*
 * A singleton popup lists up to four account-linkage buttons, stacks them vertically and sends
 * each press to another panel, a socket request or a web page. Callers open it with OpenWindow or
 * AutoOpenWindow and then fill slots with AddLinkInfo. OpenWindow must run first, because its
 * ResetButtons call allocates BUTTON_TYPE and zeroes manageCount. Each added button grows the
 * background and moves the title and cancel button outward. Closing hides the panel and sends
 * afterEventFunc to afterEventObject, while the provide fields carry credentials from a
 * confirmation step to the yes/no handler that submits them.
 */
using UnityEngine;
using System;

public class PANEL_Linkage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; other code reaches the panel through this static rather than a reference.
    /// </summary>
    public static PANEL_Linkage Instance;

    //-------------------------------------------------------------------------------------
    public UILabel ulTitle;
    public UILabel ulMessage;

    public UIButton ubCancel;
    public UILabel ulBtnCancel;

    public UISprite ussGround;
    public UISprite ussInframe;
    public UISprite ussTitleBar;

    /// <summary>
    /// These four arrays run in parallel and are indexed by slot 0 to 3; the index guards below
    /// assume exactly four entries.
    /// </summary>
    public UIButton[] ubLinks;
    public UILabel[] ulBtnLinkTitle;
    public UISprite[] usBtnLinkIcon;
    public UILabel[] ulBtnLinkMessage;

    public UISprite sprWScreen;

    /// <summary>
    /// Tracks the active state last set by EnableWindow and is reported by isEnable.
    /// </summary>
    private bool isVisiable = false;

    //-------------------------------------------------------------------------------------
	
	// 버튼 정의
	const int BTN_COUNT = 4;
	/// <summary>
	/// Maps slot index to linkage type for OnLink1 to OnLink4; ResetButtons recreates it on every
	/// open.
	/// </summary>
	LinkageType[] BUTTON_TYPE;
    
    /// <summary>
    /// Count of filled slots from 0 to 4; it is also the next free slot index and the input to the
    /// layout formulas.
    /// </summary>
    int manageCount;

	/// <summary>
	/// Credentials held between a confirmation callback and the yes/no answer handler that sends
	/// them.
	/// </summary>
	string provideID;
    string providePW ;
    string provideNick;
    
    /// <summary>
    /// SendMessage target used on close; OnCancel skips the call when either this or afterEventFunc
    /// is null.
    /// </summary>
    GameObject afterEventObject = null;
    string afterEventFunc = null;
    
    
    
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        SetUIText();
        // Labels are filled once and the panel then starts hidden.
        EnableWindow(false);
    }
	
	void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LINKAGE);
		ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
	}
	
	void ResetButtons()
	{
		// A fresh array each open, so types from an earlier open never carry over.
		BUTTON_TYPE = new LinkageType[BTN_COUNT];
		for(int i = 0; i < BTN_COUNT; i++)
		{
			BUTTON_TYPE[i] = LinkageType.NONE;
			// Every slot is hidden here; AddLinkInfo reactivates only the slots it fills.
			VisiableButton(i, false);
		}

        manageCount = 0;
	}

    // Wall 스크린 조절....
    void SetBlendWallScreen(float blend)
    {
        // Only alpha varies; the white tint leaves the sprite's own colours unchanged.
        sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }

    void SetGroundYSize(int ysize)
    {
		ussGround.height = (int)ysize;
		// The inner frame stays 160 units shorter than the ground, e.g. ground 300 gives inframe
		// 140.
		ussInframe.height = (int)(ysize - 160);
    }
	
	void SetTitleYPosition(float ypos)
	{
		// A fixed 10-unit lift, so a requested 50 places title and bar at 60.
		ypos += 10.0f;
		
		ulTitle.transform.localPosition = new Vector3(ulTitle.transform.localPosition.x, ypos, ulTitle.transform.localPosition.z);
		ussTitleBar.transform.localPosition = new Vector3(ussTitleBar.transform.localPosition.x, ypos, ussTitleBar.transform.localPosition.z);
	}
	
	void SetCancelYPosition(float ypos)
	{
		ubCancel.transform.localPosition = new Vector3(ubCancel.transform.localPosition.x, ypos, ubCancel.transform.localPosition.z);
	}
	
	void SetMessageYPosition(float ypos)
	{
		ulMessage.transform.localPosition = new Vector3(ulMessage.transform.localPosition.x, ypos, ulMessage.transform.localPosition.z);
	}
	
	void SetButtonYPosition(int index, float ypos)
	{
		// Indices outside the four slots are ignored without error.
		if(index < 0 || index > 3)
			return;
		
		ubLinks[index].transform.localPosition = new Vector3(ubLinks[index].transform.localPosition.x, ypos, ubLinks[index].transform.localPosition.z);
	}
	
	// 메세지 Visiable
	void VisiableMessage(bool onOff)
	{
		ulMessage.enabled = onOff;
	}

    // 취소 버튼 visiable
    void VisiableCancel(bool onOff)
    {
		ubCancel.gameObject.SetActive(onOff);
    }
	
	// 버튼은 유동적임으로, Visiable 해줘야한다.
	void VisiableButton(int index, bool onOff)
	{
		if(index < 0 || index > 3)
			return;

		ubLinks[index].gameObject.SetActive(onOff);
	}
	
	// 버튼 정보,, visiable
	void SetButtonVisiable(int index, LinkageType linkType)
	{
		// The slot is activated before the switch, so a type with no case, such as NONE, shows
		// whatever labels the slot already had.
		VisiableButton(index, true);
		
		switch(linkType)
		{
		case LinkageType.PHONE:
			// Title
			ulBtnLinkTitle[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_PHONE);
			
			// Icon
			usBtnLinkIcon[index].spriteName = "i_phone";
			
			// message
			ulBtnLinkMessage[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONE_INFO);
			
			break;
		case LinkageType.ADDRESS:
			// Title
			ulBtnLinkTitle[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_AB);
			
			// Icon
			usBtnLinkIcon[index].spriteName = "i_addressbook";
			
			// message
			ulBtnLinkMessage[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_INFO);
			
			break;
		case LinkageType.CYDAZO:
			// Title
			ulBtnLinkTitle[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_OG);
			
			// Icon
			usBtnLinkIcon[index].spriteName = "i_cydazo";
            // Only the CYDAZO icon is resized to its sprite's native pixel size.
            usBtnLinkIcon[index].MakePixelPerfect();
			
			// message
			ulBtnLinkMessage[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_INFO);
			
			break;
        case LinkageType.FACEBOOK:
            // Title
            ulBtnLinkTitle[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_FB);

            // Icon
            usBtnLinkIcon[index].spriteName = "i_facebook";

            // message
            ulBtnLinkMessage[index].text = LTEXTUI.get(LTEXTUIIDX.LINKAGE_FACEBOOK_INFO);

            break;
        }
		
		// 타이틀 사이즈에 따른 텍스쳐 설정
		float titleWidth = ulBtnLinkTitle[index].transform.localScale.x;
		float newXpos;
		// Left edge of the title: its x minus half its scaled width, e.g. x 0, width 200, scale 1
		// gives -100.
		newXpos = (ulBtnLinkTitle[index].transform.localPosition.x - ((ulBtnLinkTitle[index].width * titleWidth) / 2.0f));
		// Half the icon's x scale is taken off as well, so with scale 40 the icon's x becomes
		// -120, left of the title text.
		newXpos -= (usBtnLinkIcon[index].transform.localScale.x / 2.0f);
		
		usBtnLinkIcon[index].transform.localPosition = new Vector3(newXpos, usBtnLinkIcon[index].transform.localPosition.y, usBtnLinkIcon[index].transform.localPosition.z);
	}
	
#region 연동 기능 부분
    //---------------------------------------------------------------------------------------------
	// 연동 기능
    //---------------------------------------------------------------------------------------------
	
	void ProcessLinkage(LinkageType linkType)
	{
		// The types are exclusive, so at most one branch runs; NONE matches none and does nothing.
		if(linkType == LinkageType.PHONE)
		{
            // Open....
            PANEL_PhoneConfirm.Instance.SetAfterEvent(this.gameObject, "OnPhoneConfirmCheckIt");
			PANEL_PhoneConfirm.Instance.EnableWindow(true);
		}
		else if(linkType == LinkageType.ADDRESS)
		{
            // Open Address~
            MyInfoSocketProcess.Instance.PP_SyncAddressReady();
        }
        else if (linkType == LinkageType.CYDAZO)
        {
            PANEL_CydazoCheck.Instance.SetConfirmEvent(this.gameObject, "OnCheckedConfirmOfCydazo");
            PANEL_CydazoCheck.Instance.EnableWindow(true);
        }

        if (linkType == LinkageType.FACEBOOK)
        {
            OnFacebook();
        }
	}

    void OnFacebook()
    {
        string szUrl;
        // The base URL gets a literal C, then the game code and the device identifier as query
        // parameters.
        szUrl = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "C" + "&gcode=" + gPTBuffer.GetGameCode() + "&accuniqid=" + SystemInfo.deviceUniqueIdentifier;

        JavaCallTest.Instance.JavaOpenWeb(szUrl);
    }

    void OnGateOpen()
    {
        string szUrl;
        // Same base URL but without the C or device identifier; a loading indicator is shown and
        // the web view is hidden.
        szUrl = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode();

        PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
        JavaCallTest.Instance.JavaOpenWeb(szUrl);
        JavaCallTest.Instance.JavaWebShow(false);
    }

    public void FacebookIdConnection(string szMsg)
    {
        // Any reply shorter than two characters is treated as a network failure.
        if (szMsg.Length < 2)
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false);
            return;
        }

        // Splits on the '|' character, e.g. "0|abc" gives ["0", "abc"].
        string[] szWord = szMsg.Split("|"[0]);

        // 연결에 실패를 한 것이다....
        if (szWord[0].Equals("0") != true || szWord.Length < 2)
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_1), false);
            return;
        }

        // This path has no password, so an empty string is passed on.
        OnCheckedConfirmOfFacebook(szWord[1], string.Empty);
    }


#endregion

    //---------------------------------------------------------------------------------------------
    // 일반적인 함수
    //---------------------------------------------------------------------------------------------
    public bool isEnable()
    {
        return isVisiable;
    }

    // Window 을 시작한다.
    public void EnableWindow(bool onOff)
    {
        // Opening moves the panel to z -20 with depth 100 so it draws in front; closing sends it
        // back to z 10 with depth -100.
        if (onOff == true)
        {
            // Parent ( Wall Window ) 도 Depth를 높혀줘야 한다.
            this.transform.localPosition = new Vector3(0.0f, 0.0f, -20.0f);
            this.gameObject.GetComponent<UIPanel>().depth = 100;

            // The wall sprite starts fully transparent and is animated to 0.70 alpha, with 60
            // passed as the blend's duration argument.
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, (int)60, 0.00f, 0.70f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
        }
        else
        {
            // Parent ( Wall Window ) 도 Depth를 낮춰준다.
            this.transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
            this.gameObject.GetComponent<UIPanel>().depth = -100;
        }
        this.gameObject.SetActive(onOff);

        this.isVisiable = onOff;
    }
	
	/// <summary>
	/// Message-only mode shows no cancel button and closes itself after timerDelay;
	/// afterEventObject is cleared, so that close sends no callback.
	/// </summary>
	public void OpenWindow(string msg, float timerDelay)
	{
		EnableWindow(true);

		// 초기화를 진행하고....
		ResetButtons();
		afterEventObject = null;

		SetGroundYSize(200);
		SetTitleYPosition(50.0f);
		SetMessageYPosition(-25.0f);
		
		VisiableMessage(true);
		VisiableCancel(false);
		
		ulMessage.text = msg;

		// Schedules OnTimerCancel with id 0, which takes the same path as a manual cancel.
		AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "OnTimerCancel", 0, timerDelay);
	}

    // 처음 Open_Window을 할때, 닫힐때만 호출... - 나머지는 Add로 추가함.
    public void OpenWindow(GameObject callBackObject, string eventFunc)
	{
        // The callback is stored before ResetButtons, which leaves it untouched, so
        // RefreshOpenWindow can reuse it later.
        afterEventObject = callBackObject;
        afterEventFunc = eventFunc;

		EnableWindow(true);

		// 초기화를 진행하고....
		ResetButtons();
		
		SetGroundYSize(200);
		SetTitleYPosition(50.0f);
		SetCancelYPosition(-50.0f);
		
		VisiableMessage(false); 	// 메세지 입력됨 ( 일단 다시 disable 시킴 )
		VisiableCancel(true);
	}
	
	// 버튼에 대한 정보을 추가한다.
	public bool AddLinkInfo(LinkageType linkType)
	{
		// Calls after the fourth button return false and change nothing.
		if(manageCount >= 4)
			return false;

		SetButtonVisiable(manageCount, linkType);
		BUTTON_TYPE[manageCount] = linkType;
		
		// Slots are spaced 100 apart and centred on 0, using the count before the increment, e.g.
		// at manageCount 2 they sit at 100, 0 and -100.
		switch(manageCount)
		{
		case 0:			
			SetButtonYPosition(0, 0.0f);
			break;
		case 1:
			SetButtonYPosition(0, 50.0f);
			SetButtonYPosition(1, -50.0f);
			break;
		case 2:
			SetButtonYPosition(0, 100.0f);
			SetButtonYPosition(1, 0.0f);
			SetButtonYPosition(2, -100.0f);
			break;
		case 3:
			SetButtonYPosition(0, 150.0f);
			SetButtonYPosition(1, 50.0f);
			SetButtonYPosition(2, -50.0f);
			SetButtonYPosition(3, -150.0f);
		break;
		}
		
		// 갯수를 증가시킨다.
		manageCount++;
			
		// For three buttons: ground 500, title 200 (shown at 210) and cancel -200.
		SetGroundYSize((200 + (manageCount * 100)));
		SetTitleYPosition((50.0f + (manageCount * 50)));
		SetCancelYPosition((-50.0f - (manageCount * 50)));
			
		return true;
	}
	
	// 자동으로 PHONE, ADDRESS 구분을 하여 추가시킨다.
    // 버튼이 하나도 추가된것이 없으면, 아예 버튼 자체가 존재 하지 않는다.
	public bool AutoOpenWindow(GameObject callBackObject, string eventFunc)
	{
        // A flag of zero means that linkage is still unfinished, and each unfinished one gets a
        // button.
        bool isAddCount = false;
        
        if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0)
        {
            isAddCount = true;
        }

        if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == 0)
        {
            isAddCount = true;
        }


        // With both linkages done, a notice is shown, the window closes and false is returned
        // without sending the callback.
        if (isAddCount == false)
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_COMPLETE), false);
            EnableWindow(false);

            return false;
        }

        // OpenWindow resets the slots, so calling this again rebuilds the list instead of
        // appending to it.
        OpenWindow(callBackObject, eventFunc);
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0)
		{
			AddLinkInfo(LinkageType.PHONE);
		}
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == 0)
		{
			AddLinkInfo(LinkageType.ADDRESS);
		}

        return isAddCount;
	}
	
    // 다시 오픈을 할 경우.... 호출 ( 만약 Linkage 가 모두 끝났으면... 바로 닫힘 )
	public bool RefreshOpenWindow()
	{
		// If both linkages are now finished, the window closes and the stored callback is not
		// sent.
		return AutoOpenWindow(afterEventObject, afterEventFunc);
	}

    void OnTimerCancel(int id)
    {
        OnCancel();
    }
	
	void OnCancel()
	{
		// Hidden before SendMessage, so the receiver already sees isEnable as false.
		EnableWindow(false);
		
		if((afterEventObject != null) && (afterEventFunc != null))
		{
			afterEventObject.SendMessage(afterEventFunc);
		}
	}

	void OnLink1()
	{
		// An unfilled slot holds NONE, which ProcessLinkage ignores.
		ProcessLinkage(BUTTON_TYPE[0]);
	}
	void OnLink2()
	{
		ProcessLinkage(BUTTON_TYPE[1]);
	}
	void OnLink3()
	{
		ProcessLinkage(BUTTON_TYPE[2]);
	}
	void OnLink4()
	{
		ProcessLinkage(BUTTON_TYPE[3]);
	}

	void OnPhoneConfirmCheckIt()
	{
		// Window를 새롭게갱신하는....
		RefreshOpenWindow();
	}

    void OnCheckedConfirmOfCydazo()
    {
        string contBuffer = string.Empty;

        // Values are read back from PANEL_CydazoCheck after its confirm event fires.
        provideNick = PANEL_CydazoCheck.Instance.GetCheckedReturnNick();
        provideID = PANEL_CydazoCheck.Instance.GetCheckedID();
        providePW = PANEL_CydazoCheck.Instance.GetCheckedPassword();
        // An empty nick means no portal account matched, so the request is sent at once with the
        // ID and password just checked in the panel.
        if (provideNick.Length == 0)
        {
            // 맞는 ID/PWD 이 없다고 나오므로, 그냥 ID를 새로 만든다...
            MyInfoSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);

            return;
        }

        // The prompt names the found nick and asks for confirmation, with the answer going to
        // OnLinkCydazoQA.
        contBuffer += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]\n";
        contBuffer += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);
        PANEL_QA.Instance.MessageYesNo(contBuffer, OnLinkCydazoQA);

        contBuffer = LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO);
        PANEL_QA.Instance.SetInfoMessage(contBuffer);

        // The Facebook row shows the current login ID and the second row shows the ID just
        // checked.
        PANEL_QA.Instance.SetLineEnv("Facebook :", gPTBuffer.szLoginID, "calriLix ID :", provideID);
    }

	void OnLinkCydazoQA(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
			return;
		
		// The first argument is 0 on this path and 1 in OnLinkFacebookQA.
		MyInfoSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);
	}

    void OnCheckedConfirmOfFacebook(string szID, string szPWD)
    {
        string contBuffer = string.Empty;

        provideID = szID;
        providePW = szPWD;
        // The nick comes from the player's own info, not from a checking panel.
        provideNick = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;

        contBuffer += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]\n";
        contBuffer += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);
        PANEL_QA.Instance.MessageYesNo(contBuffer, OnLinkFacebookQA);

        
        contBuffer = LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO);
        PANEL_QA.Instance.SetInfoMessage(contBuffer);

        // Roles swap here: the Facebook row shows the ID from the web reply and the second row the
        // current login ID.
        PANEL_QA.Instance.SetLineEnv("Facebook :", provideID, "calriLix ID :", gPTBuffer.szLoginID);
    }

	void OnLinkFacebookQA(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
			return;
		
		// Sends whatever the provide fields hold when the answer arrives, as set by
		// OnCheckedConfirmOfFacebook.
		MyInfoSocketProcess.Instance.PP_InetrWork(1, provideID, providePW);
	}

}
