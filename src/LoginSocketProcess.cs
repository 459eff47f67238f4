using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dispatches login-socket packets with IDs 4000 to 5023 to handlers, indexed by ID minus 4000.
/// </summary>
public class LoginSocketProcess : MonoBehaviour
{
	private const int			eventMaxLimited = 1024;

    public static LoginSocketProcess	Instance;

	public UILabel				ulWebDebugMsg;
	public List<string>			lWebDebugMsg = new List<string> ();
	
	private ProtocolEventCall[]	ptFunc;

	private int[]				m_iData;
	private ByteBuffer[]		m_bytebuffer;

	private bool				bSocketProcessEnable;

	// Use this for initialization

    void Awake()
    {
        Instance = this;

		ptFunc = new ProtocolEventCall[ eventMaxLimited ];

        m_iData = new int[2];
        m_bytebuffer = new ByteBuffer[1];
        m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate ();

		bSocketProcessEnable = true;
    }

	// Use this for initialization
	void Start ()
	{
	}

	////////////////////////////////////////////////
	private bool SetPEHandler ( int index, ProtocolEventCall pEvent )
	{
		// Packet IDs start at 4000; e.g. ID 4083 maps to slot 83.
		index -= 4000;

		if ( index < 0 || eventMaxLimited <= index )
		{
			Debug.Log( "LoginSocketProcess:SetPEHandler, #ERROR index = " + index );
			return	false;
		}

		ptFunc[index] = pEvent;

		return true;
	}

	////////////////////////////////////////////////
	void InitializeDelegate ()
	{
		int			i;
		for ( i = 0 ; i < eventMaxLimited ; ++i )
			ptFunc[i] = null;

		SetPEHandler( 4000,		_rec_Connected );
		SetPEHandler( 4001,		_rec_ConnectEnd );
		SetPEHandler( 4003,		_rec_ConnectRequest );
		SetPEHandler( 4012,		_rec_ReqError );						// 조작 탐지에 의한 치명적인 오류
		SetPEHandler( 4083,		_rec_Customize );
	}

	////////////////////////////////////////////////
	void Update ()
	{
		if( GameSocket.isActive == true && bSocketProcessEnable == true )
		{
			SocketProcess ();
		}
	}

    void SocketProcess()
	{
		int			receive_count;
		
		// At most 10 packets are handled per frame, so one frame cannot stall on a flood of
		// packets.
		for( receive_count = 0; receive_count < 10; receive_count++ )
		{
			// Checked on each pass because a handler (_rec_ConnectEnd) can end the socket or turn
			// processing off partway through the loop.
			if( GameSocket.isActive == false || bSocketProcessEnable == false )
				return;
           
			if( GameSocket.GetPacket( m_iData, m_bytebuffer ) == false )
				return;

			int index = m_iData[0] - 4000;
			
			if( index < 0 || eventMaxLimited <= index )
			{
				Debug.Log( "LoginSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0] );
				// An out-of-range ID stops processing for the rest of this frame.
				return;
			}

			if( ptFunc[index] != null )
				ptFunc[index]();
			else
			{
				IK			ik = (IK)m_iData[0];
				Debug.Log( "SOCKET : IK.CODE = " + ik.ToString () + ",  have no func" );
			}		
		}
	}

	////////////////////////////////////////////////
	private void _rec_Connected ()
	{
		// 웹 서버 요청
		_req_InfoLogin( gPTBuffer.szLoginID, gPTBuffer.szLoginPW );
	}

	private void _rec_ConnectEnd ()
	{
		GameSocket.End ();
		
		// Only after a 4003 connect-request reply has set bInfoLogin does login go on; otherwise
		// the socket just closes.
		if ( gPTBuffer.bInfoLogin == true )
		{
			// Stopped before StartProcess so no further login packets are handled once the photo
			// flow and scene change begin.
			bSocketProcessEnable = false;

			// 로그인 시스템의 처리가 완료되면 페이스북 아이디의 유무에 따라 페이스북 사진을 가져오는 처리를 시작한다.
			FBPhotoUploader.Instance.StartProcess ();
		}
	}

	private void	_rec_ConnectRequest ()
	{
		// The packet body is parsed from the shared buffer that GetPacket just filled, so this
		// must run inside the dispatch.
		gPTBuffer.INFO_CONNECT = new R_INFO_CONNECTREQ( m_bytebuffer );
		gPTBuffer.bInfoLogin = true; 

		gPTBuffer.stMyInfo.szIp = gPTBuffer.INFO_CONNECT.stNOTICEINFO.szUSERIP;

		Debug.Log ( "LoginSocketProcess:R_INFO_CONNECTREQ.." );
	}

	private void	_rec_ReqError ()
	{
		R_INFO_REQERR		info = new R_INFO_REQERR( m_bytebuffer );

		// 조작 탐지에 의한 치명적인 오류
		PANLoading.Instance.EnableWindow ( false );
		PANMsgBox.Instance.MessageBox ( "packet No. " + info.nPACKETNUM, info.szERRMSG );
	}
	
	private void _rec_Customize ()
	{
		Debug.Log ( "R_INFO_CUSTOMIZE..." );
		
		gPTBuffer.customize = new R_INFO_CUSTOMIZE( m_bytebuffer );
	}
	
	//////////////////////////////
	private void _req_InfoLogin ( string szID, string szPwd )
	{
		// stMyInfo is copied out, changed and assigned back so that the stored value holds the
		// config options.
		stMYINFO			info = gPTBuffer.stMyInfo;
		info.bFullScreen = Config.getInt(CONFIGIDX.FULLSCREEN) == 1 ? true : false;
		info.bDisInvite = Config.getInt(CONFIGIDX.DIS_INVITE) == 1 ? true : false;
		info.bDisAllMsg = Config.getInt(CONFIGIDX.DIS_ALLMSG) == 1 ? true : false;
		info.bDisGameMsg = Config.getInt(CONFIGIDX.DIS_GAMEMSG) == 1 ? true : false;
		info.bSound = Config.getInt(CONFIGIDX.SOUND) == 1 ? true : false;
		info.bVoice = Config.getInt(CONFIGIDX.VOICE) == 1 ? true : false;
		info.nCharacterNum = Config.getInt(CONFIGIDX.CHARACTERNUM);
		info.bAutoShow = Config.getInt(CONFIGIDX.AUTOSHOW) == 1 ? true : false;
		gPTBuffer.stMyInfo = info;

		S_INFO_CONNECTREQ			packet = new S_INFO_CONNECTREQ();
		
		packet.szID			= szID;
		packet.szSID		= szPwd;
		packet.nDEVICETYPE	= gPTBuffer.GET_DEVICETYPE_CODE();
		packet.szGAMECODE	= gPTBuffer.GetGameCode();
		// The version string has the form "S" + game code + "." + client version.
		packet.szVERSION	= "S" + gPTBuffer.GetGameCode() + "." + gPTBuffer.thisVer;
		packet.szPROVIDEID	= gPTBuffer.partnerID;
		packet.nLANG		= (int)gPTBuffer.curLanguage;
		packet.send();

		Debug.Log ( "S_INFO_CONNECTREQ..." );
	}
	
	//////////////////////////////
	void OnApplicationPause ( bool bPause )
	{
		// Runs only on resume; on Android the user's resolution is applied again.
		if( bPause )
			return;
		
		if( gPTBuffer.isPlatformAndroid() )
		   Screen.SetResolution( ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true );

		if( gPTBuffer.isPlatformAndroid() )
			JavaCallTest.Instance.activity.Call( "callTest", "screen set" );
	}

	////////////////////////////////////////////////
	public void Set_DebugMsg ( string msg )
	{
	}
}
