/*
 * Turns incoming socket packets into calls to handlers and sends the news and event requests.
 * Handlers sit in ptFunc at packet ID minus 4000, and Update drains up to ten packets per frame
 * while the socket is active. A request made while disconnected subscribes a sender to
 * OnConnectedEvent and connects; the connected packet then fires the send. Replies are passed to
 * NewsInterface. A scene-change flag holds off going to the main home scene until the
 * connection-end packet closes the socket.
 */
using UnityEngine;
using System;

public class NewsSocketProcess : MonoBehaviour {	
	public static NewsSocketProcess Instance = null;	
	
	/// <summary>
	/// Holds 1024 slots, covering packet IDs 4000 through 5023.
	/// </summary>
	private ProtocolEventCall[]	ptFunc;
	private const int eventMaxLimited = 1024;
	
	/// <summary>
	/// Reused by GetPacket for every packet. m_iData[0] carries the ID, and handlers parse
	/// m_bytebuffer during their own call, before the next packet overwrites it.
	/// </summary>
	private int[] m_iData;
	private ByteBuffer[]	m_bytebuffer;
	private const UInt32 ActiveMainHomeScene 	= 0x0001;
	
	private UInt32 ActiveSceneChange;
	private bool bSocketProcessEnable;
	
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;

	void Awake() {
		Instance = this;
		
		ActiveSceneChange = 0x0000;
		bSocketProcessEnable = true;
		
		ptFunc = new ProtocolEventCall [eventMaxLimited];
		
		m_iData = new int [2];
		m_bytebuffer = new ByteBuffer [1];
		m_bytebuffer[0] = new ByteBuffer();
		
		InitializeDelegate();
	}
	
	// Use for initialization
	void Start() {}

	/// <summary>
	/// Maps an ID to a slot, so 4029 goes to slot 29. An ID out of range is logged and returns
	/// false, leaving the table unchanged.
	/// </summary>
	private bool SetPEHandler(int index, ProtocolEventCall pEvent) {
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited) {
			Debug.Log("NewsSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		
		ptFunc[index] = pEvent;
		return true;
	}

	private void InitializeDelegate() {
		
		for (int i = 0; i < eventMaxLimited; i++) {
			ptFunc[i] = null;
		}
		
		SetPEHandler(	4000 ,
						new ProtocolEventCall(_rec_Connected));
		SetPEHandler(	4001 ,
						new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler(	4012 ,
						new ProtocolEventCall(_rec_ReqError));

		SetPEHandler(	4029 ,
						new ProtocolEventCall(_rec_Info_NewsReq));	
		SetPEHandler(	4031 ,
						new ProtocolEventCall(_rec_Info_EventReq));	
	}
	
	// Update is called once per frame
	void Update() {
		if (GameSocket.isActive) {
			if (bSocketProcessEnable) {
				SocketProcess();				
			}
		}
	}
	
	private void SocketProcess() {
		IK ct;
		int i = 0;
		// Handles at most ten packets a frame and leaves the rest for later frames. The loop stops
		// early on an inactive socket, no pending packet, or an out-of-range ID.
		while (i < 10) {
			i++;
			if (!GameSocket.isActive || !bSocketProcessEnable) {
				return;
			}
			if (!GameSocket.GetPacket(m_iData, m_bytebuffer)) {
				return;
			}
			int inx = m_iData[0] - 4000;
			if (inx < 0 || inx >= eventMaxLimited)
			{
				Debug.Log("NewsSocketProcess:SocketProcess, #ERROR ID="+m_iData[0]);
				return;
			}
			if(ptFunc[inx] != null) {
				ptFunc[inx]();
			}
			else {
				// An ID with no handler is only logged, by casting it to IK.
				ct = (IK)m_iData[0];
				Debug.Log ("SOCKET : IK.CODE = " + ct.ToString() + ",  have no func");
			}
		}
	}
	
	private void _rec_Connected() {
		Debug.Log ("R_INFO_CONNECTED...");
		
		if (OnConnectedEvent != null) {
			// Passing true makes each subscribed sender unsubscribe itself, so a later connection
			// does not resend.
			OnConnectedEvent(true);
		}
	}
	
	private void _rec_ConnectEnd() {		
		Debug.Log ("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End();
		// The scene moves only if GotoSceneMainHome set the flag while a connection was open.
		if (ActiveSceneChange != 0x0000) {
			bSocketProcessEnable = true;
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0x0000) {
				gPTBuffer.SceneMainHome();
			}
		}		
	}	

	private void _rec_ReqError ()
	{
		R_INFO_REQERR stT = new R_INFO_REQERR(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		// A duplicate-login error also sets the login message type before the error text is shown.
		if(stT.nERRCODE == (int)REQUEST_ERRCODE.DUPLICATION_LOGIN)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		PANMsgBox.Instance.MessageBox("", stT.szERRMSG);
	}

	public void DestroyConnect() {
		GameSocket.End();		
	}

	public bool isReadyConnection() {		
		return GameSocket.isActive;
	}
	
	public bool ReadyConnection() {
		if (GameSocket.isActive) {
			return true;
		}
		// On success the overlay stays up until a reply handler closes it. On a failed connect it
		// is hidden and the method returns false.
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if (!GameSocket.Connect(gPTBuffer.serverIP, (int)gPTBuffer.serverPort)) {
			PANLoading.Instance.EnableWindow(false);
			return false;
		}
		return true;
	}
	
	public void ResetConnection() {
		// Subscribers are dropped before closing, so no pending request fires on a later
		// connection.
		OnConnectedEvent = null;
		if (GameSocket.isActive) {
			GameSocket.End();
		}
	}

	/// <summary>
	/// When disconnected, this goes home at once. When connected, only the flag is set, and
	/// _rec_ConnectEnd performs the move.
	/// </summary>
	public void GotoSceneMainHome() {
		
		if (!isReadyConnection()) {
			gPTBuffer.SceneMainHome();
		}
		
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	void OnApplicationPause( bool bPause ) {
		// because of the fullscreen mode change to windowed, or
		if( bPause == false ) {
			// change the "Windowd" to "FullScreen"
			if (gPTBuffer.isPlatformAndroid()) {
				Screen.SetResolution( ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true );
			}
			
			// test
			if (gPTBuffer.isPlatformAndroid()) {
				JavaCallTest.Instance.activity.Call("callTest", "screen set");
			}
		}
	}

	/// <summary>
	/// When connected, the request is sent now with false, since nothing was subscribed. Otherwise
	/// the sender is subscribed and a connection is attempted.
	/// </summary>
	public void PP_NewsReq() {
		if (isReadyConnection()) {
			connectedForNewsReq(false);
		} else {
			OnConnectedEvent += connectedForNewsReq;
			
			OnQA_NewsReq(QA_ACK.YES);
		}
	}
	
	/// <summary>
	/// A failed connect shows a yes/no prompt that calls back here. Yes retries the connection; any
	/// other answer unsubscribes the pending sender.
	/// </summary>
	private void OnQA_NewsReq(QA_ACK ack) {
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForNewsReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_NewsReq);
		}
	}
	
	private void connectedForNewsReq(bool bRealeaseEvent) {
		Debug.Log("NewsSocketProcess:connectedForNewsReq, call event ...");		
		if (bRealeaseEvent) {
			OnConnectedEvent -= connectedForNewsReq;
		}
		
		S_INFO_NEWSREQ stT = new S_INFO_NEWSREQ();
		stT.szID = gPTBuffer.szLoginID;
		stT.szSID = gPTBuffer.szLoginPW;
		stT.nLANG = (int)gPTBuffer.curLanguage;
		stT.send();		
		Debug.Log ("Send S_INFO_NEWSREQ ...");
	}
	
	/// <summary>
	/// Empty reply on the first visit: the connection is reset and events are requested, because
	/// SetMode(false) sends a request while the event list is empty. Empty reply later: only the
	/// overlay is closed.
	/// </summary>
	private void _rec_Info_NewsReq() {
		R_INFO_NEWSREQ stT = new R_INFO_NEWSREQ(m_bytebuffer);
		
		Debug.Log ("R_INFO_NEWSREQ, count="+stT.lNEWS.Count);		
		
		for(int i=0; i<(stT.lNEWS.Count); i++) {
			NewsInterface.Instance.AddNews(stT.lNEWS[i]);
		}
		
		if (stT.lNEWS.Count <= 0) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.NO_NEWS_INFO), false);
			if (NewsInterface.Instance.GetIsFirst()) {
				ResetConnection();
				NewsInterface.Instance.SetMode(false);
			} else {
				PANLoading.Instance.EnableWindow(false);
			}
		} else {
			NewsInterface.Instance.SetNewsMode();
			PANLoading.Instance.EnableWindow(false);
		}
	}
	
	public void PP_EventReq() {
		if (isReadyConnection()) {
			connectedForEventReq(false);
		} else {
			OnConnectedEvent += connectedForEventReq;
			OnQA_EventReq(QA_ACK.YES);
		}
	}
	
	private void OnQA_EventReq(QA_ACK ack) {
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForEventReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_EventReq);
		}
	}
	
	private void connectedForEventReq(bool bRealeaseEvent) {
		Debug.Log("NewsSocketProcess:connectedForEventReq, call event ...");		
		if (bRealeaseEvent) {
			OnConnectedEvent -= connectedForEventReq;
		}
		
		S_INFO_EVENTREQ stT = new S_INFO_EVENTREQ();
		stT.szID = gPTBuffer.szLoginID;
		stT.szSID = gPTBuffer.szLoginPW;
		stT.nLANG = (int)gPTBuffer.curLanguage;
		stT.send();		
		Debug.Log ("Send S_INFO_EVENTREQ ...");		
	}
	
	/// <summary>
	/// Unlike news, an empty event reply has no fallback, and the overlay is closed in both cases.
	/// </summary>
	private void _rec_Info_EventReq() {
		R_INFO_EVENTREQ stT = new R_INFO_EVENTREQ(m_bytebuffer);
		
		Debug.Log ("R_INFO_EVENTREQ, count="+stT.lNEW.Count);		
		
		for(int i=0; i<(stT.lNEW.Count); i++) {
			NewsInterface.Instance.AddEvent(stT.lNEW[i]);
		}

		if (stT.lNEW.Count == 0) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.NO_EVENT_INFO), false);
		}else {
			NewsInterface.Instance.SetEventMode();	
		}
		PANLoading.Instance.EnableWindow(false);
	}
}
