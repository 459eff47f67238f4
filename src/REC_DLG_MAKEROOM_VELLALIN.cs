/*
 * Runs a room-creation dialog. Show rebuilds a grid of ante buttons from the ante table for the
 * player's channel level. Entries the player cannot use, or whose value is already on the grid,
 * are grayed and disabled, and a default ante is then highlighted. The two rule buttons switch
 * pokerMode between 5 and 7, which reshapes the max-user popup and turns the two auto-bet buttons
 * on or off. OnOK checks the optional numeric password, writes the chosen ante, rule, auto-bet and
 * user count into the stored stMAKEROOM and passes it to gPTBuffer.req_MakeRoom. Show reads the
 * player and room data kept by set_Info, so set_Info has to be called before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class REC_DLG_MAKEROOM_VELLALIN : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static REC_DLG_MAKEROOM_VELLALIN Instance;

	public UISprite sprWScreen;
	//===============================
	public UILabel uOKLabel;
	public UILabel uCANCELLabel;
	public UILabel uMISSIONLabel;
	public UILabel uTRADLabel;
	public UILabel ul5PokerTradition;
	public UILabel ul5PokerMission;
	public UILabel ulTitle;
	public UILabel ulAnte;
	public UILabel ulRule;
	public UILabel ul5PokerRule;
	public UILabel ulMaxUser;
	public UILabel ulPassword;

	public UIInput uiPassword;

	public UIButton _scOk;
	public UIButton _scCancel;


	//================================
	public UISprite ussTradition;
	public UISprite ussMission;

	public UIGrid _scAntiGrid;
	public UIPopupList _scFilterUsers;
	public UIPanel upAntiLIst;
	public UIButton[] ubAutoBets;
	public UISprite[] ussAutoBets;

	public UILabel ulOption5Text;

	/// <summary>
	/// Each flag is cleared and then set again from the room's item list every time set_Info runs.
	/// </summary>
	private bool _bUse_Lock = false;
	private bool _bUse_AnteX2 = false;
	private bool _bUse_AnteX3 = false;
	private bool _bUse_AnteX5 = false;
	private bool _bUse_SuperRoom = false;
	private bool _bUse_IpBlock = false;

	//==========================
	stMYINFO _stInfo;
	/// <summary>
	/// Room request data kept by set_Info; OnOK fills in its rule fields before sending it.
	/// </summary>
	stMAKEROOM _pR_Info;
	/// <summary>
	/// The selected ante as a number and as its string key. _set_Default and OnSELECTANTI set both,
	/// and OnOK turns the string back into a table index.
	/// </summary>
	long _nCurSelAnti = 0L;
	string _szCurSelAnti = string.Empty;

	/// <summary>
	/// 0 for the first rule button and 1 for the second. OnOK copies it into nRule4, and a value of
	/// 1 also forces an open room with nRule5 set to 0.
	/// </summary>
	int _nCurSelRule = 1;

	/// <summary>
	/// Either 5 or 7. It sets the lowest max-user choice (3 or 2) and decides whether the auto-bet
	/// buttons respond.
	/// </summary>
	int pokerMode = 5;
	/// <summary>
	/// Index 0 or 1 into ussAutoBets. OnOK turns 0 into nRule5 = 1 and 1 into nRule5 = 0.
	/// </summary>
	int autobetIndex = 1;

	List<stITEM> _lList = new List<stITEM>();

	/// <summary>
	/// The local position is saved in Awake. EnableWindow keeps x and y, and moves z to -30 when
	/// shown or back to orgZ when hidden.
	/// </summary>
	float orgX;
	float orgY;
	float orgZ;
	//===============================

	void Awake()
	{
		Instance = this;
		
		orgX = transform.localPosition.x;
		orgY = transform.localPosition.y;
		orgZ = transform.localPosition.z;
	}

	//====================================
	void Start()
	{
		if (!Init()) {
			Debug.Log("REC_DLG_MAKEROOM : Start(), \tERROR Init()");
		}
		
		// The dialog starts hidden and inactive until something calls EnableWindow(true).
		EnableWindow(false);
		SetUIText();
	}
	//================================
	bool Init()
	{
		Debug.Log("Initializing");
		SwitchTraditionOrMission(false);
		return true;
	}
	
	//======================================= Text
	public void SetUIText()
	{
		uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
		uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
		
		ulTitle.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		ulAnte.text			= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
		ulRule.text			= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
		ulMaxUser.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);

		ul5PokerRule.text	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_5POKERHIDDENRULE);
		ul5PokerTradition.text	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_B_5POKEROPEN);
		ul5PokerMission.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_B_5POKERHIDDEN);
		
		ulPassword.text		= LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
	}

	//========================================
	void SetAutoBetFocus(int index)
	{
		autobetIndex = index;

		// Only the first two sprites are touched, so ussAutoBets needs at least two entries. For
		// example, index 1 dims [0] and lights [1].
		for (int i = 0; i < 2; i++)
		{
			if (i == autobetIndex)
			{
				ussAutoBets[i].spriteName = "b_makeblue";
			}
			else {
				ussAutoBets[i].spriteName = "b_blue_off";
			}
		}
	}

	void EnableOption5Card(bool onOff)
	{
		// The option label is enabled on both paths. When on, both sprites are lit first and the
		// loop then dims every one except autobetIndex, so the result matches SetAutoBetFocus.
		// When off, both are dimmed.
		ulOption5Text.enabled = true;

		if (onOff)
		{
			ussAutoBets[0].spriteName = "b_makeblue";
			ussAutoBets[1].spriteName = "b_makeblue";
		}

		
		if (onOff == false)
		{
			ussAutoBets[0].spriteName = "b_blue_off";
			ussAutoBets[1].spriteName = "b_blue_off";
			return;
		}
		if (onOff)
		{
			for (int i = 0; i < 2; i++)
			{
				if (i == autobetIndex)
				{
					ussAutoBets[i].spriteName = "b_makeblue";
				}
				else
				{
					ussAutoBets[i].spriteName = "b_blue_off";
				}
			}
		}
		
	}

	void SetAutoBetMode(int mode)
	{
		pokerMode = mode;

		// The current popup value is read before the items are cleared, so the user count carries
		// over. pokerMode is already updated, so GetRoomOptionUsers clamps it for the new mode.
		// For example, "2" becomes 3 when switching to mode 5, while mode 7 keeps 2.
		if(pokerMode == 7)
		{
			EnableOption5Card(false);
			int num = GetRoomOptionUsers();
			_scFilterUsers.items.Clear();
			_scFilterUsers.items.Add("5");
			_scFilterUsers.items.Add("4");
			_scFilterUsers.items.Add("3");
			_scFilterUsers.items.Add("2");

			if(num < 2)
			{
				num = 2;
			}

			_scFilterUsers.value = num.ToString();
		}
		else
		{
			EnableOption5Card(true);


			int num = GetRoomOptionUsers();
			_scFilterUsers.items.Clear();
			_scFilterUsers.items.Add("5");
			_scFilterUsers.items.Add("4");
			_scFilterUsers.items.Add("3");

			if (num < 3)
			{
				num = 3;
			}
			
			_scFilterUsers.value = num.ToString();
		}
	}

	//========================================
	void SwitchTraditionOrMission(bool bTradition)
	{
		
		// Exactly one of the two rule sprites is highlighted at a time.
		if (bTradition == true)
		{
			ussTradition.spriteName = "b_makeblue";
			ussMission.spriteName = "b_blue_off";
		}
		else {
			ussTradition.spriteName = "b_blue_off";
			ussMission.spriteName = "b_makeblue";
		}
	}
	//===============================
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		_stInfo = pInfo;
		_pR_Info = pR_Info;

		// The flags are reset first so that values from an earlier room do not carry over.
		_bUse_Lock = false;
		_bUse_AnteX2 = false;
		_bUse_AnteX3 = false;
		_bUse_AnteX5 = false;
		_bUse_SuperRoom = false;
		_bUse_IpBlock = false;
		// Only items with bUse set count, and the else-if chain lets each item set at most one
		// branch. Code 7 sets the lock flag as well as its own.
		for (int i = 0; i < _pR_Info.lItemList.Count; i++)
		{
			stITEM pTemp = (stITEM)_pR_Info.lItemList[i];
			if (pTemp.nCode == 1 && pTemp.bUse == true)
			{
				_bUse_Lock = true;
			}
			else if (pTemp.nCode == 2 && pTemp.bUse == true)
			{
				_bUse_AnteX2 = true;
			}
			else if (pTemp.nCode == 5 && pTemp.bUse == true)
			{
				_bUse_AnteX3 = true;
			}
			else if (pTemp.nCode == 6 && pTemp.bUse == true)
			{
				_bUse_AnteX5 = true;
			}
			else if (pTemp.nCode == 7 && pTemp.bUse == true)
			{
				_bUse_SuperRoom = true;
				_bUse_Lock = true;
			}
			else if (pTemp.nCode == 11 && pTemp.bUse == true)
			{
				_bUse_IpBlock = true;
			}
		}
	}
	//====================================
	public void Show()
	{
		int nCount = 0;
		// GetComponentsInChildren includes the Grid's own transform at index 0, so the reverse
		// loop stops before it and destroys only the children. DestroyImmediate matters here: the
		// duplicate check in _input_EntryMoney scans _scAntiGrid's children during the rebuild,
		// and children waiting for a deferred destroy would still be counted.
		Transform xT = this.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		Transform[] xTAry = xT.GetComponentsInChildren<Transform>(true);

		for (int i = xTAry.Length - 1; i > 0; i--)
		{
			GameObject.DestroyImmediate(xTAry[i].gameObject);
		}

		// The level is set before any counts or values are read from the ante table.
		_pR_Info.csANTE.setLevel(_stInfo.nChLevel);

		// 최대 값 찾기
		long nMaxAntiMoney = 0L;
		// The table's default ante is read before the grid is rebuilt and is used below to pick
		// the highlighted entry.
		long nOldSelectMoney = _pR_Info.csANTE.get_Default(); // 바뀌기 전의 기본 베팅 머니

		if (_stInfo.nPlatinum == 1)
		{
			int nLast = 0;
			int nEntryCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nLast);
			// The loop goes from the last table index down to 0 and makes one button per index.
			// Entries that pass _input_EntryMoney stay clickable and count toward nMaxAntiMoney.
			// The rest are grayed and disabled.
			for (int i = nEntryCount - 1; i >= 0; i--)
			{
				if (_input_EntryMoney(i, _stInfo.nChLevel) == true)
				{
					string szAnte = string.Empty;
					long nAnte = _pR_Info.csANTE.getAnte_char(i, ref szAnte);
					GameObject newAnti = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
					newAnti.name = "ITEM_ANTI" + szAnte;
					newAnti.transform.parent = xT;
					newAnti.transform.localPosition = new Vector3(0f, 0f, 0f);
					newAnti.transform.localScale = new Vector3(1f, 1f, 1f);

					UILabel[] xULAry = newAnti.GetComponentsInChildren<UILabel>(true);
					// A zero ante shows the localized zero-ante text and hides the currency mark.
					if (nAnte == 0)
					{
						xULAry[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						xUSGoldMark.enabled = false;
					}
					else
					{
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						// Below 100, the raw string is shown with the silver mark. Otherwise the
						// value is divided by 100 with integer division and shown with the gold
						// mark: 2500 shows GetMoneyString(25), and 250 shows 2.
						if (nAnte < 100)
						{
							xULAry[0].text = szAnte;
							xUSGoldMark.spriteName = "i_silver";
						}
						else
						{
							xULAry[0].text = "" + gPTBuffer.GetMoneyString(nAnte/100);
							xUSGoldMark.spriteName = "i_gold";
						}
					}

					// The prefab's click message goes to this dialog. OnSELECTANTI takes the
					// clicked GameObject and reads its ITEM_ANTI.
					UIButtonMessage xUBMsg = newAnti.GetComponent<UIButtonMessage>();
					xUBMsg.target = this.gameObject;
					ITEM_ANTI xItemAnti = newAnti.GetComponent<ITEM_ANTI>();
					// Each button stores both forms. The string is later turned back into a table
					// index by check_Ante_char.
					xItemAnti._nAntiMoney = nAnte;
					xItemAnti._szAntiMoney = szAnte;
				
					
					// 최대값 구하기
					if (nMaxAntiMoney < nAnte)
					{
						nMaxAntiMoney = nAnte;
					}

					nCount++;
				}
				else
				{
					string szAnte = string.Empty;
					long nAnte = _pR_Info.csANTE.getAnte_char(i, ref szAnte);
					GameObject newAnti = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
					newAnti.name = "ITEM_ANTI" + szAnte;
					newAnti.transform.parent = xT;
					newAnti.transform.localPosition = new Vector3(0f, 0f, 0f);
					newAnti.transform.localScale = new Vector3(1f, 1f, 1f);

					UILabel[] xULAry = newAnti.GetComponentsInChildren<UILabel>(true);
					if (nAnte == 0)
					{
						xULAry[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						xUSGoldMark.enabled = false;
						xULAry[0].color = Color.gray;
						xUSGoldMark.color = Color.gray;
					}
					else
					{
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						if (nAnte < 100)
						{
							xULAry[0].text = szAnte;
							xUSGoldMark.spriteName = "i_silver";
						}
						else
						{
							xULAry[0].text = "" + gPTBuffer.GetMoneyString(nAnte / 100);
							xUSGoldMark.spriteName = "i_gold";
						}
						xULAry[0].color = Color.gray;
						xUSGoldMark.color = Color.gray;
					}

					// 버튼에 해당하는 UIButton이 Disable이 되어있다.
					UIButton xUBtn = newAnti.GetComponent<UIButton>();
					// The button is disabled, but its message target and ante values are still
					// set, the same as for usable entries.
					xUBtn.isEnabled = false;
					UIButtonMessage xUBMsg = newAnti.GetComponent<UIButtonMessage>();
					xUBMsg.target = this.gameObject;
					ITEM_ANTI xItemAnti = newAnti.GetComponent<ITEM_ANTI>();
					xItemAnti._nAntiMoney = nAnte;
					xItemAnti._szAntiMoney = szAnte;
				
					nCount++;
				}
			}

			// A player with no money gets the 0 ante. If the old default is 0 or higher than the
			// largest usable ante, the largest usable ante is chosen. Otherwise the old default is
			// kept. For example, with usable 100, 500 and 1000 and an old default of 2000, 1000 is
			// chosen.
			if (gPTBuffer.stMyInfo.n64Money == 0L) { _set_Default(0L); }
			else if (nOldSelectMoney == 0 || nMaxAntiMoney < nOldSelectMoney) { _set_Default(nMaxAntiMoney); }
			else { _set_Default(nOldSelectMoney); }
		}
		else
		{
			////////////////// 플래티늄이 아님/////
			int noUse = 0;
			// Builds the grid the same way as above, reading only the entry count from get_Count.
			int nEntryCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref noUse);
			for (int i = nEntryCount - 1; i >= 0; i--)
			{
				if (_input_EntryMoney(i, _stInfo.nChLevel) == true)
				{
						string szAnte = string.Empty;
						long nAnte = _pR_Info.csANTE.getAnte_char(i, ref szAnte);
						GameObject newAnti = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
						newAnti.name = "ITEM_ANTI" + szAnte;
						newAnti.transform.parent = xT;
						newAnti.transform.localPosition = new Vector3(0f, 0f, 0f);
						newAnti.transform.localScale = new Vector3(1f, 1f, 1f);

						UILabel[] xULAry = newAnti.GetComponentsInChildren<UILabel>(true);
						if (nAnte == 0)
						{
							xULAry[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
							UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
							xUSGoldMark.enabled = false;
						}
						else
						{
							UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
							if (nAnte < 100)
							{
								xULAry[0].text = szAnte;
								xUSGoldMark.spriteName = "i_silver";
							}
							else
							{
								xULAry[0].text = "" + gPTBuffer.GetMoneyString(nAnte / 100);
								xUSGoldMark.spriteName = "i_gold";
							}
						}

						UIButtonMessage xUBMsg = newAnti.GetComponent<UIButtonMessage>();
						xUBMsg.target = this.gameObject;
						ITEM_ANTI xItemAnti = newAnti.GetComponent<ITEM_ANTI>();
						xItemAnti._nAntiMoney = nAnte;
						xItemAnti._szAntiMoney = szAnte;
				

						// 최대값 구하기
						if (nMaxAntiMoney < nAnte)
						{
							nMaxAntiMoney = nAnte;
						}

						nCount++;
				}
				else
				{
					string szAnte = string.Empty;
					long nAnte = _pR_Info.csANTE.getAnte_char(i, ref szAnte);
					GameObject newAnti = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
					newAnti.name = "ITEM_ANTI" + szAnte;
					newAnti.transform.parent = xT;
					newAnti.transform.localPosition = new Vector3(0f, 0f, 0f);
					newAnti.transform.localScale = new Vector3(1f, 1f, 1f);

					UILabel[] xULAry = newAnti.GetComponentsInChildren<UILabel>(true);
					if (nAnte == 0)
					{
						xULAry[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						xUSGoldMark.enabled = false;
						xULAry[0].color = Color.gray;
						xUSGoldMark.color = Color.gray;
					}
					else
					{
						UISprite xUSGoldMark = newAnti.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						if (nAnte < 100)
						{
							xULAry[0].text = szAnte;
							xUSGoldMark.spriteName = "i_silver";
						}
						else
						{
							xULAry[0].text = "" + gPTBuffer.GetMoneyString(nAnte / 100);
							xUSGoldMark.spriteName = "i_gold";
						}
						xULAry[0].color = Color.gray;
						xUSGoldMark.color = Color.gray;
					}

					// 버튼에 해당하는 UIButton이 Disable이 되어있다.
					UIButton xUBtn = newAnti.GetComponent<UIButton>();
					xUBtn.isEnabled = false;
					UIButtonMessage xUBMsg = newAnti.GetComponent<UIButtonMessage>();
					xUBMsg.target = this.gameObject;
					ITEM_ANTI xItemAnti = newAnti.GetComponent<ITEM_ANTI>();
					xItemAnti._nAntiMoney = nAnte;
					xItemAnti._szAntiMoney = szAnte;

					nCount++;
				}
			}

			if (gPTBuffer.stMyInfo.n64Money == 0L) { _set_Default(0L); }
			else if (nOldSelectMoney == 0 || nMaxAntiMoney < nOldSelectMoney) { _set_Default(nMaxAntiMoney); }
			else { _set_Default(nOldSelectMoney); }
		}
		
		// The grid is laid out now, after all buttons have been parented.
		_scAntiGrid.Reposition();
		_scAntiGrid.repositionNow = true;

		// Every Show resets the rule to 0 and mode 5, but autobetIndex keeps its last value.
		_nCurSelRule = 0;
		SwitchTraditionOrMission(true);
		SetAutoBetMode(5);
		SetAutoBetFocus(autobetIndex);
	}

	//===============================================
	bool _input_EntryMoney( int nNo, int nChLevel)
	{
		// Returns false if a button on the grid already has the same ante value. Each existing
		// item's string is turned into an index and then a value for the comparison. Otherwise the
		// table's check_entry decides from the player's money. Because Show counts down, the
		// higher index of two equal values is added first, and the lower one becomes a disabled
		// duplicate.
		long nMoney = 0L;
		nMoney = _pR_Info.csANTE.getAnte(nChLevel, nNo , ref nMoney);
		
		int nCount = this._scAntiGrid.gameObject.transform.childCount;
		string szBuf = string.Empty;

		ITEM_ANTI[] xItemAntiAry = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		for (int i = 0; i < xItemAntiAry.Length; i++)
		{
			szBuf = xItemAntiAry[i]._szAntiMoney;
			long nGetMoney = 0L;
			int nNo2 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szBuf);
			long nGetMoney2 = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nNo2, ref nGetMoney);
			if (nGetMoney2 == nMoney)
			{
				return false;
			}
		}
		
		return _pR_Info.csANTE.check_entry(_stInfo.n64Money, nMoney);


	}

	//================================= 기본 값 설정
	void _set_Default(long nDefaulMoney)
	{
		string szBuf = string.Empty;
		// Inactive items are included. Every item whose value equals nDefaulMoney is marked, and
		// the last match sets the current selection. If nothing matches, nothing is marked and the
		// previous selection stays.
		ITEM_ANTI[] xItemAntiAry = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		for (int i = 0; i < xItemAntiAry.Length; i++)
		{
			szBuf = xItemAntiAry[i]._szAntiMoney;
			long nGetMoney = 0L;
			int nNo = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szBuf);
			long nGetMoney2 = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nNo, ref nGetMoney);
			if (nGetMoney2 == nDefaulMoney)
			{
				xItemAntiAry[i].set_Default(true);
				_nCurSelAnti = xItemAntiAry[i]._nAntiMoney;
				_szCurSelAnti = xItemAntiAry[i]._szAntiMoney;
			}
			else
			{
				xItemAntiAry[i].set_Default(false);
			}
		}
	}

	//================================
	void OnSELECTANTI(GameObject obj)
	{
		// Matches by numeric value, so every item with the same value as the clicked one is
		// highlighted.
		ITEM_ANTI xItemAnti = obj.GetComponent<ITEM_ANTI>();
		_nCurSelAnti = xItemAnti._nAntiMoney;
		_szCurSelAnti = xItemAnti._szAntiMoney;
		
		ITEM_ANTI[] xItemAntiAry = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		for (int i = 0; i < xItemAntiAry.Length; i++)
		{
			if (xItemAntiAry[i]._nAntiMoney == _nCurSelAnti)
			{
				xItemAntiAry[i].set_Default(true);
			}
			else
			{
				xItemAntiAry[i].set_Default(false);
			}
		}
	}
	//================================
	void OnTRADITION()
	{
		_nCurSelRule = 0;
		SwitchTraditionOrMission(true);
		SetAutoBetMode(5);
	}
	//================================
	void OnMISSION()
	{
		_nCurSelRule = 1;
		SwitchTraditionOrMission(false);
		SetAutoBetMode(7);
	}

	int GetRoomOptionUsers()
	{
		// Falls back to MAX_USER when the popup has no value. The value is then raised to the
		// mode's minimum: 3 for mode 5, 2 otherwise.
		int nRoomOption = gPTBuffer.MAX_USER;
		if (_scFilterUsers.value != null)
		{
			nRoomOption = System.Convert.ToInt32(_scFilterUsers.value);
		}

		if (pokerMode == 5)
		{
			if (nRoomOption < 3)
			{
				nRoomOption = 3;
			}
		}
		else
		{
			if (nRoomOption < 2)
			{
				nRoomOption = 2;
			}
		}

		return nRoomOption;
	}

	//================================
	void OnCLOSE()
	{
		EnableWindow(false);
	}
	//==========================================
	bool check_password(string pwd)
	{
		// Accepts only ASCII digits 0–9 (codes 48–57). An empty string has no characters to reject
		// and returns true.
		char[] xChar = pwd.ToCharArray();
		for (int i = 0; i < xChar.Length; i++)
		{
			int nAplabet = (int)xChar[i];
			if (nAplabet >= 48 && nAplabet <= 57)
			{
				continue;
			}

			return false;
		}

		return true;
	}
	//================================
	void OnOK()
	{
		// 비밀번호 체크
		if (uiPassword.value.Length > 0)
		{
			// A non-empty password must be 1 to 4 digits: "12345" fails on length and "12a" fails
			// the digit check. An empty field makes the room open.
			if (uiPassword.value.Length > 4)
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
				return;
			}

			if (!check_password(uiPassword.value))
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
				return;
			}
			_pR_Info.bOpen = false;
			_pR_Info.szPrivateNo = uiPassword.value;
		}
		else
		{
			// 비밀번호 입력 안함.
			_pR_Info.bOpen = true;
		}

		// The loading indicator is shown before the request is built. The window is closed at the
		// end of this method.
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

		// 앤티 셋
		string szBuf = _szCurSelAnti;
		Debug.Log("MAKEROOM SelAnte : " + szBuf);

		// The selected ante string becomes an index, the index gives nMoney, and nRule1 is then
		// taken again from that money value with get_IDX.
		_pR_Info.nRule1 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szBuf);
		_pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule1, ref _pR_Info.nMoney);
		_pR_Info.nRule1 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);

		Debug.Log("MAKEROOM Check Ante : " + _pR_Info.nMoney.ToString());
		Debug.Log("MAKEROOM   IDX Ante : " + _pR_Info.nRule1.ToString());

		// 규칙2 셋
		_pR_Info.nRule2 = 0;

		if (pokerMode == 7 && _pR_Info.nRule2 > 0)
		{
			_pR_Info.nRule2++;
		}

		// 규칙3 셋
		_pR_Info.nRule3 = 0;

		//룰
		_pR_Info.nRule4 = _nCurSelRule;
		
		// Rule 1 overrides the lines below: the room is sent as open with nRule5 set to 0, even if
		// a password was typed.
		if (autobetIndex == 0)
		{
			_pR_Info.nRule5 = 1;
		} 
		else
		{
			_pR_Info.nRule5 = 0;
		}

		if (_nCurSelRule == 1)
		{
			_pR_Info.bOpen = true;
			_pR_Info.nRule5 = 0;
		}

		_pR_Info.bIpblock = false;
		// Uses the popup value clamped for the current pokerMode.
		_pR_Info.nMaxUser = GetRoomOptionUsers();
		gPTBuffer.req_MakeRoom(_pR_Info);
		// The request is sent before clear(true) runs on the stored room data.
		_pR_Info.clear(true);

		EnableWindow(false);
	}
	//================================
	void OnCANCEL()
	{
		EnableWindow(false);
	}
	//=================================
	void SetBlendWallScreen(float blend)
	{
		// Only alpha changes; RGB stays white.
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	void UpdateButton()
	{
		// Runs through a timed callback 0.1 after the window opens and reapplies the current rule.
		// Focus is reapplied only for rule 0, because mode 7 dims both auto-bet sprites.
		if (_nCurSelRule == 0)
		{
			SwitchTraditionOrMission(true);
			SetAutoBetMode(5);
			SetAutoBetFocus(autobetIndex);
		}
		else
		{
			SwitchTraditionOrMission(false);
			SetAutoBetMode(7);
		}
	}

	//=================================
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// While shown, the dialog panel is at depth 100 and the ante list at 110, so the list
			// draws above the dialog. Hiding sets both to negative depths.
			this.transform.localPosition = new Vector3(orgX, orgY, -30.0f);
			this.gameObject.GetComponent<UIPanel>().depth = 100;
			upAntiLIst.depth = 110;

			SetBlendWallScreen(0f);
			// The backdrop alpha starts at 0 and is animated up to 0.7.
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "UpdateButton", 0, 0.1f);

			// The password field is emptied every time the dialog opens.
			uiPassword.value = string.Empty;
		}
		else
		{
			this.transform.localPosition = new Vector3(orgX, orgY, orgZ);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
			upAntiLIst.depth = -110;
		}

		// Runs after the position and depth changes on both paths.
		this.gameObject.SetActive(onOff);
	}

	void OnAutoBet0()
	{
		// In mode 7 the auto-bet buttons are ignored and both stay dimmed.
		if (pokerMode != 7) SetAutoBetFocus(0);
	}

	void OnAutoBet1()
	{
		if (pokerMode != 7) SetAutoBetFocus(1);
	}

	void OnAutoBet2()
	{
		
	}

	void OnAutoBet3()
	{

	}

}
