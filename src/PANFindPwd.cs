using UnityEngine;

/// <summary>
/// Password-recovery dialog; Update polls the web request each frame and reports the result.
/// </summary>
public class PANFindPwd : MonoBehaviour
{
	public static PANFindPwd	Instance;

    public UIInput 				_scEditID;
    public UIInput 				_scEditEmail;

	public UISprite				sprWScreen;

	public UILabel				ulTitle;
	public UILabel				ulMsg;

    public UILabel 				ulOk;
    public UILabel 				ulCancel;
	public UILabel				ulID;

	public UIButton				ubOK;

	public bool					BSafe;

	////////
	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		EnableWindow( false );
	}

	// Update is called once per frame
	void Update ()
	{
		// After a result is handled, Reset is called so the same result is not shown twice.
		if ( webFindPassword.Instance.isDone () == true )
		{
			PANLoading.Instance.EnableWindow ( false );

			webFindPassword.Instance.Reset ();

			ubOK.isEnabled = true;

			string			msg = string.Empty;

			switch ( webFindPassword.Instance.iResultCode )
			{
				// Code 0 is success; 1 to 4 have their own messages and any other code shows the
				// generic error.
				case 0:
					OnSuccess ();
					msg = LTEXTMSG.get( LTEXTMSGIDX.SEND_PW_TO_EMAIL );
					break;
				case 1:
					msg = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_1 );
					break;						
				case 2:
					msg = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_2 );
					break;						
				case 3:
					msg = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_3 );
					break;						
				case 4:
					msg = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_4 );
					break;						
				default:
					msg = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_99 );
					break;
			}

			PANMsgBox.Instance.MessageBox( string.Empty,msg);
		}

        if (Input.GetKeyUp(KeyCode.Tab))
        {
            // Tab switches focus between the ID and email fields.
            if (_scEditID.isSelected)
            {
                _scEditEmail.isSelected = true;
                _scEditID.isSelected = false;
            }
            else if (_scEditEmail.isSelected)
            {
                _scEditID.isSelected = true;
                _scEditEmail.isSelected = false;
            }
        }
	}

	//-----

	public void SetUIText()
	{
		ulTitle.text = LTEXTUI.get( LTEXTUIIDX.FINDPWD_T_TITLE );
		ulMsg.text	= LTEXTUI.get( LTEXTUIIDX.FINDPWD_T_MSG );
			
		ulOk.text		= LTEXTUI.get( LTEXTUIIDX.COMMON_B_OK );
		ulCancel.text	= LTEXTUI.get( LTEXTUIIDX.COMMON_B_CANCEL );
		ulID.text		= LTEXTUI.get( LTEXTUIIDX.COMMON_T_ID ) + " :";

		ubOK.isEnabled = true;
	}

	public void SetID( string id )
	{
		_scEditID.value = id;
		_scEditID.label.text = id;
	}

	public void EnableWindow( bool onOff )
	{
		if(onOff == true)
		{	// Active	
			_scEditEmail.value = string.Empty;

			this.transform.localPosition = new Vector3(0,0,-10);
			this.gameObject.GetComponent<UIPanel>().depth = 310;
	
			SetBlendWallScreen(0);
			
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject , false );
		    AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f );
		    AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true , AniTickMgrMain.Instance.aniAutoDel );
		
			SetUIText();

			// The login ID is filled in only when opened from the login scene.
			if(gPTBuffer.CurrentSceneName().Equals("SCLogin"))
			{
				SetID( gPTBuffer.szLoginID );
			}
		}
		else
		{	// Disable

		   	this.transform.localPosition = new Vector3(0,0,10);  
			this.gameObject.GetComponent<UIPanel>().depth = -100;   
		}  
			
		this.gameObject.SetActive( onOff );
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1,1,1,blend);
	}

	//-----
	void OnClose()
	{
		EnableWindow( false );
	}

	void OnOk()
	{
		// IDs shorter than 6 characters are rejected before any request is sent.
		if ( _scEditID.value.Length < 6 )
		{
			PANMsgBox.Instance.MessageBox ( LTEXTMSG.get ( LTEXTMSGIDX.ALL_WORD_NOTICE ), LTEXTMSG.get ( LTEXTMSGIDX.FIND_ERRMSG_4 ) );
			return;
		}

		PANLoading.Instance.EnableShow ( LOADING_TYPE.ONLY_CIRCLE, true );

		webFindPassword.Instance.Reset ();
		webFindPassword.Instance.ReqFindPassword( _scEditID.value, _scEditEmail.value, false );

		// OK stays disabled until Update sees the request finish, so a second request cannot be
		// sent.
		ubOK.isEnabled = false;
	}

	private void OnSafeOk ()
	{
		PANLoading.Instance.EnableShow ( LOADING_TYPE.ONLY_CIRCLE, true );

		webFindPassword.Instance.Reset ();
		webFindPassword.Instance.ReqFindPassword( _scEditID.value, _scEditEmail.value, true );

		ubOK.isEnabled = false;
	}

	/////
	public void	OnSuccess ()
	{
		PANLogin.Instance.SetID ( _scEditID.value );

		EnableWindow ( false );		
	}

	public void OnENTER()
	{
		// Enter submits only when an email has been typed.
		if(_scEditEmail.value.Length > 0)
		{
			OnOk();
		}
	}

	////
	private bool emailCheck( string szValue )  
	{ 
		char[] charArray = szValue.ToCharArray();

		if ( charArray.Length == 0 )
			return	false;
		
		int			j;
		int			k;
		int			i;
		
		j = 0;
		k = 0;
		for ( i = 0; i < charArray.Length; ++i )
		{
			// The range
			// checks are meant to cover letters, digits, '@' and '.'.
			int			tempInt = charArray[i];

			if ( tempInt >= 97 && tempInt <= 122 || tempInt >= '0' && tempInt <= 57 || tempInt == 64 || tempInt == 46 || tempInt >= 'A' && tempInt <= 'Z' )
			{
				if ( tempInt == 64 )
					++j;
				if ( tempInt == 46 )
					++k;
			} else
				return false;
		}

		if ( j != 1 || k != 1 )
			return false;
		else
			return true;
	
	}
}
