/*
 * Runs a room-creation dialog. Awake registers the singleton and records the home position, and
 * Start paints the time and chance toggles and hides the window. A caller passes player info and a
 * room request to set_Info, which also derives item flags. Show then rebuilds the ante button grid
 * from that data and preselects a default. Click handlers change the selected ante, time and retry
 * count, and OnOK checks an optional 4-digit password, fills the request, sends it through
 * gPTBuffer.req_MakeRoom and hides the window.
 */
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////
public class REC_DLG_MAKEROOM_JANG :  MonoBehaviour
{
	
	///////////////////////////////////
	static public REC_DLG_MAKEROOM_JANG Instance;
	
	/// <summary>
	/// Backdrop behind the dialog. EnableWindow(true) sets its alpha to 0 and then hands it to
	/// AniTickMgrMain to blend up to 0.7.
	/// </summary>
	public UISprite sprWScreen;
	
	public UILabel uOKLabel;
	public UILabel uCANCELLabel;
	
	public UILabel ulTitle;
	public UILabel ulGoldField;
	public UILabel ulTimeField;
	public UILabel ulChanceField;
	public UILabel ulPassword;
	/// <summary>
	/// EnableWindow(true) empties this field each time the dialog opens, and OnOK reads it as the
	/// private-room password.
	/// </summary>
	public UIInput uiPassword;
	
	/// <summary>
	/// Every ante button's UIButtonMessage targets this object, so clicks arrive at OnSELECTANTI.
	/// Show finds the grid to rebuild under its child path PANEL_ANTILIST/Grid.
	/// </summary>
	public GameObject _ojMakeRoom;
	/// <summary>
	/// Update_Time and Update_Chance index these arrays from 0 to 2, so each needs at least three
	/// entries.
	/// </summary>
	public UIButton[] ubTimes;
	public UIButton[] ubChances;
	/// <summary>
	/// _input_EntryMoney, _set_Default and OnSELECTANTI search this grid's children for ITEM_ANTI
	/// buttons, and Show repositions it after adding them.
	/// </summary>
	public UIGrid _scAntiGrid;
	/// <summary>
	/// Its depth is kept 10 above the dialog's panel (110 against 100) when shown and 10 below
	/// (-110 against -100) when hidden.
	/// </summary>
	public UIPanel upAntiLIst;
	
	
	///////////////////////////////////
	private List<stITEM> _lList = new List<stITEM>();
	private bool _bIsShow_Password = false;
	
	/// <summary>
	/// set_Info derives these flags from the request's item list, resetting all of them on each
	/// call.
	/// </summary>
	private bool _bUse_Lock = false;
	private bool _bUse_AnteX2 = false;
	private bool _bUse_AnteX3 = false;
	private bool _bUse_AnteX5 = false;
	private bool _bUse_SuperRoom = false;
	private bool _bUse_IpBlock = false;
	
	private stMYINFO _stInfo;
	private stMAKEROOM _pR_Info;
	/// <summary>
	/// Current ante selection. _set_Default and OnSELECTANTI write it, and OnOK copies _nCurSelAnti
	/// into the request's nMoney.
	/// </summary>
	private string _szCurSelAnti = string.Empty;
	private long _nCurSelAnti = 0L;
	/// <summary>
	/// Defaults to index 1, and Start paints the toggles to match before the window hides.
	/// </summary>
	private int	_nCurSelTime = 1 ; // 2 : 30 , 1 : 10 , 0 : 5
	private int _nCurSelChance = 1; // 2 : 5회, 1 : 3회, 0 : 1회
	/// <summary>
	/// Home position captured in Awake. The shown state keeps x and y but moves z to -30, and
	/// hiding restores all three.
	/// </summary>
	private float orgX = 0.0f;
	private float orgY = 0.0f;
	private float orgZ = 0.0f;
	
	///////////////////////////////////
	void Awake()
	{
		// Stored before Start so other objects can reach the dialog even though Start hides it.
		Instance = this;
		orgX = this.transform.localPosition.x;
		orgY = this.transform.localPosition.y;
		orgZ = this.transform.localPosition.z;
	}
	
	///////////////////////////////////
	void Start ()
	{
		// Paints the default toggle states before the window is deactivated.
		Update_Time();
		Update_Chance();
		EnableWindow(false);
		SetUIText();
	}
	
	///////////////////////////////////
	public void SetUIText()
	{
		uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);//"입력";
		uCANCELLabel.text= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);//"취소";
		ulGoldField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_ANTE);//"게임머니";
		ulTimeField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_TIME);//"게임시간";
		ulChanceField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_CHANCE);//"재도전기회";
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);//"방만들기";
		ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);//"비밀방비밀번호";
	}
	
	///////////////////////////////////
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		this._stInfo = pInfo;
		this._pR_Info = pR_Info;
		
		// Resetting first stops flags from a previous call carrying into this one.
		this._bUse_Lock = false;
		this._bUse_AnteX2 = false;
		this._bUse_AnteX3 = false;
		this._bUse_AnteX5 = false;
		this._bUse_SuperRoom = false;
		this._bUse_IpBlock = false;
		
		// Only items with bUse true count. Codes 1, 2, 5, 6, 7 and 11 each set their flag, and
		// code 7 sets the lock flag as well as the super-room flag. Other codes are ignored, and a
		// repeated code just sets the same flag again.
		for(int i = 0; i < _pR_Info.lItemList.Count ; i++)
		{
			stITEM pItem = _pR_Info.lItemList[i];
			
			if(pItem.nCode == 1 && pItem.bUse == true)
				_bUse_Lock = true;
			if(pItem.nCode == 2 && pItem.bUse == true)
				_bUse_AnteX2 = true;
			if(pItem.nCode == 5 && pItem.bUse == true)
				_bUse_AnteX3 = true;
			if(pItem.nCode == 6 && pItem.bUse == true)
				_bUse_AnteX5 = true;
			if(pItem.nCode == 7 && pItem.bUse == true)
			{
				_bUse_SuperRoom = true;
				_bUse_Lock = true;
			}
			if(pItem.nCode == 11 && pItem.bUse == true)
				_bUse_IpBlock = true;
		}
	}

	public void Show()
	{
		// Counts every button created, whether enabled or grayed.
		int dsize = 0;
		
		// The loop stops at index 1 because GetComponentsInChildren returns tb itself first.
		// DestroyImmediate removes the old buttons at once, so the grid searches in
		// _input_EntryMoney during this same call do not see them.
		Transform tb = _ojMakeRoom.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		Transform[] trans = tb.GetComponentsInChildren<Transform>(true);
		for(int i=trans.Length-1; i>0; --i){
			DestroyImmediate(trans[i].gameObject);
		}
		
		// The level must be set before get_Count and getAnte_char are used below.
		_pR_Info.csANTE.setLevel(_stInfo.nChLevel);
		
		int nCount = 0;
		long nMaxAnte = 0L;
		long pDefaultMoney = _pR_Info.csANTE.get_Default();
		
		// The platinum branch and the else branch run the same steps.
		if(_stInfo.nPlatinum == 1)
		{
			//PLATINUM, MaxUSer = 5
			int nMinCount = 0;
			nCount = _pR_Info.csANTE.get_Count( _stInfo.nChLevel, ref nMinCount);
			// Walks ante indexes from highest to lowest and makes one button per index. The button
			// is enabled when _input_EntryMoney accepts that index, and grayed and disabled
			// otherwise.
			for(int i = nCount - 1 ; i >= 0 ; i -- )
			{
				if( _input_EntryMoney(i, _stInfo.nChLevel) == true )
				{
					string rStr = string.Empty;
					long  nAnte = _pR_Info.csANTE.getAnte_char(i, ref rStr);
					
					// After parenting, the local position is zeroed and the scale reset to 1.
					// _scAntiGrid.Reposition at the end lays the buttons out.
					GameObject button = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					button.name = "ITEM_ANTI" + rStr;
					button.transform.parent = tb;
					button.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
					button.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					
					UILabel[] pUI = button.GetComponentsInChildren<UILabel>(true);
					
					//0 원이라는 단어는 제거한다.
					if(nAnte == 0)
					{
						pUI[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);//"제한없음.";
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						spGold.enabled = false;
					}
					else
					{
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();

						// Antes below 100 show their own text with a silver icon. Larger ones show
						// nAnte/100 with a gold icon, using integer division, so 2500 shows
						// GetMoneyString(25) and 250 shows GetMoneyString(2).
						if(nAnte < 100 )
						{
							pUI[0].text = rStr;
							spGold.spriteName = "i_silver";
						}
						else
						{
							pUI[0].text = gPTBuffer.GetMoneyString(nAnte/100);
							spGold.spriteName = "i_gold";
						}
					}
					
					//누르면 기본적으로 늘어나는것을 막는다...
					UIButtonMessage pBM = button.GetComponent<UIButtonMessage>();
					pBM.target = _ojMakeRoom;
					
					
					//엔형에 넘겨줄 수치를 넣어둔다.
					//OnSELECTANTI로 넘긴다.
					ITEM_ANTI pItem = button.GetComponent<ITEM_ANTI>();
					pItem._nAntiMoney = nAnte;
					pItem._szAntiMoney = rStr;
					
					// Only enabled buttons feed nMaxAnte, so the fallback default is always an
					// ante the player can pick.
					if(nMaxAnte < nAnte)
						nMaxAnte = nAnte;
					dsize ++;
					
				}
				else
				{
					string rStr = string.Empty;
					long nAnte = _pR_Info.csANTE.getAnte_char(i, ref rStr);
					
					GameObject button = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					button.name = "ITEM_ANTI" + rStr;
					button.transform.parent = tb;
					button.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
					button.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					
					UILabel[] pUI = button.GetComponentsInChildren<UILabel>(true);
					
					//0 원이라는 단어는 제거한다.
					if(nAnte == 0)
					{
						pUI[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);//"제한없음.";
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						spGold.enabled = false;
						
						pUI[0].color = Color.gray;
						spGold.color = Color.gray;
					}
					else
					{
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();

						if(nAnte < 100 )
						{
							pUI[0].text = rStr;
							spGold.spriteName = "i_silver";
						}
						else
						{
							pUI[0].text = gPTBuffer.GetMoneyString(nAnte/100);
							spGold.spriteName = "i_gold";
						}
						pUI[0].color = Color.gray;
						spGold.color = Color.gray;
					}

					//누르면 기본적으로 늘어나는것을 막는다...
					UIButton pButton = button.GetComponent<UIButton>();
					// Disabled so the grayed button cannot be clicked, and so it never sends
					// OnSELECTANTI.
					pButton.isEnabled = false;
					
					
					
					//누르면 기본적으로 늘어나는것을 막는다...
					UIButtonMessage pBM = button.GetComponent<UIButtonMessage>();
					pBM.target = _ojMakeRoom;
					
					
					//엔형에 넘겨줄 수치를 넣어둔다.
					//OnSELECTANTI로 넘긴다.
					ITEM_ANTI pItem = button.GetComponent<ITEM_ANTI>();
					pItem._nAntiMoney = nAnte;
					pItem._szAntiMoney = rStr;
					
					dsize ++;
				}
			}
			
			// Picks the preselected entry money. If the player's money is 0 it picks 0. If the
			// level default is 0 or above the highest selectable ante, it picks that highest ante,
			// so with a max of 1000 and a default of 5000 it picks 1000. Otherwise it keeps the
			// default, so 500 stays 500.
			if(gPTBuffer.stMyInfo.n64Money == 0)
				_set_Default( 0 );
			else if(pDefaultMoney == 0 || nMaxAnte < pDefaultMoney)
				_set_Default( nMaxAnte );
			else
				_set_Default( pDefaultMoney );
		}
		else
		{
			//GOLD, MaxUser = 5
			int nMinCount = 0;
			nCount = _pR_Info.csANTE.get_Count( _stInfo.nChLevel, ref nMinCount);
			for(int i = nCount - 1 ; i >= 0 ; i -- )
			{
				if( _input_EntryMoney(i, _stInfo.nChLevel) == true )
				{
					string rStr = string.Empty;
					long  nAnte = _pR_Info.csANTE.getAnte_char(i, ref rStr);	
					
					GameObject button = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					button.name = "ITEM_ANTI" + rStr;
					button.transform.parent = tb;
					button.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
					button.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					
					UILabel[] pUI = button.GetComponentsInChildren<UILabel>(true);
					
					
					//0 원이라는 단어는 제거한다.
					if(nAnte == 0)
					{
						pUI[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);//"제한없음.";
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						spGold.enabled = false;
					}
					else
					{
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();

						if(nAnte < 100 )
						{
							pUI[0].text = rStr;
							spGold.spriteName = "i_silver";
						}
						else
						{
							pUI[0].text = gPTBuffer.GetMoneyString(nAnte/100);
							spGold.spriteName = "i_gold";
						}
					}
					
					//누르면 기본적으로 늘어나는것을 막는다...
					UIButtonMessage pBM = button.GetComponent<UIButtonMessage>();
					pBM.target = _ojMakeRoom;
					
					
					//엔형에 넘겨줄 수치를 넣어둔다.
					//OnSELECTANTI로 넘긴다.
					ITEM_ANTI pItem = button.GetComponent<ITEM_ANTI>();
					pItem._nAntiMoney = nAnte;
					pItem._szAntiMoney = rStr;
					
					if(nMaxAnte < nAnte)
						nMaxAnte = nAnte;
					dsize ++;
					
				}
				else
				{
					string rStr = string.Empty;
					long nAnte = _pR_Info.csANTE.getAnte_char(i, ref rStr);
					
					GameObject button = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					button.name = "ITEM_ANTI" + rStr;
					button.transform.parent = tb;
					button.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
					button.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					
					UILabel[] pUI = button.GetComponentsInChildren<UILabel>(true);
					
					//0 원이라는 단어는 제거한다.
					if(nAnte == 0)
					{
						pUI[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);//"제한없음.";
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						spGold.enabled = false;
						
						pUI[0].color = Color.gray;
						spGold.color = Color.gray;
					}
					else
					{
						UISprite spGold = button.transform.FindChild("K_GOLD").GetComponent<UISprite>();

						if(nAnte < 100 )
						{
							pUI[0].text = rStr;
							spGold.spriteName = "i_silver";
						}
						else
						{
							pUI[0].text = gPTBuffer.GetMoneyString(nAnte/100);
							spGold.spriteName = "i_gold";
						}
						pUI[0].color = Color.gray;
						spGold.color = Color.gray;
					}

					//누르면 기본적으로 늘어나는것을 막는다...
					UIButton pButton = button.GetComponent<UIButton>();
					pButton.isEnabled = false;
					
					//누르면 기본적으로 늘어나는것을 막는다...
					UIButtonMessage pBM = button.GetComponent<UIButtonMessage>();
					pBM.target = _ojMakeRoom;
					
					
					//엔형에 넘겨줄 수치를 넣어둔다.
					//OnSELECTANTI로 넘긴다.
					ITEM_ANTI pItem = button.GetComponent<ITEM_ANTI>();
					pItem._nAntiMoney = nAnte;
					pItem._szAntiMoney = rStr;
					
					dsize ++;
				}
			}
			
			if(gPTBuffer.stMyInfo.n64Money == 0)
				_set_Default( 0 );
			else if(pDefaultMoney == 0 || nMaxAnte < pDefaultMoney)
				_set_Default( nMaxAnte );
			else
				_set_Default( pDefaultMoney );
		}
				
		// Lays out the buttons parented during this call.
		_scAntiGrid.Reposition();
	}
	
	
	/// <summary>
	/// Returns false when a button already in the grid has the same entry money as index nNo, which
	/// grays a repeated amount when it comes later in Show's high-to-low order. Otherwise it
	/// returns whether check_entry accepts the player's money for that entry.
	/// </summary>
	bool _input_EntryMoney(int nNo, int nChLevel)
    {
		long nMaxMoney = 0;
		long nEntryMoney = _pR_Info.csANTE.getAnte( nChLevel, nNo, ref nMaxMoney );
			
		int nChildCount = this._scAntiGrid.gameObject.transform.childCount;

		string rAnte = string.Empty;
		// Without the includeInactive argument, this finds only active buttons.
		ITEM_ANTI[] pItems = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI> ();
		foreach (ITEM_ANTI pObj in pItems) 
		{
			rAnte = pObj._szAntiMoney;
			
			long nSubMaxMoney = 0;
			// A button keeps only its ante text, so that text is turned back into an index to look
			// up the button's entry money.
			int  nNumber = _pR_Info.csANTE.check_Ante_char( _stInfo.nChLevel, ref rAnte);
			long nSubEntryMoney = _pR_Info.csANTE.getAnte( _stInfo.nChLevel, nNumber, ref nSubMaxMoney );
				
			if(nSubEntryMoney == nEntryMoney)
				return false;
		}
		
		if(_pR_Info.csANTE.check_entry(_stInfo.n64Money, nEntryMoney))
			return true;
		
		return false;
    }
	
	/// <summary>
	/// Marks as default each button whose entry money equals nDefaulMoney and records its ante as
	/// the selection. If several match, the last one found wins. If none match, _nCurSelAnti and
	/// _szCurSelAnti keep their previous values.
	/// </summary>
	void _set_Default(long nDefaulMoney)
	{
		string rAnte = string.Empty;
		ITEM_ANTI[] pItems = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI> (true);
		foreach (ITEM_ANTI pObj in pItems) 
		{
			rAnte = pObj._szAntiMoney;
			
			long nMaxMoney = 0;
			int  nNumber = _pR_Info.csANTE.check_Ante_char( _stInfo.nChLevel, ref rAnte);
			long nEntryMoney = _pR_Info.csANTE.getAnte( _stInfo.nChLevel, nNumber, ref nMaxMoney );
			
			if(nEntryMoney == nDefaulMoney)
			{
				pObj.set_Default(true);
				_nCurSelAnti = pObj._nAntiMoney;
				_szCurSelAnti = pObj._szAntiMoney;
			}
			else
			{
				pObj.set_Default(false);
			}
		}
	}

	/// <summary>
	/// Reached by name through UIButtonMessage. Unlike _set_Default, it matches buttons by ante
	/// (_nAntiMoney) rather than entry money, so every button with the clicked ante is highlighted.
	/// </summary>
	private void OnSELECTANTI(GameObject obj)
	{
		ITEM_ANTI pItem = obj.GetComponent<ITEM_ANTI>();
		
		_nCurSelAnti = pItem._nAntiMoney;
		_szCurSelAnti = pItem._szAntiMoney;
		
		ITEM_ANTI[] pItems = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI> (true);
		foreach (ITEM_ANTI pObj in pItems) 
		{
			if( pObj._nAntiMoney == _nCurSelAnti)
			{
				pObj.set_Default(true);
			}
			else
			{
				pObj.set_Default(false);
			}
		}
	}
	
	
	private void Update_Time()
	{
		// The selected index gets the b_makeblue sprite and the other two get b_blue_off.
		for(int i=0; i < 3; i++)
		{
			if(i == _nCurSelTime)
			{
				ubTimes[i].GetComponentInChildren<UISprite>().spriteName = "b_makeblue";
			}
			else
			{
				ubTimes[i].GetComponentInChildren<UISprite>().spriteName = "b_blue_off";
			}
		}
	}
		
	private void Update_Chance()
	{
		for(int i=0; i < 3; i++)
		{
			if(i == _nCurSelChance)
			{
				ubChances[i].GetComponentInChildren<UISprite>().spriteName = "b_makeblue";
			}
			else
			{
				ubChances[i].GetComponentInChildren<UISprite>().spriteName = "b_blue_off";
			}
		}
	}
	
	/// <summary>
	/// OnTime0 to OnTime2 select indexes 0 to 2, which OnOK turns into 5, 10 or 30 seconds.
	/// </summary>
	private void OnTime0()
	{
		_nCurSelTime = 0;
		Update_Time();
	}
	private void OnTime1()
	{
		_nCurSelTime = 1;
		Update_Time();
	}
	private void OnTime2()
	{
		_nCurSelTime = 2;
		Update_Time();
	}
	
	/// <summary>
	/// OnChance0 to OnChance2 select indexes 0 to 2, which OnOK turns into 1, 3 or 5 retries.
	/// </summary>
	private void OnChance0()
	{
		_nCurSelChance = 0;
		Update_Chance();
	}
	private void OnChance1()
	{
		_nCurSelChance = 1;
		Update_Chance();
	}
	private void OnChance2()
	{
		_nCurSelChance = 2;
		Update_Chance();
	}
	
	/// <summary>
	/// Accepts only character codes 48 to 57, the ASCII digits, so "0123" passes and "12a4" fails.
	/// An empty string returns true, but OnOK calls this only after checking the length is 4.
	/// </summary>
	private bool check_password(string pwd)
	{
		char[] chags =  pwd.ToCharArray();

		for (int i=0; i<chags.Length; i++) 
		{
			int num = chags[i];
			
			if(num >= 48 && num <= 57) // number
				continue;
			
			return false;
		}
		
		return true;
	}
	
	///////////////////////////////////
	private void OnOK()
	{
		// Clears the request first so values from an earlier request do not carry over. A
		// validation failure below returns with the window still open.
		_pR_Info.clear (true);
		
		if (uiPassword.value.Length > 0)
		{
			// Any non-empty password must be exactly 4 digits. "123" and "12345" both give the
			// same error message.
			if(uiPassword.value.Length != 4)
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));						
				return;
			}
			
			if(check_password(uiPassword.value) == false)
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));						
				return;
			}
			
			// A valid password makes the room private and stores the password. An empty field
			// makes the room open.
			_pR_Info.bOpen = false;
			_pR_Info.szPrivateNo = this.uiPassword.value;
		}
		else
		{
			_pR_Info.bOpen = true;			
		}
		_pR_Info.nMaxUser = 5;
		_pR_Info.nMoney = _nCurSelAnti;
		
		Debug.Log("MAKEROOM : Ante " + _pR_Info.nMoney.ToString());
		
		_pR_Info.nRule1 = 1; // 일반방
		
		// If the index were outside 0 to 2, nRule4 would keep whatever clear left.
		if(_nCurSelTime == 0)			// 5초
			_pR_Info.nRule4 = 5;
		else if(_nCurSelTime == 1)		// 10초
			_pR_Info.nRule4 = 10;
		else if(_nCurSelTime == 2)		// 30초
			_pR_Info.nRule4 = 30;

		if(_nCurSelChance == 0)			// 1회
			_pR_Info.nRule5 = 1;
		else if(_nCurSelChance == 1)	// 3회
			_pR_Info.nRule5 = 3;
		else if(_nCurSelChance == 2)	// 5회
			_pR_Info.nRule5 = 5;
			
		// The loading overlay is shown before the request goes out.
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		
		Debug.Log("Room Make time = " + _pR_Info.nRule4.ToString() + " , return count = " + _pR_Info.nRule5.ToString());

		gPTBuffer.req_MakeRoom(_pR_Info);
		
		// Cleared again only after req_MakeRoom has taken the filled request.
		_pR_Info.clear (true);

		EnableWindow(false);
	}

	///////////////////////////////////
	private void OnCANCEL()
	{
		EnableWindow(false);
	}

	///////////////////////////////////
	void SetBlendWallScreen(float blend)
	{
		// Keeps the colour white and changes only the alpha.
		sprWScreen.color = new Color(1,1,1, blend);
	}

	///////////////////////////////////
	public void EnableWindow(bool onOff)
	{
		if(onOff == true)
		{
			// Moves the dialog forward to z -30 and raises its panel to depth 100, with the ante
			// list at 110 so the list draws above it.
			this.transform.localPosition = new Vector3(orgX, orgY, -30);
			this.gameObject.GetComponent<UIPanel>().depth = 100;
			upAntiLIst.depth = 110;
			
			// Alpha starts at 0 so the backdrop fades in to 0.7.
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			this.uiPassword.value = string.Empty;
		}
		else
		{
			// Hiding restores the recorded z and pushes both panels to negative depths.
			this.transform.localPosition = new Vector3(orgX, orgY, orgZ);
			this.gameObject.GetComponent<UIPanel>().depth = -100;		
			upAntiLIst.depth = -110;
		}
		
		// Called last, so position and depth are already set before the object is switched on or
		// off.
		this.gameObject.SetActive(onOff);
	}
}
