/*
 * Runs the socket link used for channel check-in and safe box transfers. Update polls GameSocket,
 * and SocketProcess dispatches each packet through a handler table indexed by protocol ID minus
 * 4000. Each request follows one pattern: a PP_ method stores its arguments in fields and sends at
 * once if the socket is open. Otherwise it subscribes a send routine to OnConnectedEvent and
 * connects, retrying through PANEL_NetReconnector on failure. The CONNECTED packet then fires the
 * event, and the routine removes itself before sending. A successful check-in reply starts a
 * delayed reconnect to the returned host, and the safe box reply refreshes P_GOLDBOX.
 */
using UnityEngine;
using System;
using System.Net.Sockets;

public class SafeSocketProcess : MonoBehaviour
{
	// Delegate
	public delegate void ConnectedEventHandler(bool bRealease);

	// Event
	public event ConnectedEventHandler OnConnectedEvent;

	// 프로토콜 메시지 처리를 위해.....
	private const int eventMaxLimited = 1024;
	/// <summary>
	/// Bit in ActiveSceneChange; while it is set, the next CONNECTEDEND packet moves to the main
	/// home scene.
	/// </summary>
	private const UInt32 ActiveMainHomeScene		= (1<<0);
	public static SafeSocketProcess Instance;
	
	/// <summary>
	/// Slot i holds the handler for protocol ID 4000 + i, so only IDs 4000 through 5023 can be
	/// dispatched.
	/// </summary>
	private ProtocolEventCall[] ptFunc;
	/// <summary>
	/// Filled by GameSocket.GetPacket; element 0 is the protocol ID of the current packet.
	/// </summary>
	private int[] m_iData;
	/// <summary>
	/// One shared buffer for the current packet body. Handlers must parse it during their own call,
	/// because the next GetPacket reuses it.
	/// </summary>
	private ByteBuffer[] m_bytebuffer;
	/////////////
	
	// Reconnected properties
	bool reConnectServer;
	/// <summary>
	/// Seconds left before the pending reconnect is tried; reConnection sets it to 0.3.
	/// </summary>
	float reConnectTick;
	/// <summary>
	/// Kept in a field because connectedForChannelCheckIn may run later, from the connected event.
	/// </summary>
	int nCheckChannelNo;
	UInt32 ActiveSceneChange;
	bool bSocketProcessEnable;

	bool bAllMoney;
	/// <summary>
	/// Amount of the pending safe box request, kept so the send routine can read it after a
	/// deferred connect.
	/// </summary>
	public Int64 SetMoney;

	stINFO_SAFEGOLDINFO stGoldInfo = new stINFO_SAFEGOLDINFO();

	void Awake()
	{
		Instance = this;
		ActiveSceneChange = 0;
		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2]{0,0};
		m_bytebuffer = new ByteBuffer[1]{new ByteBuffer()};
		
		InitializeDelegate();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While a reconnect is pending, packet processing is skipped. Once the 0.3 s delay runs
		// out, the flag is cleared before connecting, so a failed attempt is not repeated by this
		// loop.
		if (reConnectServer == true)
		{
			reConnectTick -= Time.deltaTime;
			if (reConnectTick > 0) return;
			reConnectServer = false;

			Debug.Log("reConnecting...ip=" + gPTBuffer.stMyInfo.szHostIp + ", port=" + gPTBuffer.stMyInfo.nPort);
			if (GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort) == false)
			{
				Debug.Log("reConnecting...failed !!!");
				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT));
			}
			else
			{
				Debug.Log("reConnecting...success !!! ");
				gPTBuffer.SceneLobby();
			}
		}
		else
		{
			if (GameSocket.isActive && bSocketProcessEnable)
			{
				SocketProcess();
			}
		}
	}
	private bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		// For example, ID 4005 lands in slot 5. Anything below 4000, or at 5024 and above, is
		// logged and rejected with false.
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("OtherGamesSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		
		ptFunc[index] = pEvent;
		return true;
	}
	
	void InitializeDelegate()
	{
		// The table is cleared first and then five handlers are registered. A packet for any other
		// ID in range is only logged as having no function.
		for (int i = 0; i < eventMaxLimited; i++)
		{
			ptFunc[i] = null;
		}
	
		// 기본 ===================================================
		SetPEHandler((int)IK.CONNECTED, new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)IK.CONNECTEDEND, new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler((int)IK.REQERR, new ProtocolEventCall(_rec_ReqError));
		SetPEHandler((int)IK.INFO_CHECKINCHANNEL, new ProtocolEventCall(_rec_Info_CheckInChannel));
		// 안전보관함 =============================================	
		SetPEHandler((int)IK.INFO_SAFEBOXIOREQ, new ProtocolEventCall(_rec_Info_SafeBoxIOReq));
	
	}

	void SocketProcess()
	{
		int nCnt;
		// At most 10 packets are handled per frame. The loop stops early when the socket closes,
		// processing is disabled, or no packet is waiting.
		for (nCnt = 0; nCnt < 10; nCnt++)
		{
			if (GameSocket.isActive == false || bSocketProcessEnable == false)
			{
				break;
			}
			// Get packet data and Changed to real data.
			// 패킷 데이타를 가져오고, 실데이타로 만든다.
			if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false)
			{
				break;
			}
		
			int nPEIndex = m_iData[0] - 4000;
			if (nPEIndex < 0 || nPEIndex >= eventMaxLimited)
			{
				Debug.Log("OtherGamesSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
				// An out-of-range ID ends the whole loop for this frame, not just this packet.
				return;
			}
	
			if (ptFunc[nPEIndex] != null)
				ptFunc[nPEIndex]();
			else
			{
				IK eID = (IK)m_iData[0];
				Debug.Log("SOCKET : IK.CODE = " + eID.ToString() + ",  have no func");
			}
		}
	}
	private void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");
		if (OnConnectedEvent != null)
		{
			// Passing true makes each subscribed send routine remove itself, so it runs once per
			// connect.
			OnConnectedEvent(true);
		}
	}

	private void _rec_ConnectEnd()
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		
		GameSocket.End();
		
		// Handles a scene change requested by GotoSceneMainHome. Processing is re-enabled, and the
		// home bit is cleared before SceneMainHome so the change runs once.
		if (ActiveSceneChange != 0)
		{
			bSocketProcessEnable = true;
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0)
			{
				ActiveSceneChange &= ~ActiveMainHomeScene;
				gPTBuffer.SceneMainHome();
			}
		}
	}

	// Receive error message
	private void _rec_ReqError()
	{
		R_INFO_REQERR stRecv = new R_INFO_REQERR(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);		
		// Error code 2 switches the message box to the LOGIN net message type before the server's
		// error text is shown.
		if (stRecv.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}

		PANMsgBox.Instance.MessageBox(string.Empty, stRecv.szERRMSG);
		
	}
	
	public void DestroyConnect()
	{
		GameSocket.End();
	}

	public bool isReadyConnection()
	{
		return GameSocket.isActive;
	}

	/// <summary>
	/// Returns true as soon as GameSocket.Connect succeeds; deferred requests still wait for the
	/// CONNECTED packet. This connects to gPTBuffer.serverIP and serverPort, not to the stMyInfo
	/// host used by reconnects.
	/// </summary>
	public bool ReadyConnection()
	{
		if (GameSocket.isActive == true)
		{
			return true;
		}

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if (GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort) == false)
		{
			PANLoading.Instance.EnableWindow(false);
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
			return false;
		}
		
		return true;
	}

	public void ResetConnection()
	{
		// Dropping every subscriber also discards any request still waiting for a connect.
		OnConnectedEvent = null;
		if (GameSocket.isActive)
		{
			GameSocket.End();
		}
	}

	public void GotoSceneMainHome()
	{
		if (isReadyConnection() == false)
		{
			gPTBuffer.SceneMainHome();
			return;
		}
		// The flag is set only while a socket is open; the socket close will then call
		// SceneMainHome.
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	/// <summary>
	/// 다시 접속...
	/// </summary>
	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log("reConnection, ip=" + pIP + ", Port=" + nPort + ", ChNo=" + nCh_No);

		// Stored in stMyInfo because Update reads the host and port from there once the delay
		// elapses.
		gPTBuffer.stMyInfo.szHostIp = pIP;
		gPTBuffer.stMyInfo.nPort = nPort;
		gPTBuffer.stMyInfo.nChannel = nCh_No;

		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		reConnectTick = 0.3f;
		reConnectServer = true;
	}
	public void PP_ChannelCheckIn(int nChNo)
	{
		nCheckChannelNo = nChNo;
		
		// When already connected, the check-in is sent directly with false, so the event is left
		// untouched.
		if (isReadyConnection())
		{
			connectedForChannelCheckIn(false);
			return;
		}
		
		OnConnectedEvent += new ConnectedEventHandler(connectedForChannelCheckIn);
		OnQA_ChannelCheckIn(QA_ACK.YES);
	}
	
	// PANEL_NetReconnector 창 프로세스
	private void OnQA_ChannelCheckIn(QA_ACK ack)
	{
		// Any answer other than YES withdraws the pending send. On a connect failure the dialog is
		// shown again with this method as its callback, so each YES retries.
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForChannelCheckIn);
			return;
		}
		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT),
														new PANEL_NetReconnector.OnQA_Ack(OnQA_ChannelCheckIn));
			return;
		}
	}
	
	// 채널입장
	private void connectedForChannelCheckIn(bool bRealeaseEvent)
	{
		Debug.Log("OtherGamesSocketProcess:connectedForChannelCheckIn, call event ...");
   		if (bRealeaseEvent == true)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForChannelCheckIn);
		}
		
		// The check-in carries login ID, SID, language, game code and the stored channel; the
		// server's reply reaches _rec_Info_CheckInChannel.
		S_INFO_CHECKINCHANNEL stSend = new S_INFO_CHECKINCHANNEL();
		stSend.szID = gPTBuffer.szLoginID;
		stSend.szSID = gPTBuffer.szLoginPW;
		
		stSend.nLANG = (int)gPTBuffer.curLanguage;
		stSend.szGAMECODE = gPTBuffer.GetGameCode();
		stSend.nCHNO = nCheckChannelNo;
		
		stSend.send();
		
		Debug.Log("Send connectedForChannelCheckIn chNo = " + stSend.nCHNO);
	}

	private void _rec_Info_CheckInChannel()
	{
		R_INFO_CHECKINCHANNEL stRecv = new R_INFO_CHECKINCHANNEL(m_bytebuffer);
		// Saving information
		if (stRecv.nISSUCCESS == 1) 
		{
			// On success, the check-in reply is turned into a reconnect to the host, port and
			// channel it names. Update later connects and, if that works, loads the lobby.
			reConnection(stRecv.szIP, stRecv.nPORT, stRecv.nCHNO);
		} 
		else // Error
		{
			PANLoading.Instance.EnableWindow(false);		
			PANEL_ScrollMessage.Instance.ShowMessage(stRecv.szERRMSG, false);
		}
	}
	private void _rec_Info_SafeBoxIOReq()
	{
		R_INFO_SAFEBOXIOREQ stRecv = new R_INFO_SAFEBOXIOREQ(m_bytebuffer);
		// Result 0 is success and refreshes P_GOLDBOX, and results 1 to 7 each show their own
		// message. Any other value shows nothing, and every case closes the loading overlay at the
		// end.
		if (stRecv.nRESULT == 0)
		{
			// Reassign the information safe box
			P_GOLDBOX.Instance.lbCount.text = LTEXTUI.get(LTEXTUIIDX.SAFE_COUNT) + stRecv.nLIMITCOUNT;
			//my money
			Int64 myMoney = gPTBuffer.__INT64(stRecv.nMYGOLD_H, stRecv.nMYGOLD_L);
			// The 64-bit pocket gold, rebuilt from its high and low halves, is kept both on the
			// panel and in gPTBuffer.nCommonRefUserGold.
			P_GOLDBOX.Instance.nMyMoney = myMoney;
			gPTBuffer.nCommonRefUserGold = myMoney; 
			if (myMoney >= 1000000)
			{
				P_GOLDBOX.Instance.lGoldPocket.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(myMoney / 100);
			}
			else
				P_GOLDBOX.Instance.lGoldPocket.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(myMoney / 100);

			//saveBox Money
			Int64 saveBox = gPTBuffer.__INT64(stRecv.nSAFEGOLD_H, stRecv.nSAFEGOLD_L);
			P_GOLDBOX.Instance.totalSafeMoney = saveBox;
			if (saveBox >= 1000000)
			{
				P_GOLDBOX.Instance.lGoldZango.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(saveBox / 100);
			}
			else
				P_GOLDBOX.Instance.lGoldZango.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(saveBox / 100);

			// Because nTotalMoney is reset to zero here, the check below disables both total
			// buttons.
			P_GOLDBOX.Instance.nTotalMoney = 0;
			if ( gPTBuffer.__INT64(stRecv.nSAFEGOLD_H, stRecv.nSAFEGOLD_L) <= 0)
			{
				P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = false;
			}
			else
			{
				P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = true;
			}
			if (P_GOLDBOX.Instance.nTotalMoney <= 0)
			{
				P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = false;
				P_GOLDBOX.Instance.B_TotalOK.isEnabled = false; 
			}
			else
			{
				P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = true;
				P_GOLDBOX.Instance.B_TotalOK.isEnabled = true; 
			}

			// The all-out button's final state depends on this label text and overrides the
			// setting just above. When the label reads SAFE_ALLOUTMONEY it needs gold in the safe;
			// otherwise it needs gold in the pocket.
			if (P_GOLDBOX.Instance.lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY)))
			{
				if (P_GOLDBOX.Instance.totalSafeMoney <= 0)
				{
					P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = false;
				}
				else
				{
					P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = true;
				}
			}
			else
			{
				if (P_GOLDBOX.Instance.nMyMoney <= 0)
				{
					P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = false;
				}
				else
				{
					P_GOLDBOX.Instance.B_AllOutMoney.isEnabled = true;
				}
			}
		}
		else if (stRecv.nRESULT == 1)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_TIMEOUT));
		}
		else if (stRecv.nRESULT == 2)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_DOUBLEJOIN));
		}
		else if (stRecv.nRESULT == 3)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_GAMEOUT));
		}
		else if (stRecv.nRESULT == 4)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_NOTMONEY));
		}
		else if (stRecv.nRESULT == 5)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_NOTCODE));
		}
		else if (stRecv.nRESULT == 6)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_LIMITLEVEL));
		}
		else if (stRecv.nRESULT == 7)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_LIMITCOUNT));
		}
		
		PANLoading.Instance.EnableWindow (false);


	}
	private void OnApplicationPause(bool bPause)
	{
		// Only on resume and only on Android: re-applies the user's screen size in full screen and
		// calls the Java activity's "callTest" method.
		if (bPause == false)
		{
			if (gPTBuffer.isPlatformAndroid()) Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);

			if (gPTBuffer.isPlatformAndroid())
			{
				JavaCallTest.Instance.activity.Call("callTest", "screen set");
			}
		}
	}
	public void PP_ReqINMoney(stINFO_SAFEGOLDINFO goldInfo, Int64 money)
	{
		// Arguments are stored in fields because the send may happen later, from the connected
		// event.
		stGoldInfo = goldInfo;
		SetMoney = money;
		if (isReadyConnection())
		{
			connectedForReqINMoney(false);
			return;
		}
		
		OnConnectedEvent += new ConnectedEventHandler(connectedForReqINMoney);
		OnQA_ReqINMoney(QA_ACK.YES);
	}
	
	// PANEL_NetReconnector 창 프로세스
	private void OnQA_ReqINMoney(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqINMoney);
			return;
		}
		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT),
			                                           new PANEL_NetReconnector.OnQA_Ack(OnQA_ReqINMoney));
			return;
		}
	}
	
	private void connectedForReqINMoney(bool bRealeaseEvent)
	{
		if (bRealeaseEvent == true)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqINMoney);
		}
		
		S_INFO_SAFEBOXIOREQ stSend = new S_INFO_SAFEBOXIOREQ();
		stSend.szID = gPTBuffer.szLoginID;
		stSend.szSID = gPTBuffer.szLoginPW;
		
		stSend.nLANG = (int)gPTBuffer.curLanguage;
		stSend.szGAMECODE = gPTBuffer.GetGameCode();
		stSend.szTYPE = "I";
		stSend.szSESSIONID = gPTBuffer.stSafeInfo.szSAFESID;
		// The 64-bit amount is split with __HI and __LOW. Type "I" is the into-safe request sent
		// from P_INGOLDBOXMSG.
		stSend.nREQGOLD_H = gPTBuffer.__HI(SetMoney);
		stSend.nREQGOLD_L = gPTBuffer.__LOW(SetMoney);
		
		stSend.send();
	}

	public void PP_ReqOUTMoney(stINFO_SAFEGOLDINFO goldInfo, bool bAllOut, Int64 money)
	{
		stGoldInfo = goldInfo;
		bAllMoney = bAllOut;
		SetMoney = money;
		if (isReadyConnection())
		{
			connectedForReqOUTMoney(false);
			return;
		}
		
		OnConnectedEvent += new ConnectedEventHandler(connectedForReqOUTMoney);
		OnQA_ReqOUTMoney(QA_ACK.YES);
	}
	
	// PANEL_NetReconnector 창 프로세스
	private void OnQA_ReqOUTMoney(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqOUTMoney);
			return;
		}
		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT),
			                                           new PANEL_NetReconnector.OnQA_Ack(OnQA_ReqOUTMoney));
			return;
		}
	}

	private void connectedForReqOUTMoney(bool bRealeaseEvent)
	{
		if (bRealeaseEvent == true)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqOUTMoney);
		}
		
		S_INFO_SAFEBOXIOREQ stSend = new S_INFO_SAFEBOXIOREQ();
		// Both branches send type "O" with the same fields; the all-out branch sends a zero amount
		// in place of SetMoney.
		if (bAllMoney == false)
		{
			stSend.szID = gPTBuffer.szLoginID;
			stSend.szSID = gPTBuffer.szLoginPW;
			
			stSend.nLANG = (int)gPTBuffer.curLanguage;
			stSend.szGAMECODE = gPTBuffer.GetGameCode();
			stSend.szTYPE = "O";
			stSend.szSESSIONID = gPTBuffer.stSafeInfo.szSAFESID;
			stSend.nREQGOLD_H = gPTBuffer.__HI(SetMoney);
			stSend.nREQGOLD_L = gPTBuffer.__LOW(SetMoney);
			
			stSend.send();
		}
		else
		{
			stSend.szID = gPTBuffer.szLoginID;
			stSend.szSID = gPTBuffer.szLoginPW;
			
			stSend.nLANG = (int)gPTBuffer.curLanguage;
			stSend.szGAMECODE = gPTBuffer.GetGameCode();
			stSend.szTYPE = "O";
			stSend.szSESSIONID = gPTBuffer.stSafeInfo.szSAFESID;
			stSend.nREQGOLD_H = 0;
			stSend.nREQGOLD_L = 0;
			
			stSend.send();
		}
	}
}
