/*
 * Drives a room-creation dialog. set_Info stores the player info and the room request. Show
 * rebuilds a grid of ante buttons and preselects one, and click handlers record the chosen ante,
 * attach mode and rule checkbox. OnOK checks the optional numeric password, writes these choices
 * into the request and sends it through gPTBuffer.req_MakeRoom. set_Info must run before Show or
 * OnOK, since both read the stored info and request. EnableWindow shows and hides the window
 * around the position that Awake records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class REC_DLG_MAKEROOM_PHOM : MonoBehaviour
{
	#region object

	/// <summary>
	/// Points at the last instance whose Awake ran.
	/// </summary>
	public static REC_DLG_MAKEROOM_PHOM Instance = null;

	/// <summary>
	/// Text form of the selected ante. It is set by _set_Default or OnSELECTANTI, and OnOK turns it
	/// back into an index and amount.
	/// </summary>
	string _szCurSelAnti = string.Empty;
	/// <summary>
	/// Sent as nRule2. It is 1 while the mission checkbox is checked and 0 otherwise, and Show
	/// resets it to 1.
	/// </summary>
	int _nCurSelRule = 1;
	/// <summary>
	/// Sent as nRule1: 0 after OnTRADITION and 1 after OnMISSION. Show resets it to 1.
	/// </summary>
	int _nCurSelRuleAttach = 1;

	List<stITEM> _lList = new List<stITEM>();

	// 설정 연동
	bool _bUse_Lock;		// 비공개방
	bool _bUse_AnteX2;		// 고정배팅 2배 
	bool _bUse_AnteX3;		// 고정배팅 3배 
	bool _bUse_AnteX5;		// 고정배팅 5배 
	bool _bUse_SuperRoom;	// 초인방
	bool _bUse_IpBlock;		// IP블럭

	/// <summary>
	/// Player info and room request stored by set_Info. Show, _input_EntryMoney, _set_Default and
	/// OnOK all read them.
	/// </summary>
	stMYINFO _stInfo;
	stMAKEROOM _pR_Info;
	/// <summary>
	/// Amount of the selected ante, kept in step with _szCurSelAnti.
	/// </summary>
	long _nCurSelAnti;

	public UISprite sprWScreen;

    // 확인 || 취소
    public UILabel uOKLabel;
    public UILabel uCANCELLabel;
    public UILabel uMISSIONLabel; // 미션강제적용
    public UILabel uTRADLabel;    // 기존대로 적용
    public UILabel ulTitle;
    public UILabel ulAnte;
    public UILabel ulRule;
    public UILabel ulMaxUser;
    public UILabel ulPassword;
    public UIInput uiPassword;
    public UILabel ulHeart;//하트

    public UIToggle ucbAll;              // 미션강제적용

	public UIPanel upAntiLIst;
	public UIPopupList _scFilterUsers;
    public UIButton _scOk;	// 적용 버튼
    public UIButton _scCancel;	// 닫기 버튼
    public UISprite ussTradition;
    public UISprite ussMission;

	public UIGrid	_scAntiGrid;

	#endregion // object

	#region MonoBehaviour functions

	// Use this for initialization
	void Awake()
	{
		// Awake records the starting position so that EnableWindow(false) can put the window back
		// there later.
		REC_DLG_MAKEROOM_PHOM.Instance = this;
		orgX = this.transform.localPosition.x;
		orgY = this.transform.localPosition.y;
		orgZ = this.transform.localPosition.z;
	}	

	void Start()
	{
		if(!Init())
			Debug.Log("REC_DLG_MAKEROOM_PHOM : Start(), \tERROR Init()");

		// Hides the window at startup. It stays hidden until a caller runs EnableWindow(true).
		EnableWindow(false);
		SetUIText();
	}

	float orgX;float orgY;float orgZ;

	#endregion // MonoBehaviour functions

	#region define functions

	public void SetUIText()
	{
        uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        uTRADLabel.text   = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHMINE_PHOM);
        uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHALL_PHOM);
        ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
        ulAnte.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
        ulRule.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
        ulMaxUser.text	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
        ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
        ulHeart.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
	}

	bool Init(){
		Debug.Log("Initializing");
        // Highlights the mission button by default, matching _nCurSelRuleAttach = 1.
        SwitchTraditionOrMission(false);
        return true;
	}

    /// <summary>
    /// Only swaps sprite names. The attach value itself is set by OnTRADITION and OnMISSION.
    /// </summary>
    void SwitchTraditionOrMission(bool bTradition)
    {
        if (bTradition == true)
        {
            ussTradition.spriteName = "b_makeblue";
            ussMission.spriteName = "b_blue_off";
        }
        else
        {
            ussTradition.spriteName = "b_blue_off";
            ussMission.spriteName = "b_makeblue";
        }
    }

	/// <summary>
	/// Clears all six flags, then sets each one again from the items in the request whose bUse is
	/// true. A code listed twice has the same effect as once.
	/// </summary>
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		_stInfo = pInfo;
		_pR_Info = pR_Info;
		
		_bUse_Lock			= false;
		_bUse_AnteX2		= false;
		_bUse_AnteX3		= false;
		_bUse_AnteX5		= false;
		_bUse_SuperRoom		= false;
		_bUse_IpBlock		= false;
		
		for(int i = 0; i < _pR_Info.lItemList.Count; i++)
		{
			stITEM ITEM = _pR_Info.lItemList[i];
			
			if(ITEM.nCode == 1 && ITEM.bUse == true)		_bUse_Lock = true;
			if(ITEM.nCode == 2 && ITEM.bUse == true)		_bUse_AnteX2 = true;
			if(ITEM.nCode == 5 && ITEM.bUse == true)		_bUse_AnteX3 = true;
			if(ITEM.nCode == 6 && ITEM.bUse == true)		_bUse_AnteX5 = true;
			// Code 7 sets the lock flag as well as its own.
			if(ITEM.nCode == 7 && ITEM.bUse == true)	{ _bUse_SuperRoom = true;  _bUse_Lock = true; }
			if(ITEM.nCode == 11 && ITEM.bUse == true)		_bUse_IpBlock = true;
		}
	}

	public void Show()
	{
        int iCount = 0;

		// Rebuilds the list from scratch each time the dialog is shown.
		Transform goBoard = this.transform.FindChild("PANEL_ANTILIST/Grid").transform;

		// GetComponentsInChildren includes the grid's own Transform at index 0, so the loop stops
		// above 0 and destroys only the children.
		Transform[] trDelList =	goBoard.GetComponentsInChildren<Transform>(true);
		for(int i = (trDelList.Length -1); i > 0; --i)
		{
			// DestroyImmediate is used so that the old items are gone before _input_EntryMoney
			// scans the grid. Otherwise every old amount would count as a duplicate and be
			// skipped.
			UnityEngine.Object.DestroyImmediate(trDelList[i].gameObject);
		}

		_pR_Info.csANTE.setLevel( _stInfo.nChLevel ); // 개인방일경우에는 레벨이 존재하지 않는다 .. 
        
        int nTotal = 0;
        long nMaxAnte = 0;
		long nDefaultAnte = _pR_Info.csANTE.get_Default();

		// Both branches build the same items. The only difference is the label lookup: the first
		// takes the first active UILabel, the second the first from a list that includes inactive
		// labels.
		if (_stInfo.nPlatinum == 1)
        {
            // 고정머니를 처리한다.
            int nReserve = 0;
            // Walks the ante table from the highest index down. An index is skipped when
            // _input_EntryMoney rejects it.
            nTotal = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nReserve);
            for (int i = nTotal - 1; i >= 0; --i)
            {
                if (_input_EntryMoney(i, _stInfo.nChLevel) == true)
                {
                    string szAnte = string.Empty;
                    long nAnteMoney = _pR_Info.csANTE.getAnte_char(i, ref szAnte);

                    GameObject pAnte = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    pAnte.name = "ITEM_ANTI" + szAnte;
                    pAnte.transform.parent = goBoard;
                    pAnte.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    pAnte.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    UILabel ulAnte = pAnte.GetComponentInChildren<UILabel>();
                    // Amount 0 shows the zero-ante text with no coin icon. Below 100 it shows the
                    // raw string with the silver icon. Otherwise it shows the amount divided by
                    // 100 with the gold icon, so 2500 is shown as GetMoneyString(25), and integer
                    // division shows 250 as 2.
                    if (nAnteMoney == 0)
                    {
                        ulAnte.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite usGold = pAnte.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        usGold.enabled = false;
                    }else{
						UISprite usGold = pAnte.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (nAnteMoney < 100)
                        {
                            ulAnte.text = szAnte;
                            usGold.spriteName = "i_silver";
                        }
                        else
                        {
                            ulAnte.text = gPTBuffer.GetMoneyString(nAnteMoney/100);
                            usGold.spriteName = "i_gold";
                        }
                    }
                    // Button clicks from each item are sent to this dialog. Its fields carry the
                    // amount and text that the selection handlers read back.
                    UIButtonMessage uiAnte = pAnte.GetComponent<UIButtonMessage>();
                    uiAnte.target = this.gameObject;
                    ITEM_ANTI scAnte = pAnte.GetComponent<ITEM_ANTI>();
                    scAnte._nAntiMoney = nAnteMoney;
                    scAnte._szAntiMoney = szAnte;

                    //처리
                    if (nMaxAnte < nAnteMoney)
                        nMaxAnte = nAnteMoney;
   
                    iCount++;
                }
            }

            // 기본머니 생성
            if (gPTBuffer.stMyInfo.n64Money == 0) _set_Default(0);
            else if (nDefaultAnte == 0 || nMaxAnte < nDefaultAnte) _set_Default(nMaxAnte);
            else _set_Default(nDefaultAnte);
        }
        else
        {
            // 고정머니를 처리한다.
            int nReserve = 0;
            nTotal = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nReserve);
            for (int i = nTotal - 1; i >= 0; --i)
            {
                if (_input_EntryMoney(i, _stInfo.nChLevel) == true)
                {
                    string szAnte = string.Empty;
                    long nAnteMoney = _pR_Info.csANTE.getAnte_char(i, ref szAnte);

                    GameObject pAnte = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    pAnte.name = "ITEM_ANTI" + szAnte;
                    pAnte.transform.parent = goBoard;
                    pAnte.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    pAnte.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    UILabel[] uluAnte = pAnte.GetComponentsInChildren<UILabel>(true);
                    if (nAnteMoney == 0)
                    {
                        uluAnte[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite usGold = pAnte.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        usGold.enabled = false;
                    }
                    else
                    {
                        UISprite usGold = pAnte.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (nAnteMoney < 100)
                        {
                            uluAnte[0].text = szAnte;
                            usGold.spriteName = "i_silver";
                        }
                        else
                        {
                            uluAnte[0].text = gPTBuffer.GetMoneyString(nAnteMoney / 100);
                            usGold.spriteName = "i_gold";
                        }
                    }
                    UIButtonMessage uiAnte = pAnte.GetComponent<UIButtonMessage>();
                    uiAnte.target = this.gameObject;
                    ITEM_ANTI scAnte = pAnte.GetComponent<ITEM_ANTI>();
                    scAnte._nAntiMoney = nAnteMoney;
                    scAnte._szAntiMoney = szAnte;

                    //처리
                    if (nMaxAnte < nAnteMoney)
                        nMaxAnte = nAnteMoney;
   
                    iCount++;
                }
            }

            // 기본머니 생성
            if (gPTBuffer.stMyInfo.n64Money == 0) _set_Default(0);
            else if (nDefaultAnte == 0 || nMaxAnte < nDefaultAnte) _set_Default(nMaxAnte);
            else _set_Default(nDefaultAnte);
        }
		// The items were all placed at the origin, so the grid has to lay them out.
		_scAntiGrid.Reposition();
        _scAntiGrid.repositionNow = true;

		// 적용시
		_nCurSelRule = 1;
		_nCurSelRuleAttach = 1;		

		SwitchTraditionOrMission(false);
	}

	/// <summary>
	/// Gets the amount for index nNo. It returns false if a button already in the grid resolves to
	/// the same amount, so duplicates appear once. Otherwise check_entry on the player's money
	/// decides.
	/// </summary>
	bool _input_EntryMoney(int nNo, int nChLevel)
	{
        // 자신이 가지기지 있는 돈인지 체크
		long nCheckMoney = 0;
		nCheckMoney = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref nCheckMoney);

        string szMoney = string.Empty;
        // Unlike _set_Default, this scan omits inactive children.
        ITEM_ANTI[] sADs = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach(ITEM_ANTI sAD in sADs)
		{
			szMoney = sAD._szAntiMoney;
            long nTMoney = 0;
            int nTNum = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szMoney);
            long nTTMoney = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nTNum, ref nTMoney);
			if(nTTMoney == nCheckMoney) return false;
		}

		return _pR_Info.csANTE.check_entry(_stInfo.n64Money, nCheckMoney);
	}

	/// <summary>
	/// Resolves each item's text to an index and then to an amount through csANTE, and highlights
	/// the items that match. If several match, the last one becomes the selection. If none match,
	/// all are cleared and the previous selection stays.
	/// </summary>
	void _set_Default(long nDefaulMoney)
	{
		string szMoney = string.Empty;
        ITEM_ANTI[] sADs = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach(ITEM_ANTI sAD in sADs)
		{
			szMoney = sAD._szAntiMoney;
            long nTMoney = 0;
            int nTNum = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szMoney);
            long nTTMoney = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nTNum, ref nTMoney);

			if(nTTMoney == nDefaulMoney) 
			{
                sAD.set_Default(true);
                _nCurSelAnti = sAD._nAntiMoney;
                _szCurSelAnti = sAD._szAntiMoney;
            }else
            {
                sAD.set_Default(false);
            }
		}
	}

	/// <summary>
	/// The clicked item becomes the selection. Unlike _set_Default, highlighting here compares the
	/// stored amounts directly.
	/// </summary>
	void OnSELECTANTI(GameObject obj)
	{
        ITEM_ANTI scAD = obj.GetComponent<ITEM_ANTI>();

        _nCurSelAnti = scAD._nAntiMoney;
        _szCurSelAnti = scAD._szAntiMoney;

        ITEM_ANTI[] sADs = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach(ITEM_ANTI sAD in sADs)
		{
			if(sAD._nAntiMoney == _nCurSelAnti) 
			{
				sAD.set_Default(true);
			}else{
				sAD.set_Default(false);
			}
		}
	}

	void OnTRADITION()
	{
		_nCurSelRuleAttach = 0;
        SwitchTraditionOrMission(true);
	}

	void OnMISSION()
	{
		_nCurSelRuleAttach = 1;
        SwitchTraditionOrMission(false);
	}

	void OnCHECKMISSION()
	{
		// The rule is 1 while the toggle is checked and 0 otherwise.
		_nCurSelRule = (ucbAll.value ? 1 : 0);
	}

    void OnCLOSE()
    {
        this.EnableWindow(false);
    }

    /// <summary>
    /// Accepts only the ASCII digits 0 to 9. An empty string passes, but OnOK calls this only for
    /// non-empty input.
    /// </summary>
    bool check_password(string pwd)
    {
        char[] pwds = pwd.ToCharArray();
        for (int i = 0; i < pwds.Length; ++i)
        {
            int nt = pwds[i];
            if (nt >= 0x30 && nt <= 0x39)
                continue;

            return false;
        }

        return true;
    }

	void OnOK()
	{
        // 경고창

        //////////////////////////////////////////////////////////////
        // 비공개방 체크
        if (this.uiPassword.value.Length > 0)
        {
            if (this.uiPassword.value.Length > 4)
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
            if (!check_password(this.uiPassword.value))
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
                
            _pR_Info.bOpen = false;
            _pR_Info.szPrivateNo = this.uiPassword.value;
        }
        else
        {
            _pR_Info.bOpen = true;
        }
        //////////////////////////////////////////////////////////////
        // 베팅금액 선택
        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string szOutput = _szCurSelAnti;

		// The selected ante text becomes an index, the index becomes an amount stored in nMoney,
		// and nRule4 is then rebuilt from that amount with get_IDX.
		_pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szOutput);
        _pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
		_pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);
        ////////////////////////////////////////////////////////////////
        // 전통 미션 체크
		_pR_Info.nRule1 = _nCurSelRuleAttach;
		_pR_Info.nRule2 = _nCurSelRule;
        // 0 for an open room and 1 for a private one, following bOpen.
        _pR_Info.nRule5 = _pR_Info.bOpen == true ? 0 : 1;
        ///////////////////////////////////////////////////////////////
        // IP블록 체크
		_pR_Info.bIpblock = false;

        ///////////////////////////////////////////////////////////////
        // 방의 인원 체크
		_pR_Info.nMaxUser = this.GetRoomOptionUsers();

        /////////////////////////////////////////////////////////////////////
        // 베팅가격의 인원수 체크
        long getTemp = 0;
        int iGetIndex = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szOutput);
        long getMoney = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, iGetIndex, ref getTemp);

        bool[] bCheckTemp = new bool[3] { false, false, false };
        bool[] bCheckTemp2 = new bool[3] { false, false, false };
        ////////////////////////////////////////////////////////////////////
        // 방만들기 

        if ((bCheckTemp2[0] == true) && (bCheckTemp[0] == true)) // 슈퍼방 체크
            return;

        if ((bCheckTemp2[1] == true) && (bCheckTemp[1] == true))
            return;

        if ((bCheckTemp2[2] == true) && (bCheckTemp[2] == true)) // 아이템장착체크
            return;

		// The request is sent before clear(true) resets _pR_Info, so the reset cannot affect what
		// was sent.
		gPTBuffer.req_MakeRoom(_pR_Info);

		_pR_Info.clear(true);

        this.EnableWindow(false);
	}

	void OnUSERSCHANGE()
	{
	}

	/// <summary>
	/// Parses the popup value as an integer, with gPTBuffer.MAX_USER used when the value is null.
	/// Results below 2 are raised to 2, so "1" gives 2. A non-numeric value makes Convert.ToInt32
	/// throw a FormatException.
	/// </summary>
	int GetRoomOptionUsers()
	{
		int nGetUsers = gPTBuffer.MAX_USER;
		if(_scFilterUsers.value != null)
			nGetUsers = System.Convert.ToInt32(_scFilterUsers.value);
		if(nGetUsers < 2)
			nGetUsers = 2;
		return nGetUsers;
	}

	void OnCANCEL()
	{		
		this.EnableWindow(false);
	}

	//*********************************************
	// Blend 밝기
	void SetBlendWallScreen(float blend)
	{
		// Only alpha changes, which sets how dark the backdrop is.
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

    /// <summary>
    /// Showing brings the window forward to z -30 with panel depth 100 and the ante list at 110, so
    /// the list draws above the panel. It then fades the backdrop from alpha 0 to 0.7 and clears
    /// the password. Hiding restores the position from Awake and pushes both depths negative.
    /// </summary>
    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            this.transform.localPosition = new Vector3(orgX, orgY, -30.0f);
            this.gameObject.GetComponent<UIPanel>().depth = 100;
			upAntiLIst.depth = 110;

            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            uiPassword.value = string.Empty;
        }
        else
        {
            this.transform.localPosition = new Vector3(orgX, orgY, orgZ);
            this.gameObject.GetComponent<UIPanel>().depth = -100;
			upAntiLIst.depth = -110;
        }

        // Activation comes last, after the position and depth changes.
        this.gameObject.SetActive(onOff);
    }

	#endregion // define functions
}
