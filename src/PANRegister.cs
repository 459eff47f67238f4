/*
 * Runs the account sign-up panel. It checks the ID, password, confirmation and e-mail fields with
 * InfoCheck. It then either shows a locally generated captcha before asking webJoin to create the
 * account, or, on mobile, builds an SMS from a template and hands it to JavaCallTest. After
 * Req_Join, webCheck makes Update poll webJoin's JoinStart and JoinEnd flags and turn the result
 * code into a message box. A successful join copies the lower-cased ID and password into PANLogin
 * and closes the panel, while Tab cycles focus through uiInputList.
 */
using UnityEngine;

public class PANRegister : MonoBehaviour {

	public static PANRegister Instance;

	public UIInput _scEditID;
	public UIInput _scEditPWD;
	public UIInput _scEditEMAIL;
	public UIInput _scEditPWDConfirm;
	/// <summary>
	/// Inputs in Tab order; CheckTabInput moves focus to the next entry and wraps to the first.
	/// </summary>
	public UIInput[] uiInputList;
	
	public UILabel ulTitle;
	public UILabel ulId;
	public UILabel ulPwd;
	public UILabel ulPwdConfirm;
	public UILabel ulEmail;
	
	public UILabel ulbOk;
	public UILabel ulbCancel;
	public UILabel ulbCapchaOk;
	public UILabel ulbCapchaCancel;
	public UILabel ulbEULA;
	public UILabel ulEmailInfo;
	
	public UISprite sprWScreen;
	public UISprite sprWScreenCapcha;
	
	public UILabel ulCapchaTitle;
	public UIPanel _pCapcha;
	public UILabel[] lbCaptcha;
	/// <summary>
	/// Text of the captcha labels joined in order; OnCapcha compares the typed value with it.
	/// </summary>
	private string strCaptcha;
	public UIInput inputCapcha;
	public UILabel lbErrMsg;
	public UILabel lbCapchaDefult;
	
	/// <summary>
	/// Set after Req_Join is sent and cleared when the panel hides; Update polls webJoin only while
	/// it is true.
	/// </summary>
	private bool webCheck;

	public string szId = string.Empty;
	public string szPwd = string.Empty;
	private string szRegisterEmail = string.Empty;

	private bool isVisible;

	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		EnableWindow(false);
	}
	
	// Update is called once per frame
	void Update () {
		CheckTabInput();
		if ( webCheck == false )return;
		if ( webJoin.Instance.JoinStart == true && webJoin.Instance.JoinEnd == true )
		{
			// Both flags are reset before handling, so a single join result is processed once.
			webJoin.Instance.JoinStart = false;
			webJoin.Instance.JoinEnd = false;
			
			if ( webJoin.Instance.JoinOK == 1 )
			{
				string szMsg = string.Empty;

				switch( webJoin.Instance.JoinResult )
				{
				// Code 0 appends the e-mail saved in OnCapcha in brackets. Codes 99 to 109 have
				// their own texts, and any other code gets the default text.
				case 0 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_0) + " [" + szRegisterEmail + "]."; break;
				case 99 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_99); break;
				case 100 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_100); break;
				case 101 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_101); break;
				case 102 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_102); break;
				case 103 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_103); break;
				case 104 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_104); break;
				case 105 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_105); break;
				case 106 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_106); break;
				case 107 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_107); break;
				case 108 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_108); break;
				case 109 : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_109); break;
				default : szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_DEFAULT); break;
				}
				PANLoading.Instance.EnableWindow(false);

				PANMsgBox.Instance.MessageBox(string.Empty, szMsg);
				// Only result 0 fills the login panel with the new ID and password and clears and
				// hides this panel; other codes leave the fields as typed.
				if ( webJoin.Instance.JoinResult == 0 )
				{
					PANLogin.Instance.SetID_PWD(szId, szPwd);
					OnClose();
				}
			}
			else
			{
				PANLoading.Instance.EnableWindow(false);
				
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			}
		}
	}

	public void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.REGISTER_T_TITLE);
		ulId.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ID);
		ulPwd.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWD);
		ulPwdConfirm.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWDCONFIRM);
		ulEmail.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_EMAIL);

		ulbOk.text = LTEXTUI.get(LTEXTUIIDX.REGISTER_T_BTN);
		ulbCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulCapchaTitle.text = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TITLE);
		ulbCapchaOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulbCapchaCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		lbCapchaDefult.text = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
		lbErrMsg.text = string.Empty;
		inputCapcha.defaultText = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
		ulEmailInfo.text = LTEXTUI.get(LTEXTUIIDX.REGISTER_T_EMAIL_INFO);

		ulbEULA.text = LTEXTUI.get(LTEXTUIIDX.OPTION_SHORTCUT);
	}

	private void CheckTabInput()
	{
		if ( isVisible == false )return;
		
		if ( Input.GetKeyUp(KeyCode.Tab ) == true )
		{
			// Example with four inputs: if index 3 is selected, index 0 gets focus; if none is
			// selected, the ID field does.
			int nSeletedID = -1;

			for ( int i = 0 ; i < uiInputList.Length ; i++ )
			{
				if ( uiInputList[i].isSelected == true )
				{
					nSeletedID = i;
					break;
				}
			}
			if ( nSeletedID == -1 )
			{
				_scEditID.isSelected = true;
			}
			else if ( nSeletedID < uiInputList.Length-1 )
			{
				uiInputList[nSeletedID+1].isSelected = true;
				uiInputList[nSeletedID].isSelected = false;
			}
			else
			{
				uiInputList[0].isSelected = true;
				uiInputList[nSeletedID].isSelected = false;
			}
		}
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1,1,1,blend);
	}
	
	void SetBlendWallScreenCapcha(float blend)
	{
		sprWScreenCapcha.color = new Color(1,1,1,blend);
	}

	public void EnableWindow(bool onOff)
	{
		if ( onOff == true )
		{
			// Shown at z -10 and depth 100, hidden at z 10 and depth -100; the captcha panel
			// starts disabled below it.
			transform.localPosition = new Vector3(0,0,-10);
			gameObject.GetComponent<UIPanel>().depth = 100;

			_pCapcha.enabled = false;
			_pCapcha.depth = -100;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60,0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			SetUIText();
			webSMSSignup.Instance.Get_SMSMessage();
		}
		else
		{
			webCheck = false;

			transform.localPosition = new Vector3(0,0,10);
			gameObject.GetComponent<UIPanel>().depth = -100;

			_pCapcha.enabled = false;
			_pCapcha.depth = -100;
		}
		gameObject.SetActive(onOff);
		isVisible = onOff;
	}
	
	public void EnableCapcha(bool onOff)
	{
		if ( onOff == true )
		{
			// Depth 101 puts the captcha panel one above the main panel's 100, and StartCaptcha
			// draws a new code.
			_pCapcha.depth = 101;
			_pCapcha.enabled = true;
			
			SetBlendWallScreenCapcha(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreenCapcha.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreenCapcha.gameObject, sprWScreenCapcha, 60,0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreenCapcha.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			StartCaptcha();
		}
		else
		{
			// Clears the typed code, the expected code and the error text, so the next
			// EnableCapcha(true) starts fresh.
			inputCapcha.value = string.Empty;
			strCaptcha = string.Empty;
			lbErrMsg.text = string.Empty;
			_pCapcha.depth = -100;
			_pCapcha.enabled = true;
		}
	}

	void OnClose()
	{
		// Both the input value and its visible label are cleared for each field.
		_scEditID.value = string.Empty;
		_scEditID.label.text = string.Empty;
		_scEditPWD.value = string.Empty;
		_scEditPWD.label.text = string.Empty;
		_scEditEMAIL.value = string.Empty;
		_scEditEMAIL.label.text = string.Empty;
		_scEditPWDConfirm.value = string.Empty;
		_scEditPWDConfirm.label.text = string.Empty;
		szRegisterEmail = string.Empty;
		EnableWindow(false);
	}

	/// <summary>
	/// Clears the captcha state, then runs EnableCapcha(false), whose depth and enabled values are
	/// the ones left in place.
	/// </summary>
	void OnExit()
	{
		inputCapcha.value = string.Empty;
		strCaptcha = string.Empty;
		lbErrMsg.text = string.Empty;
		_pCapcha.enabled = false;
		_pCapcha.depth = -100;
		EnableCapcha(false);
	}
	
	void OnRegister()
	{
		// Cleared first so a rejected attempt leaves no values from an earlier one.
		szId = string.Empty;
		szPwd = string.Empty;

		// The ID field itself is rewritten in lower case before any check.
		ConvertIDLower();
		// The "nothing entered" message appears only when all four fields are empty; a partly
		// filled form falls through to the per-field checks.
		if (_scEditID.value.Length == 0 && _scEditPWD.value.Length == 0 && 
			_scEditPWDConfirm.value.Length == 0 && _scEditEMAIL.value.Length == 0)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_NONE));
			return;
		}
		
		if ( !InfoCheck( INFOCHECK.ID, _scEditID.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
			return;
		}
		szId = _scEditID.value.ToLower();
		
		if ( !InfoCheck( INFOCHECK.PWD, _scEditPWD.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return;
		}
		// Password and confirmation are both lower-cased before comparing, so "Abc123" and
		// "abc123" match, and the lower-cased password is what gets sent.
		szPwd = _scEditPWD.value.ToLower();
		
		string szConfirm = _scEditPWDConfirm.value.ToLower();

		if ( szPwd.Equals( szConfirm ) == false )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
			return;
		}

		if ( !InfoCheck( INFOCHECK.EMAIL, _scEditEMAIL.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
			return;
		}
		
		// Passing every check opens the captcha; the join request itself is sent from OnCapcha.
		EnableCapcha(true);
	}
	
	void OnEula()
	{
		JavaCallTest.Instance.JavaOpenWeb("http://portal.example/id_member/member_eula.asp");
	}
	
	void OnCapcha()
	{
		// Exact, case-sensitive comparison; the generated code holds only lower-case letters and
		// digits.
		if ( strCaptcha == inputCapcha.value )
		{
			EnableCapcha(false);
			PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
			// The e-mail is read from the field again here and kept in szRegisterEmail for the
			// result message.
			webJoin.Instance.Req_Join(szId, szPwd, _scEditEMAIL.value);
			szRegisterEmail = _scEditEMAIL.value;
			webCheck = true;
		}
		else
		{
			inputCapcha.value = string.Empty;
			lbErrMsg.color = new Color(1.0f, 0.0f, 0.0f);
			lbErrMsg.text = LTEXTUI.get(LTEXTUIIDX.CAPCHA_ERR);
			// A wrong answer clears the input, shows the error in red and draws a new code.
			StartCaptcha();
		}
	}
	
	void OnRegisterSMS()
	{
		// SMS sign-up is refused on non-mobile platforms before any field is checked.
		if ( gPTBuffer.isPlatformMobile() == false )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		szId = string.Empty;
		szPwd = string.Empty;
		
		ConvertIDLower();
		if (_scEditID.value.Length == 0 && _scEditPWD.value.Length == 0 && 
			_scEditPWDConfirm.value.Length == 0 && _scEditEMAIL.value.Length == 0)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_NONE));
			return;
		}
		
		if ( !InfoCheck( INFOCHECK.ID, _scEditID.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
			return;
		}
		szId = _scEditID.value.ToLower();
		
		if ( !InfoCheck( INFOCHECK.PWD, _scEditPWD.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return;
		}
		szPwd = _scEditPWD.value.ToLower();
		
		string szConfirm = _scEditPWDConfirm.value.ToLower();
		
		if ( szPwd.Equals( szConfirm ) == false )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
			return;
		}
		
		if ( !InfoCheck( INFOCHECK.EMAIL, _scEditEMAIL.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
			return;
		}
		
		// The login panel is filled before the SMS is sent, whatever the outcome.
		PANLogin.Instance.SetID_PWD(szId, szPwd);
		
		string str = gPTBuffer.SMS_for_Signup;
		// Entity forms of the angle brackets are turned back into characters so the loop below can
		// drop them.
		str = str.Replace("&lt;", "<");
		str = str.Replace("&gt;", ">");
		
		string smsData = string.Empty;
		
		// Templates longer than six characters are expanded: every U, P and E becomes the ID,
		// password and e-mail, angle brackets are dropped, and other characters are copied. So
		// "<U> <P>" gives the ID, a space and the password. Shorter templates are sent unchanged.
		if ( str.Length > 6 )
		{
			for ( int i = 0 ; i < str.Length ; i++ )
			{
				if ( str[i] == 'U' )
				{
					smsData += szId;
				} else if ( str[i] == 'P' )
				{
					smsData += szPwd;
				} else if ( str[i] == 'E' )
				{
					smsData += _scEditEMAIL.value;
				} else if ( str[i] == '<' || str[i] == '>' )
				{
					continue;
				} else
				{
					smsData += str[i];
				}
			}
		}
		else
		{
			smsData = str;
		}
		
		JavaCallTest.Instance.JavaSMS(smsData);
		
		OnClose();
	}
	
	/// <summary>
	/// Each character's code is compared with ranges. 97–122, 48–57 and 65–90 are the ASCII
	/// codes of a–z, 0–9 and A–Z.
	/// </summary>
	public bool InfoCheck( INFOCHECK eInfoType, string szValue )
	{
		char[] charAry = szValue.ToCharArray();
		switch ( eInfoType )
		{
		case INFOCHECK.ID :
		case INFOCHECK.PWD :
			// ID and password need at least six characters, all in the ranges above; an empty
			// string fails on length.
			if ( charAry.Length < 6 )
				return false;
			for ( int i = 0 ; i < charAry.Length ; i++ )
			{
				int n = charAry[i];
				if( (n>=97 && n<=122)||(n>=48 && n<=57)||(n>=65 && n<=90))
				{
					continue;
				}
				return false;
			}
			break;
		case INFOCHECK.NICKNAME :
			if ( charAry.Length == 0 )
				return false;
			for ( int i = 0 ; i < charAry.Length ; i++ )
			{
				int n = charAry[i];
				if( (n>=97 && n<=122)||(n>=48 && n<=57)||(n>=65 && n<=90))
				{
					continue;
				}
				return false;
			}
			break;
		case INFOCHECK.PHONE :
			if ( charAry.Length == 0 )
				return false;
			for ( int i = 0 ; i < charAry.Length ; i++ )
			{
				int n = charAry[i];
				if( (n>=48 && n<=57) )
				{
					continue;
				}
				return false;
			}
			break;
		case INFOCHECK.CMND :
			// Nine to twelve characters, digits only.
			if ( charAry.Length == 0 || charAry.Length < 9 || charAry.Length > 12 )
				return false;
			for ( int i = 0 ; i < charAry.Length ; i++ )
			{
				int n = charAry[i];
				if( (n>=48 && n<=57) )
				{
					continue;
				}
				return false;
			}
			break;
		case INFOCHECK.EMAIL :
			if ( charAry.Length == 0 )
				return false;
			// Besides the letter and digit ranges, codes 95, 45, 64 and 46 are allowed. isNum
			// counts 64 and isDot counts 46. The value passes only with exactly one 64 and at
			// least one 46, so any other character or a second 64 fails.
			int isNum = 0;
			int isDot = 0;
			for ( int i = 0 ; i < charAry.Length ; i++ )
			{
				int n = charAry[i];
				if ( ( n >= 97 && n <= 122 ) ||
					( n >= 48 && n <= 57 ) ||
					( n == 95 || n == 45 || n == 64 || n == 46 ) ||
					( n >= 65 && n <= 90 ) )
				{
					if ( n == 64 )
						isNum++;
					if ( n == 46 )
						isDot++;
				}
				else
				{
					return false;
				}
			}
			if ( isNum != 1 || isDot == 0 )
				return false;
			break;
		}
		return true;
	}

	void StartCaptcha()
	{
		strCaptcha = string.Empty;
		int upDown;
		int bigSmall;
		int charAngle;
		int fontStyle;
		int charSize;
		int r;
		int g;
		int b;
		int isNum;
		int value;
		for ( int i = 0 ; i < lbCaptcha.Length ; i++ )
		{
			// Integer Random.Range excludes its upper bound: x and y scale are each 1 or 2, the
			// angle runs from -70 to 69, and the y position from 22 to 39.
			upDown = Random.Range(1, 3);
			bigSmall = Random.Range(1, 3);
			charAngle = Random.Range(-70, 70);
			fontStyle = Random.Range(0, 3);
			charSize = Random.Range(22, 40);
			// Each colour channel is 0 to 254, divided by 255 for Color.
			r = Random.Range(0, 255);
			g = Random.Range(0, 255);
			b = Random.Range(0, 255);
			isNum = Random.Range(0, 2);
			// Half the time a code from 97 to 122, otherwise 48 to 57, giving one lower-case
			// letter or digit per label.
			if ( isNum == 0 )
			{
				value = Random.Range(97, 123);
			}
			else
			{
				value = Random.Range(48, 58);
			}
				
			lbCaptcha[i].transform.localScale = new Vector3(upDown, bigSmall, 1 );
			lbCaptcha[i].transform.localEulerAngles = new Vector3(0, 0, charAngle);
			lbCaptcha[i].transform.localPosition = new Vector3(lbCaptcha[i].transform.localPosition.x, charSize, 0 );

			lbCaptcha[i].color = new Color(r/255.0f, g/255.0f, b/255.0f);
			lbCaptcha[i].text = ((char)value).ToString();
			switch ( fontStyle )
			{
			case 0 : lbCaptcha[i].fontStyle = FontStyle.Normal; break;
			case 1 : lbCaptcha[i].fontStyle = FontStyle.Bold; break;
			case 2 : lbCaptcha[i].fontStyle = FontStyle.Italic; break;
			case 3 : lbCaptcha[i].fontStyle = FontStyle.BoldAndItalic; break;
			}
			// The expected answer follows label order in lbCaptcha.
			strCaptcha += lbCaptcha[i].text;
		}
	}
	
	void ConvertIDLower()
	{
		string strNick = _scEditID.value.ToLower();
		_scEditID.value = strNick;
	}
	
	/// <summary>
	/// Field-level check for the ID, lower-casing it first; it only shows a message and changes no
	/// other state.
	/// </summary>
	public void OnIDSUBMIT()
	{
		ConvertIDLower();
		if ( !InfoCheck( INFOCHECK.ID, _scEditID.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
			return ;
		}
	}

	public void OnPWDSUBMIT()
	{
		if ( !InfoCheck( INFOCHECK.PWD, _scEditPWD.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return ;
		}	
	}
	
	public void OnPWDCONFIRMSUBMIT()
	{
		// Unlike OnRegister, this check compares the raw fields, so case differences count here.
		if ( !InfoCheck( INFOCHECK.PWD, _scEditPWDConfirm.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return ;
		}
		if ( !_scEditPWD.value.Equals ( _scEditPWDConfirm.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
			return;
		}
	}
	public void OnEMAILSUBMIT()
	{
		if ( !InfoCheck( INFOCHECK.EMAIL, _scEditEMAIL.value ) )
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
			return ;
		}	
	}
}
