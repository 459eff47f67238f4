/*
 * Routes server packets for the options screen and sends its two requests: version info and the
 * push setting. Awake fills a handler table indexed by packet ID minus 4000. Update polls
 * GameSocket for up to ten packets per frame and calls the matching handler, which parses the
 * shared m_bytebuffer. Each request is sent at once if the socket is active. Otherwise its sender
 * is queued on OnConnectedEvent, a connection is opened, and _rec_Connected fires the sender,
 * which then unhooks itself. Replies update OptionInterface.
 */
using UnityEngine;

public class OptionSocketProcess : MonoBehaviour
{
    /// <summary>
    /// Size of the handler table: IDs 4000 to 5023 map to slots 0 to 1023.
    /// </summary>
    private const int	eventMaxLimited		= 1024;
	/// <summary>
	/// Bit in ActiveSceneChange meaning "go to main home once the connection ends".
	/// </summary>
	private const uint 	ActiveMainHomeScene	= 0x01;
	
    public static OptionSocketProcess Instance;
	
	private ProtocolEventCall[]	ptFunc;
	
	/// <summary>
	/// GetPacket puts the packet ID in m_iData[0] and the body in m_bytebuffer. Both are
	/// overwritten by the next packet, so handlers parse them only during their own call.
	/// </summary>
	private int[] 				m_iData;
    private ByteBuffer[]		m_bytebuffer;
	
	private string				szThisVersion;
	private uint				ActiveSceneChange = 0;
	
	/// <summary>
	/// Gates polling in Update and SocketProcess. It is set in Awake and again when a connection
	/// ends with a pending scene change.
	/// </summary>
	private bool				bSocketProcessEnable = false;
	
    /// <summary>
    /// The argument tells a subscriber to remove itself. _rec_Connected passes true, and direct
    /// calls pass false.
    /// </summary>
    public delegate void ConnectedEventHandler( bool bRealease );
    public event ConnectedEventHandler OnConnectedEvent;
	
    void Awake()
    {
        Instance = this;
		
		ActiveSceneChange	= 0;
		bSocketProcessEnable = true;
		
		ptFunc = new ProtocolEventCall[eventMaxLimited];
		
		m_iData					= new int[2];
		m_bytebuffer 			= new ByteBuffer[1];
		m_bytebuffer[0]			= new ByteBuffer();
		
		
        InitializeDelegate();
    }

    void Start()
    {
    }
    
    /// <summary>
    /// Example: ID 4005 goes to slot 5. An ID outside the range is logged and returns false, and
    /// registering the same slot again replaces the earlier handler.
    /// </summary>
    private bool SetPEHandler(int index,ProtocolEventCall pEvent)
    {
		index = index- 4000;
		if(index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("OptionSocketProcess:SetPEHandler, #ERROR index = "+index);
			return false;	
		}
		
		ptFunc[index] = pEvent;
		return true;
    }

    // 패킷 처리 함수 설정
    private void InitializeDelegate()
    {
		// Every slot starts empty, so an unregistered ID is logged as having no handler instead of
		// being called.
		for(int i=0; i< eventMaxLimited; i++)
		{
			ptFunc[i] = null;
		}
		
        SetPEHandler((int)IK.R_INFO_CONNECTED,		new ProtocolEventCall(_rec_Connected));
        SetPEHandler((int)IK.R_INFO_CONNECTEDEND,	new ProtocolEventCall(_rec_ConnectEnd));
        SetPEHandler((int)IK.R_INFO_REQERR,			new ProtocolEventCall(_rec_ReqError));
		
		// 버전 정보 요청
		SetPEHandler((int)IK.R_INFO_VERSIONINFOREQ,   new ProtocolEventCall(_rec_Info_VersionInfoReq));
		
		SetPEHandler((int)IK.R_INFO_SETPUSHMESSAGE,   new ProtocolEventCall(_rec_Info_SetPushMessage));
    }

    void Update()
    {
        if (!GameSocket.isActive || !bSocketProcessEnable)
			return;
		
		SocketProcess();
    }

    // 패킷처리
    private void SocketProcess()
    {
        // At most ten packets are handled per frame; the rest wait for the next frame. The active
        // check is repeated each time because a handler such as _rec_ConnectEnd can end the
        // socket.
        for (int i = 0; i < 10; i++)
        {
            if (!GameSocket.isActive || !bSocketProcessEnable)
                return;

            if (!GameSocket.GetPacket(m_iData, m_bytebuffer))
                return;

			int index = m_iData[0]- 4000;
			
			// An ID out of range ends processing for this frame instead of skipping just that
			// packet.
			if(index < 0 || index >= eventMaxLimited)
			{
				Debug.Log("OptionSocketProcess:SocketProcess, #ERROR ID="+m_iData[0]);
				return;	
			}
			
			if(ptFunc[index] != null) {
				ptFunc[index]();	
			} else {
                IK ID = (IK)m_iData[0];
				Debug.Log("SOCKET : IK.CODE = " +ID + ",  have no func");
			}
        }
    }

    #region 패킷 처리 함수

    private void _rec_Connected()
    {     
        Debug.Log("R_INFO_CONNECTED...");

		if(OnConnectedEvent != null) {
         OnConnectedEvent(true);	
		}
    }

    // 연결 끊어짐
    private void _rec_ConnectEnd()
    {
        Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
        GameSocket.End();
		
		if(ActiveSceneChange != 0 )
		{
			bSocketProcessEnable = true;
			if((ActiveSceneChange&ActiveMainHomeScene) != 0) {
                gPTBuffer.SceneMainHome();	
			}			
		}		
    }

    // 서버에서 보낸 강제 종료
    private void _rec_ReqError()
    {
       	// The loading window is closed first. Error code 2 marks the message box as a login-type
       	// network message, and then the server's text is shown.
       	R_INFO_REQERR rev = new R_INFO_REQERR(m_bytebuffer);
	
		PANLoading.Instance.EnableWindow(false);
		if(rev.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		} 
		PANMsgBox.Instance.MessageBox(string.Empty, rev.szERRMSG);			
    }
 	
    #endregion

    #region 외부 제어 함수

    // 패킷 끊음
    public void DestroyConnect()
    {
        GameSocket.End();
    }
		
    // 소켓통신 준비 체크
    public bool isReadyConnection()
    {
		return GameSocket.isActive;
    }

    // 연결 시도
    public bool ReadyConnection()
    {
        if (GameSocket.isActive)
        {
            return true;
        }

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		
        if (GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)==false)
        {
			PANLoading.Instance.EnableWindow(false);
            return false;
        }       
		
        return true;
    }
	
	public void ResetConnection()
	{
		// Removes every pending sender, so no queued request fires on the next connection.
		OnConnectedEvent = null;
		
        if(GameSocket.isActive)
        {
			GameSocket.End();
        }
	}
	
	public void GotoSceneMainHome()
	{
		// Without a connection the scene changes immediately. With one, the flag makes
		// _rec_ConnectEnd do the change when the server closes the connection.
		if(!isReadyConnection())
		{
			gPTBuffer.SceneMainHome();
		}
		ActiveSceneChange	|= ActiveMainHomeScene;
	}		

    #endregion
	
	public void PP_VersionInfoReq(string szVer)
	{
		// Stored in a field because the sender may run later from OnConnectedEvent.
		szThisVersion = szVer;
		
		if(isReadyConnection() == true)
		{
			connectedForVersionInfoReq(false);
		}
		else 
		{
			OnConnectedEvent += connectedForVersionInfoReq;	

			OnQA_VersionInfoReq(QA_ACK.YES);
		}	
	}
	
	
    /// <summary>
    /// On YES it connects. If that fails, it asks the user again with itself as the callback, which
    /// repeats until a connection works or the user answers No. No removes the queued sender.
    /// </summary>
    private void OnQA_VersionInfoReq(QA_ACK ack)
    {
        if(ack != QA_ACK.YES)
        {
			OnConnectedEvent -= connectedForVersionInfoReq;
            return;
        } else if(!ReadyConnection()) {
            PANEL_NetReconnector.Instance.MessageYesNo(
                LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT),
                OnQA_VersionInfoReq);									
        }
    }
	
    private void connectedForVersionInfoReq( bool bRealeaseEvent)
    {
		Debug.Log("OptionSocketProcess:connectedForVersionInfoReq, call event ...");
		
		if(bRealeaseEvent == true) {
            OnConnectedEvent -= connectedForVersionInfoReq;		
		}
		
        S_INFO_VERSIONINFOREQ rep = new S_INFO_VERSIONINFOREQ();
        rep.szID	 	= gPTBuffer.szLoginID;
        rep.szSID		= gPTBuffer.szLoginPW;
		rep.nLANG		= (int)gPTBuffer.curLanguage;
		rep.szVERSION	= szThisVersion;
		
        rep.send();	
		
		Debug.Log("Send S_INFO_VERSIONINFOREQ ...  ver = " +szThisVersion);		
    }
	
	/// <summary>
	/// Index 1 turns on the new-version mark; any other index leaves it hidden. The loading window
	/// is closed in both cases.
	/// </summary>
	private void _rec_Info_VersionInfoReq()
	{
		R_INFO_VERSIONINFOREQ rev = new R_INFO_VERSIONINFOREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		
		Debug.Log("R_INFO_VERSIONINFOREQ, index = " +rev.nINDEX);
		if(rev.nINDEX == 1)
		{
			OptionInterface.Instance.EnableVersionMark(true);
		}
	}            		
	
	///////////////////////////////////////////////////////
	
		
	public void PP_SetPushMessage()
	{
		if(isReadyConnection() == true)
		{
			connectedForSetPushMessage(false);
		}
		else 
		{
			OnConnectedEvent += connectedForSetPushMessage;	

			OnQA_SetPushMessage(QA_ACK.YES);
		}
	}

    private void OnQA_SetPushMessage(QA_ACK ack)
    {
        if(ack != QA_ACK.YES)
        {
			OnConnectedEvent -= connectedForSetPushMessage;
            return;
        } else if(!ReadyConnection()) {
            PANEL_NetReconnector.Instance.MessageYesNo(
                LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT),
                OnQA_SetPushMessage);									
        }
    }

    private void connectedForSetPushMessage(  bool bRealeaseEvent)
    {
		Debug.Log("OptionSocketProcess:connectedForSetPushMessage, call event ...");
		
		if(bRealeaseEvent == true) {
            OnConnectedEvent -= connectedForSetPushMessage;	
		}
		
        // The device type is 1 for iOS and 2 for Android; on other platforms it is left unset.
        // nSETRECEIVE is read from Config, so the caller stores the wanted value first.
        S_INFO_SETPUSHMESSAGE rep = new S_INFO_SETPUSHMESSAGE();
        rep.szID	 	= gPTBuffer.szLoginID;
        rep.szSID		= gPTBuffer.szLoginPW;
		rep.nLANG		= (int)gPTBuffer.curLanguage;
		rep.szGAMECODE	= gPTBuffer.GetGameCode();
	
			
		if(gPTBuffer.isPlatformIOS()== true)
		{
			rep.nDEVICETYPE	= 1;
		}else if(gPTBuffer.isPlatformAndroid()== true)
		{
			rep.nDEVICETYPE	= 2;
		}		
		
		rep.nSETRECEIVE = Config.getInt(CONFIGIDX.OPTION_PUSH);
		rep.szDEVICEID	= gPTBuffer.szPushDeviceId;
		
        rep.send();	
		Debug.Log("Send S_INFO_SETPUSHMESSAGE ...");
    }
	
	/// <summary>
	/// On success the server's value is stored, the switch is redrawn, and turning push off on
	/// mobile also unregisters native push. On failure the opposite of the returned value is stored
	/// (for example, 1 from the server stores 0) and the result message is shown. Either way the
	/// loading circle is hidden.
	/// </summary>
	private void _rec_Info_SetPushMessage()
	{
		R_INFO_SETPUSHMESSAGE rev = new R_INFO_SETPUSHMESSAGE(m_bytebuffer);

		if(rev.nISSUCCESS == 1)
		{
			Config.setInt(CONFIGIDX.OPTION_PUSH, rev.nSETVALUE);
			OptionInterface.Instance.SetSwitchPush(rev.nSETVALUE == 1 ? true : false);
			if(rev.nSETVALUE == 0 && gPTBuffer.isPlatformMobile() == true)
			{
				JavaCallTest.Instance.RegPushMsg(false);	
			}
		}else {
			Config.setInt(CONFIGIDX.OPTION_PUSH, rev.nSETVALUE == 1 ? 0: 1);	
		}
		
		if(rev.nISSUCCESS == 0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(rev.szRESULTMSG, false);	
		}		
		
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, false);
	}
	
	private void OnApplicationPause(bool bPause)
	{
	    // When the app resumes on Android, the resolution chosen in OptionInterface is applied
	    // again along with the native call.
	    if(bPause == false)
		{
			if(gPTBuffer.isPlatformAndroid())
			{
				Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
			}	

			if(gPTBuffer.isPlatformAndroid())
			{
				JavaCallTest.Instance.activity.Call("callTest","screen set");	
			}				
		}
	}	
}
