/*
 * Drives a single modal message box. MessageBox fills the title and text, stores an optional
 * callback object and method name, and shows the panel over a fading backdrop. Closing through
 * OnOk hides the panel and sends the stored callback message. If Set_NetMsg chose a MSG_TYPE, OnOk
 * then ends the session by returning to login, quitting, or reloading the main home scene.
 * SetAutoHide sets a timer bit in activeMode, so Update closes the box itself as though OK were
 * pressed.
 */
using UnityEngine;

public class PANMsgBox : MonoBehaviour {

	/********************************
	* STATIC
	*/
	public	static	PANMsgBox			Instance;

	/********************************
	* OTHERS
	*/

    public UILabel _scTitle;
    public UILabel _scMsg;

	public UISprite sprWScreen;

	public UILabel uOkLabel;

	private MSG_TYPE _eMsgType;

    private float _fHideTime;
    /// <summary>
    /// Bit flag in activeMode; Update does nothing while activeMode is 0.
    /// </summary>
    private const uint modeTimer = 0x00000001;
	private uint activeMode;
    private bool isVisiable = false;

	private GameObject ojAfterEvent = null;
	private string szAfterEvent = string.Empty;

	/********************************
	 * MONO FUNCTIONS
	 */
	void Awake () {
        Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		ojAfterEvent = null;
		szAfterEvent = string.Empty;

		_eMsgType = MSG_TYPE.NULL;

        EnableWindow(false);
	}

	public void SetUIText()
	{
		uOkLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}
	
	// Update is called once per frame
	void Update () {
		if ( activeMode == 0 )
			return;

		// Counts down by frame time. With SetAutoHide(3.0f), OnOk fires on the first frame after
		// about three seconds and runs the same callback and MSG_TYPE handling as a button press.
		if ((activeMode & modeTimer) != 0 )
		{
			_fHideTime -= Time.deltaTime;

			if ( _fHideTime < 0.0f)
			{
				OnOk();
				return;
			}
		}
	}

    void OnOk()
    {
        EnableWindow(false);

		// Local copies keep the callback and type for the handling below after the fields are
		// cleared.
		GameObject ojEvent = ojAfterEvent;
		string szEvent = szAfterEvent;
		MSG_TYPE eMsgType = _eMsgType;

		// Reset before handling, so the next box starts with no callback and no network action.
		ojAfterEvent = null;
		szAfterEvent = string.Empty;

		_eMsgType = MSG_TYPE.NULL;

		if ( ojEvent != null && szEvent.Length != 0 )
		{
			ojEvent.SendMessage(szEvent);
		}

		switch ( eMsgType )
		{
		case MSG_TYPE.LOGIN :
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;

			if ( gPTBuffer.isPlatformWeb() )
			{
				Application.ExternalEval("webPlayerClose();");
			}
			else
			{
				gPTBuffer.SceneLogin();
			}
			break;
		case MSG_TYPE.QUIT :
			if ( gPTBuffer.isPlatformWeb() )
			{
				GameSocket.End();
				Application.ExternalEval("webPlayerClose();");
			}
			else
			{
				gPTBuffer.GameExit();
			}
			break;
		case MSG_TYPE.MAIN_HOME :
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;

			MainHomeSocketProcess.bNeedActivityCheck = true;

			Application.LoadLevel(gPTBuffer.SetCurrentSceneName("SCMainHome"));
			break;
		}
    }

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1,1,1,blend);
	}

    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
			// Panel depth depends on the scene: in the game scene it is picked by GAMECODE,
			// elsewhere it is a fixed 340. With GAMECODE 2 the panel is also moved to a fixed
			// position.
			if ( Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) )
			{
				switch(gPTBuffer.GAMECODE)
				{
				case 13 :
					{
						gameObject.GetComponent<UIPanel>().depth = 120;
					}
					break;
				case 2 :
					{
						gameObject.GetComponent<UIPanel>().depth = 120;

						gameObject.transform.localPosition = new Vector3(480, -320, 0 );

					}
					break;
				case 6 :
					{
						gameObject.GetComponent<UIPanel>().depth = 90;
					}
					break;
				default :
					{
						gameObject.GetComponent<UIPanel>().depth = 120;
					}
					break;
				}
			}
			else
			{
				gameObject.GetComponent<UIPanel>().depth = 340;
			}

			// The backdrop starts transparent and is animated by AniTickMgrMain from alpha 0 to
			// 0.7.
			SetBlendWallScreen(0.0f);

			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);

			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60,0.0f, 0.7f);

			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			SetUIText();
		}
        else
        {
			gameObject.GetComponent<UIPanel>().depth = -100;
            // Clearing all mode bits stops a pending auto-hide from carrying over to a later box.
            activeMode = 0;
        }

		gameObject.SetActive(onOff);

        isVisiable = onOff;
    }

    public bool isEnable()
    {
        return isVisiable;
    }
    
	public void MessageBox(string title, string msg)
	{
		ojAfterEvent = null;
		szAfterEvent = string.Empty;
		// Clears only the timer bit, so a plain box stays until OK unless SetAutoHide is called
		// afterwards.
		activeMode &= ~modeTimer;

		Show(title, msg);

		EnableWindow(true);
	}

	/// <summary>
	/// This overload keeps activeMode unchanged; OnOk later calls funcname on ojfunc through
	/// SendMessage.
	/// </summary>
	public void MessageBox(string title, string msg, GameObject ojfunc, string funcname )
	{
		ojAfterEvent = ojfunc;
		szAfterEvent = funcname;

		Show(title, msg);

		EnableWindow(true);
	}

    public void Show(string Title, string Msg)
    {
		if ( Title.Equals(string.Empty) )
		{
			_scTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
		}
		else
		{
			_scTitle.text = Title;
		}
        _scMsg.text = Msg;
    }

    public void Set_NetMsg(MSG_TYPE type)
    {
        // The type is acted on only when the box is closed, but the socket is ended right away.
        _eMsgType = type;

        GameSocket.End();
    }

    public void SetAutoHide(float fTime)
    {
        activeMode |= modeTimer;
        _fHideTime = fTime;
    }

    public void SetMsgBoxTimer(string title, string msg, float delay)
    {
        // MessageBox clears the timer bit, so SetAutoHide has to follow it.
        MessageBox(title, msg);
        SetAutoHide(delay);
    }
	
	public void SetMsgBox(string title, string msg)
	{
		MessageBox(title, msg);
	}
}
