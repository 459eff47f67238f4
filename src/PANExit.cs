using UnityEngine;

/// <summary>
/// Confirmation dialog for either quitting the game or logging out, chosen by OUT_TYPE.
/// </summary>
public class PANExit : MonoBehaviour
{
	public static PANExit	Instance;

	public UILabel			lMsg;

    public UILabel			ulOk;
	public UILabel			ulCancel;
	public UISprite			sprWScreen;

	private OUT_TYPE		oType;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// Hidden at start; the LOGOUT type is only a placeholder, since EnableWindow reads it only
		// when opening.
		EnableWindow( false, OUT_TYPE.LOGOUT );
	}

	//-----

	void SetUIText()
	{
		lMsg.text = LTEXTUI.get( LTEXTUIIDX.EXIT_T_EXITCONFIRM );
			
		ulOk.text		= LTEXTUI.get( LTEXTUIIDX.COMMON_B_OK );
		ulCancel.text	= LTEXTUI.get( LTEXTUIIDX.COMMON_B_CANCEL );		
	}
	
	//-----
	
	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1,1,1,blend);
	}

	void ScreenOff()
	{
		SetBlendWallScreen(1.0f);
		    
		// Moves the backdrop 120 units closer and raises its depth so it covers everything during
		// exit.
		sprWScreen.transform.localPosition 
		= new Vector3(sprWScreen.transform.localPosition.x, sprWScreen.transform.localPosition.y , sprWScreen.transform.localPosition.z - 120);

		sprWScreen.depth = 120;
	}

	public void EnableWindow( bool onOff, OUT_TYPE ot )
	{
		if ( onOff == true )
		{	// Active
			// z -120 and depth 400 put the dialog in front of other panels; hiding pushes it
			// behind with depth -100.
			this.transform.localPosition = new Vector3(0,0,-120);  
			this.gameObject.GetComponent<UIPanel>().depth = 400;

			SetBlendWallScreen(0);
			
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject , false );
		    AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f );
		    AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true , AniTickMgrMain.Instance.aniAutoDel );
			
			SetUIText();

			// Remembered so OnOk knows whether to quit or log out.
			oType = ot;
			if(ot == OUT_TYPE.QUIT)
			{
				lMsg.text = LTEXTUI.get( LTEXTUIIDX.EXIT_T_EXITCONFIRM );
			}
			else
			{
				lMsg.text = LTEXTUI.get( LTEXTUIIDX.EXIT_T_LOGOUTCONFIRM );
			}
		}
		else
		{	// Disable
		   this.transform.localPosition = new Vector3(0,0,10);
		   this.gameObject.GetComponent<UIPanel>().depth = -100;   
		}  
			
		this.gameObject.SetActive( onOff );
	}

    //------
    void OnClose()
    {
		EnableWindow( false,OUT_TYPE.LOGOUT );
    }

	void OnOk()
	{
		if( oType == OUT_TYPE.QUIT)
		{
			ScreenOff();
			gPTBuffer.GameExit();
		}
		else if( oType == OUT_TYPE.LOGOUT)
		{
			ScreenOff();
			GameSocket.End();

			// Socket message flags are cleared so the deliberate disconnect shows no error on the
			// login scene.
			GameSocket.m_bdisMessage	= false;	
			GameSocket.m_bfaileMsg		= false;
			
			gPTBuffer.SceneLogin();
		}
	}
}
