/*
 * Drives the socket used when switching to another game. Each frame, Update either counts down a
 * pending reconnect or takes up to ten packets from GameSocket and sends each to a handler chosen
 * by its id. Channel check-in is a chain: PP_ChannelCheckIn connects if needed,
 * connectedForChannelCheckIn sends the request once connected, _rec_Info_CheckInChannel receives
 * the target address, and reConnection schedules Update to connect there and enter the lobby.
 * Handlers read packet bodies from m_bytebuffer, which GetPacket refills, so a handler must parse
 * its packet before the next one is fetched.
 */
using UnityEngine;

public class OtherGamesSocketProcess : MonoBehaviour {
	
	/// <summary>
	/// bRealease tells the handler to unsubscribe itself; _rec_Connected passes true, and the
	/// direct call from PP_ChannelCheckIn passes false.
	/// </summary>
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;
	
	public static OtherGamesSocketProcess Instance;          //	instance
	private const int eventMaxLimited = 1024;
	/// <summary>
	/// Bit flag in ActiveSceneChange that asks for a move to the main home scene once the socket
	/// closes.
	/// </summary>
	private const uint ActiveMainHomeScene = (0x01 << 0);
	
	private ProtocolEventCall[] ptFunc; // 패킷핸들러 배열처럼 만들어서
	
	int[] m_iData;
	/// <summary>
	/// A single buffer reused for every packet body.
	/// </summary>
	ByteBuffer[] m_bytebuffer;
	
	private bool  reConnectServer;
	private float reConnectTick;
	
	private int nCheckChannelNo;
	
	private uint ActiveSceneChange;
	private bool bSocketProcessEnable;
	
	void Awake () {
		Instance = this;
		ActiveSceneChange = 0;
		bSocketProcessEnable = true;
		
		ptFunc = new ProtocolEventCall[eventMaxLimited];
		
		m_iData = new int[2];	// (pid,Len)
		
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate();	// delegate 추가
	}

	void Start () {
	}
	
	// ptFunc[index] 함수 연결
	private bool SetPEHandler (int index, ProtocolEventCall pEvent) {
		// Packet ids start at 4000, so id 4005 maps to slot 5; ids outside 4000..5023 are logged
		// and not registered.
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited) {
			Debug.Log("OtherGamesSocketProcess:SetPEHandler, #ERROR index = "+index);
			return false;
		}
		ptFunc[index] = pEvent;
		return true;
	}

	// 실제로 사용하는 pid
	private void InitializeDelegate () {

		// ptFunc 초기화
		for (int i=0; i<eventMaxLimited; i++) {
			ptFunc[i] = null;
		}
		
		// 해당 pid에 해당하는 함수를 지정해준다!
		// 소켓 통신 이벤트 할당
		SetPEHandler((int)IK.INFO_CONNECTED, _rec_Connected);
		SetPEHandler((int)IK.INFO_CONNECTEDEND, _rec_ConnectEnd);
		SetPEHandler((int)IK.INFO_REQERR, _rec_ReqError);
		SetPEHandler((int)IK.INFO_CHECKINCHANNEL, _rec_Info_CheckInChannel);
	}

	void Update () {

		if(reConnectServer)
		{
			reConnectTick -= Time.deltaTime;
			// Counts down the 0.3 second delay set by reConnection; no packets are processed while
			// it runs.
			if(reConnectTick > 0) return;
			
			reConnectServer = false;

			Debug.Log("reConnecting...ip="+gPTBuffer.stMyInfo.szHostIp + ", port="+gPTBuffer.stMyInfo.nPort);
			if (!GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort)) 
			{
				Debug.Log("reConnecting...failed !!!");
				
				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT));
			}
			else {
				Debug.Log("reConnecting...success !!! ");
				// On success the lobby scene is entered, using the host and port stored by
				// reConnection.
				gPTBuffer.SceneLobby();
			}
		}
		else {
			if (GameSocket.isActive == true && bSocketProcessEnable) {
				SocketProcess();
			}
		}
	}
	
	// 바이트 io 챙기고 데이타 빼내어서 로직별로 보냄...pid에 해당하는 함수로~
	private void SocketProcess() {
		// At most ten packets are handled per frame; the rest wait for later frames.
		const int nLoopCount = 10;
		for (int i=0; i<nLoopCount; i++) {

			// Checked on every pass because a handler may end the socket, as _rec_ConnectEnd does.
			if (!GameSocket.isActive || bSocketProcessEnable == false) return;
			
			if (!GameSocket.GetPacket(m_iData, m_bytebuffer)) return;	// 이 부분이 BytBuffer 에서 따오는 부분...데이타에 어떤 데이터가 있는지 파악한 후, ptFunc()를 call 한다~
			
			int n = m_iData[0] - 4000;
			if (n < 0 || n >= eventMaxLimited) {
				Debug.Log("OtherGamesSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
				// An out-of-range id ends this frame's loop, not just that one packet.
				return;
			}
			
			if (ptFunc[n] != null) {
				ptFunc[n]();
			}
			else {
				IK ik = (IK)m_iData[0];
				Debug.Log("SOCKET : IK.CODE = " + ik + ",  have no func");
			}
		}
	}


	// 이하 비고정 소켓이벤트 함수부
	
	// Delegate 함수 정의
	private void _rec_Connected() {

		Debug.Log("R_INFO_CONNECTED...");
		
		if (OnConnectedEvent != null) {
			OnConnectedEvent(true);
		}
	}
	
	private void _rec_ConnectEnd() {

		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End();
		
		// If GotoSceneMainHome set the flag, the closed connection triggers the move to main home.
		if (ActiveSceneChange != 0) {
			bSocketProcessEnable = true;
			
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0) {
				gPTBuffer.SceneMainHome();
			}
		}
	}
	
	private void _rec_ReqError() {
		
		R_INFO_REQERR kRecvPack = new R_INFO_REQERR(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		// A login error also sets the message box to the login network type before the server's
		// text is shown.
		if (kRecvPack.nERRCODE == APIERROR.ERR_LOGIN) {
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		PANMsgBox.Instance.MessageBox(string.Empty, kRecvPack.szERRMSG);
	}

	public void DestroyConnect()
	{
		GameSocket.End();
	}

	public bool isReadyConnection()
	{
		if (GameSocket.isActive) return true;
		return false;
	}
	
	/// <summary>
	/// Returns true if already connected or if the connect succeeds; on failure it hides the
	/// loading window, shows a rejoin message and returns false.
	/// </summary>
	public bool ReadyConnection()
	{
		if (GameSocket.isActive) {
			return true;
		}
		else {
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
			if (!GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) 
			{
				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
				return false;
			}
			return true;
		}
	}
	
	public void ResetConnection() {
		// Removes every subscriber, including a pending check-in handler, before closing the
		// socket.
		OnConnectedEvent = null;
		if (GameSocket.isActive) {
			GameSocket.End();
		}		
	}
	
	public void GotoSceneMainHome()
	{
		// With no connection the scene changes at once; with one, the flag set below delays the
		// change until _rec_ConnectEnd.
		if (!isReadyConnection())
		{
			gPTBuffer.SceneMainHome();
		}

		ActiveSceneChange |= ActiveMainHomeScene;
	}
	
	// 로비서버에 IP경유, 게임서버로 재접속...
	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log("reConnection, ip="+pIP+", Port="+nPort+", ChNo="+nCh_No);
		
		gPTBuffer.stMyInfo.szHostIp = pIP;
		gPTBuffer.stMyInfo.nPort = nPort;
		gPTBuffer.stMyInfo.nChannel = nCh_No;
		
		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		
		// Update does the connect after this delay, using the stored host, port and channel.
		reConnectTick = 0.3f;
		reConnectServer = true;
	}

	public void PP_ChannelCheckIn(int nChNo) {	// 다른 게임 아이템 선택 시 Call
		
		nCheckChannelNo = nChNo;
		
		if (isReadyConnection()) {
			connectedForChannelCheckIn(false);
		}
		else {
			// The handler is subscribed before connecting so that the connected packet triggers
			// the send; calling OnQA_ChannelCheckIn with YES starts the connect.
			OnConnectedEvent += connectedForChannelCheckIn;
			OnQA_ChannelCheckIn(QA_ACK.YES);
		}
	}
	private void OnQA_ChannelCheckIn(QA_ACK ack) {
		
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForChannelCheckIn;
			return;
		}
		
		if (ReadyConnection() == false) {
			// On failure the yes/no dialog calls this method again with the answer, so the user
			// can retry until connected or decline, and declining unsubscribes the handler.
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ChannelCheckIn);
		}
	}
	
	private void connectedForChannelCheckIn(bool bRealeaseEvent) {
		Debug.Log("OtherGamesSocketProcess:connectedForChannelCheckIn, call event ...");
		
		// Only the event path unsubscribes, because the direct call never subscribed.
		if (bRealeaseEvent) OnConnectedEvent -= connectedForChannelCheckIn;
		
		S_INFO_CHECKINCHANNEL kSendPack = new S_INFO_CHECKINCHANNEL();
		
		kSendPack.szID = gPTBuffer.szLoginID;
		kSendPack.szSID = gPTBuffer.szLoginPW;
		kSendPack.nLANG = (int)gPTBuffer.curLanguage;
		kSendPack.szGAMECODE = gPTBuffer.GetGameCode();
		kSendPack.nCHNO = nCheckChannelNo;	// 다른게임을 선택한다는 의미가 absoluteChannelNo의 게임코드를 가질 수도 있으니 멀티게임코드 선택한 채널코드를 넣어준다
		kSendPack.send();

		Debug.Log("Send connectedForChannelCheckIn chNo = "+kSendPack.nCHNO);
	}
	
	private void _rec_Info_CheckInChannel() {
		R_INFO_CHECKINCHANNEL recPack = new R_INFO_CHECKINCHANNEL(m_bytebuffer);
		
		if (recPack.nISSUCCESS == ISSUCCESS.YES) {
			// On success the returned address goes to reConnection; on failure the loading window
			// is hidden and the error text is scrolled.
			reConnection(recPack.szIP, recPack.nPORT, recPack.nCHNO);
		}
		else {
			PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage(recPack.szERRMSG, false);
		}
	}
	
	// 해상도 변경 시 게임충돌문제 해결
	void OnApplicationPause(bool bPause) {
		if (bPause) return;
		
		// On Android, resuming the app applies the user's fullscreen resolution again and then
		// calls the Java method callTest on the activity.
		if (gPTBuffer.isPlatformAndroid()) {
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}
		
		if (gPTBuffer.isPlatformAndroid()) {
			JavaCallTest.Instance.activity.Call("callTest", new object[] { "screen set" });
		}
	}
}
