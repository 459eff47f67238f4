using UnityEngine;

/// <summary>
/// Make-room dialog for Capsa Susun: stake, players and an optional password (no rule choice).
/// </summary>
public class REC_DLG_MAKEROOM_SUSUN : MonoBehaviour
{
	public static REC_DLG_MAKEROOM_SUSUN Instance = null;

	public UISprite sprWScreen;

	// 확인 || 취소
	public UILabel uOKLabel;
	public UILabel uCANCELLabel;
	public UILabel ulTitle;
	public UILabel ulAnte;
	public UILabel ulMaxUser;
	public UILabel ulPassword;
	public UIInput uiPassword;

	public UIPanel upAntiLIst;
	public UIPopupList _scFilterUsers;
	public UIGrid _scAntiGrid;

	stMYINFO _stInfo;
	stMAKEROOM _pR_Info;
	string _szCurSelAnti = string.Empty;
	long _nCurSelAnti;
	float orgX, orgY, orgZ;

	void Awake()
	{
		Instance = this;
		orgX = this.transform.localPosition.x;
		orgY = this.transform.localPosition.y;
		orgZ = this.transform.localPosition.z;
	}

	void Start()
	{
		EnableWindow(false);
		SetUIText();
	}

	public void SetUIText()
	{
		uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		ulAnte.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
		ulMaxUser.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
		ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
	}

	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		_stInfo = pInfo;
		_pR_Info = pR_Info;
	}

	// 입장 가능한 판돈 목록을 만들고 기본 판돈을 고른다.
	public void Show()
	{
		Transform goBoard = _scAntiGrid.transform;
		// index 0 is the grid itself; the old stakes go at once so _input_EntryMoney does not see them
		Transform[] trDelList = goBoard.GetComponentsInChildren<Transform>(true);
		for (int i = trDelList.Length - 1; i > 0; --i)
			Object.DestroyImmediate(trDelList[i].gameObject);

		_pR_Info.csANTE.setLevel(_stInfo.nChLevel);
		long nMaxAnte = 0;
		long nDefaultAnte = _pR_Info.csANTE.get_Default();
		int nReserve = 0;
		int nTotal = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nReserve);
		for (int i = nTotal - 1; i >= 0; --i)
		{
			if (!_input_EntryMoney(i, _stInfo.nChLevel))
				continue;
			string szAnte = string.Empty;
			long nAnteMoney = _pR_Info.csANTE.getAnte_char(i, ref szAnte);

			GameObject pAnte = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
			pAnte.name = "ITEM_ANTI" + szAnte;
			pAnte.transform.parent = goBoard;
			pAnte.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			pAnte.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			// below 100 the stake is silver as written, else gold in hundreds
			UILabel ulMoney = pAnte.GetComponentInChildren<UILabel>();
			UISprite usGold = pAnte.transform.FindChild("K_GOLD").GetComponent<UISprite>();
			if (nAnteMoney == 0)
			{
				ulMoney.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
				usGold.enabled = false;
			}
			else if (nAnteMoney < 100)
			{
				ulMoney.text = szAnte;
				usGold.spriteName = "i_silver";
			}
			else
			{
				ulMoney.text = gPTBuffer.GetMoneyString(nAnteMoney / 100);
				usGold.spriteName = "i_gold";
			}
			pAnte.GetComponent<UIButtonMessage>().target = this.gameObject;
			ITEM_ANTI scAnte = pAnte.GetComponent<ITEM_ANTI>();
			scAnte._nAntiMoney = nAnteMoney;
			scAnte._szAntiMoney = szAnte;

			if (nMaxAnte < nAnteMoney)
				nMaxAnte = nAnteMoney;
		}

		// 기본머니: none without money, else the default stake or the largest one affordable
		if (gPTBuffer.stMyInfo.n64Money == 0) _set_Default(0);
		else if (nDefaultAnte == 0 || nMaxAnte < nDefaultAnte) _set_Default(nMaxAnte);
		else _set_Default(nDefaultAnte);

		_scAntiGrid.Reposition();
		_scAntiGrid.repositionNow = true;
	}

	// a stake is listed once, and only when the player's money may enter it
	bool _input_EntryMoney(int nNo, int nChLevel)
	{
		long nCheckMoney = 0;
		nCheckMoney = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref nCheckMoney);
		foreach (ITEM_ANTI sAD in _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>())
		{
			if (AnteOf(sAD) == nCheckMoney)
				return false;
		}
		return _pR_Info.csANTE.check_entry(_stInfo.n64Money, nCheckMoney);
	}

	// the amount csANTE gives for the item's stake text
	long AnteOf(ITEM_ANTI sAD)
	{
		string szMoney = sAD._szAntiMoney;
		long nTMoney = 0;
		int nTNum = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szMoney);
		return _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nTNum, ref nTMoney);
	}

	void _set_Default(long nDefaulMoney)
	{
		foreach (ITEM_ANTI sAD in _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true))
		{
			bool bSel = (AnteOf(sAD) == nDefaulMoney);
			sAD.set_Default(bSel);
			if (bSel)
			{
				_nCurSelAnti = sAD._nAntiMoney;
				_szCurSelAnti = sAD._szAntiMoney;
			}
		}
	}

	void OnSELECTANTI(GameObject obj)
	{
		ITEM_ANTI scAD = obj.GetComponent<ITEM_ANTI>();
		_nCurSelAnti = scAD._nAntiMoney;
		_szCurSelAnti = scAD._szAntiMoney;
		foreach (ITEM_ANTI sAD in _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true))
			sAD.set_Default(sAD._nAntiMoney == _nCurSelAnti);
	}

	// 1 to 4 ASCII digits
	bool check_password(string pwd)
	{
		if (pwd.Length > 4)
			return false;
		foreach (char c in pwd)
		{
			if (c < '0' || c > '9')
				return false;
		}
		return true;
	}

	void OnOK()
	{
		// 비공개방 체크
		if (this.uiPassword.value.Length > 0)
		{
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

		// 베팅금액: stake text -> index -> amount -> index of the amount
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string szOutput = _szCurSelAnti;
		_pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szOutput);
		_pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
		_pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);

		// no rule choice in Susun; nRule5 marks a private room
		_pR_Info.nRule1 = 0;
		_pR_Info.nRule2 = 0;
		_pR_Info.nRule5 = _pR_Info.bOpen ? 0 : 1;
		_pR_Info.bIpblock = false;
		_pR_Info.nMaxUser = GetRoomOptionUsers();

		gPTBuffer.req_MakeRoom(_pR_Info);
		_pR_Info.clear(true);

		this.EnableWindow(false);
	}

	// popup value, or MAX_USER; at least 2
	int GetRoomOptionUsers()
	{
		int nGetUsers = gPTBuffer.MAX_USER;
		if (_scFilterUsers.value != null)
			nGetUsers = System.Convert.ToInt32(_scFilterUsers.value);
		return (nGetUsers < 2) ? 2 : nGetUsers;
	}

	void OnCANCEL()
	{
		this.EnableWindow(false);
	}

	void OnCLOSE()
	{
		this.EnableWindow(false);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// 앞으로 가져오고 배경을 0 -> 0.7 로 어둡게 한다.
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
		this.gameObject.SetActive(onOff);
	}
}
