/*
 * Runs the store's network traffic from one scene object. Awake builds a table of reply handlers
 * indexed by protocol code minus 4000, and Update drains packets from GameSocket into that table
 * while the socket is active and processing is enabled. Each PP_ request sends at once when
 * connected; otherwise it subscribes its send callback to OnConnectedEvent and opens a connection,
 * with a yes/no retry dialog on failure. Reply handlers decode the shared m_bytebuffer that
 * GetPacket has just filled, then update StoreInterface, gPTBuffer and the billing listeners.
 */
using UnityEngine;

public class StoreSocketProcess : MonoBehaviour
{
	public static StoreSocketProcess Instance;
	/// <summary>
	/// Size of the handler table: protocol codes 4000 through 5023 map to slots 0 through 1023.
	/// </summary>
	const int	eventMaxLimited = 1024;

	/// <summary>
	/// Reply handlers indexed by protocol code minus 4000; a null slot means the code is only
	/// logged when it arrives.
	/// </summary>
	private ProtocolEventCall[] ptFunc;

	/// <summary>
	/// Filled by GameSocket.GetPacket; element 0 holds the protocol code of the packet just read.
	/// </summary>
	int[]				m_iData;
	/// <summary>
	/// One payload buffer reused for every packet, so each reply object must be built from it
	/// inside its handler, before the next GetPacket call overwrites it.
	/// </summary>
	ByteBuffer[]			m_bytebuffer;

	/// <summary>
	/// Kept between PP_SaveTransaction and connectedForSaveTransaction, because the send may run
	/// later from OnConnectedEvent after a reconnect.
	/// </summary>
	int saveTransactionType;
	string saveTransactionID;

	/// <summary>
	/// Bit in ActiveSceneChange asking _rec_ConnectEnd to move to the main home scene once the
	/// socket closes.
	/// </summary>
	const uint ActiveMainHomeScene = 0x1;
	uint ActiveSceneChange;

	/// <summary>
	/// Gates packet reading both in Update and on each pass of the batch loop; set true in Awake
	/// and in _rec_ConnectEnd.
	/// </summary>
	bool bSocketProcessEnable;

	/// <summary>
	/// A true argument tells a subscribed callback to remove itself; the direct calls pass false
	/// because nothing was subscribed.
	/// </summary>
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;		// connect event

	void Awake()
	{
		// Singleton reference; each later instance's Awake replaces it.
		Instance = this;

		ActiveSceneChange = 0;

		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];

		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate ();		
	}

	void Start () {
	}
	
	/// <summary>
	/// Converts a protocol code to a slot, e.g. 4003 becomes 3. Codes below 4000 or from 5024 up
	/// are logged and rejected with false, leaving the table unchanged; registering a code again
	/// replaces its handler.
	/// </summary>
	bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("StoreSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		ptFunc[index] = pEvent;
		return true;
	}
	
	void InitializeDelegate()
	{
		// Clears every slot so any code not registered below falls through to the "have no func"
		// log.
		for (int i = 0; i < eventMaxLimited; i++)
		{
			ptFunc[i] = null;
		}

		// The return value of SetPEHandler is ignored here, so a code outside the table range
		// would only be logged.
		SetPEHandler((int)IK.R_INFO_CONNECTED		   , new ProtocolEventCall(_rec_Connected					));
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND       , new ProtocolEventCall(_rec_ConnectEnd					));
		SetPEHandler((int)IK.R_INFO_REQERR             , new ProtocolEventCall(_rec_ReqError					));
		SetPEHandler((int)IK.R_INFO_SHOPINFO3		   , new ProtocolEventCall(_rec_Info_ShopInfo				));
		SetPEHandler((int)IK.R_INFO_REFRESHMINIUSERINFO, new ProtocolEventCall(_rec_RefreshMiniUserInfo			));
		SetPEHandler((int)IK.R_INFO_IABPENDINGCHECK    , new ProtocolEventCall(_rec_Info_IABPendingCheck		));
		SetPEHandler((int)IK.R_INFO_REQCYPAYORDER      , new ProtocolEventCall(_rec_Info_CyPayOrder				));
		SetPEHandler((int)IK.R_INFO_REQSAVEINAPPLOG    , new ProtocolEventCall(_rec_Info_SaveInAppLog			));
	}

	void Update()
	{
		if (GameSocket.isActive && bSocketProcessEnable) {
			SocketProcess();
		}
	}

	/// <summary>
	/// Reads at most ten packets per frame and leaves the rest for later frames. It stops early
	/// when the socket closes, processing is disabled, no packet is waiting, or a code falls
	/// outside the table; an out-of-range code ends the whole batch, not just that packet.
	/// </summary>
	void SocketProcess ()
	{
		// 기하급수적으로 많은 패킷이 전달 되는 경우 배치 처리합니다.
		for (int i = 0; i < 10; i++) {
			// GameSocket 연걸이 종료되면 처리 하지 않습니다.
			// 화면 전환이 일어나게 되면 모든 Socket 연결이 끊어집니다.
			// 여기서 체크 하지 않으면 종료된 Socket 으로 접근하여
			// 크리티컬 에러를 발생시킬 수 있습니다.
			if (!GameSocket.isActive || !bSocketProcessEnable) {
				return;
			}
			// 패킷이 없으면 루프를 종료합니다.
			if (!GameSocket.GetPacket(m_iData, m_bytebuffer)) {
				return;
			}
			// Same offset as SetPEHandler, e.g. code 4010 reaches slot 10.
			int index = m_iData[0] - 4000;
			if (index < 0 || index >= eventMaxLimited)
			{
				Debug.Log("StoreSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
				return;
			}
			if (ptFunc[index] != null) {
				// The handler reads m_bytebuffer and m_iData directly, so it runs before the next
				// loop pass reads another packet.
				ptFunc[index].Invoke();
			}
			else {
				// 패킷의 핸들러가 정의되지 않은 경우
				IK proto = (IK)m_iData [0];
				Debug.Log ("SOCKET : IK.CODE = " + proto + ",  have no func");
			}
		}
	}
	
	/// <summary>
	/// Raises OnConnectedEvent with true so each pending request callback sends its packet and
	/// unsubscribes itself.
	/// </summary>
	void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");

		if (OnConnectedEvent != null)
		{
			OnConnectedEvent(true);
		}
	}

	void _rec_ConnectEnd()
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");

		// Closes the socket first; a home-scene request set earlier then re-enables processing and
		// switches scene.
		GameSocket.End();
		
		if (ActiveSceneChange != 0)  
		{
			bSocketProcessEnable = true;
			
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0)
			{
				gPTBuffer.SceneMainHome ();	
			}
		}		
	}

	void _rec_ReqError ()
	{
		// Every error hides the loading window and shows the server text; error code 2
		// additionally switches the message box to login mode before the text is shown.
		R_INFO_REQERR info = new R_INFO_REQERR (m_bytebuffer);

		PANLoading.Instance.EnableWindow (false);
		if (info.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg (MSG_TYPE.LOGIN);
		}
		PANMsgBox.Instance.MessageBox (string.Empty, info.szERRMSG);
	}

	//------------------------------------------------------------------------

	public void DestroyConnect ()
	{
		GameSocket.End ();
	}

	public bool isReadyConnection()
	{
		return GameSocket.isActive;
	}

	/// <summary>
	/// Returns true when already connected or when Connect succeeds. On success the loading circle
	/// stays up until a reply handler hides it; on failure it is hidden and false is returned.
	/// </summary>
	public bool ReadyConnection ()
	{
		if (isReadyConnection ()) {
			return true;
		}

		PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);

		if (!GameSocket.Connect (gPTBuffer.serverIP, gPTBuffer.serverPort)) {
			PANLoading.Instance.EnableWindow (false);
			return false;
		}

		return true;
	}

	public void ResetConnection()
	{
		// Drops every subscriber, so requests still waiting for a connection will not be sent when
		// a later connection completes.
		OnConnectedEvent = null;

		if ( GameSocket.isActive )
		{
			GameSocket.End();
		}
	}

	/// <summary>
	/// With no connection the scene switches immediately; either way the flag is set, so a later
	/// R_INFO_CONNECTEDEND also switches to the main home scene.
	/// </summary>
	public void GotoSceneMainHome()
	{
		if (!isReadyConnection ()) {
			gPTBuffer.SceneMainHome ();
		}

		ActiveSceneChange |= ActiveMainHomeScene;
	}

	//------------------------------------------------------------------------
	// ShopInfo
	public void PP_StoreInfo ()
	{
		// Already connected: send directly with false, since no callback was subscribed.
		if (isReadyConnection ()) {
			connectedForStoreInfo (false);
			return;
		}
		
		// Subscribed before connecting so that R_INFO_CONNECTED finds the callback.
		OnConnectedEvent += new ConnectedEventHandler (connectedForStoreInfo);
		OnQA_StoreInfo (QA_ACK.YES);
	}

	/// <summary>
	/// Also the retry dialog's callback: YES tries to connect again, any other answer unsubscribes
	/// and returns to the main home scene. The other requests only unsubscribe on refusal.
	/// </summary>
	void OnQA_StoreInfo (QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForStoreInfo);
			GotoSceneMainHome ();
			return;
		}

		// reconnection retry
		if (!ReadyConnection ()) {
			// Passes itself as the dialog callback, so failed connections keep prompting for as
			// long as the user answers YES.
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_StoreInfo);
		}
	}

	void connectedForStoreInfo(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForStoreInfo, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForStoreInfo);
		
		S_INFO_SHOPINFO3 store_info = new S_INFO_SHOPINFO3();
		// The session field is filled from the stored login password field.
		store_info.szID = gPTBuffer.szLoginID;
		store_info.szSID = gPTBuffer.szLoginPW;
		store_info.nLANG = (int)gPTBuffer.curLanguage;
		store_info.szGAMECODE = gPTBuffer.GetGameCode();
		store_info.nDEVICEID = gPTBuffer.GET_DEVICETYPE_CODE();
		store_info.send();

		Debug.Log("Send S_INFO_SHOPINFO2 ...");
	}
	
	void _rec_Info_ShopInfo ()
	{		
		R_INFO_SHOPINFO3 info = new R_INFO_SHOPINFO3(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		StoreInterface.Instance.UpdateShopInfo(info);

		// Gold arrives as high and low parts; __INT64 joins them into one value.
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(info.nHGOLD, info.nLGOLD);
	}
	//------------------------------------------------------------------------

	//------------------------------------------------------------------------
	// SaveTransaction
	public void PP_SaveTransaction (int nTYPE, string tID)
	{
		// Stored before the connection check so a deferred send uses the same values.
		saveTransactionType = nTYPE;
		saveTransactionID = tID;

		if (isReadyConnection ()) {
			connectedForSaveTransaction (false);
			return;
		}

		// Repeats the subscribe-then-connect pattern of PP_StoreInfo, but refusing the retry only
		// unsubscribes.
		OnConnectedEvent += new ConnectedEventHandler (connectedForSaveTransaction);
		OnQA_SaveTransaction (QA_ACK.YES);
	}

	void OnQA_SaveTransaction (QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForSaveTransaction);
			return;
		}

		// reconnection retry
		if (!ReadyConnection ()) {
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SaveTransaction);
		}
	}

	void connectedForSaveTransaction(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForSaveTransaction, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForSaveTransaction);
		
		S_INFO_SAVETRANSACTION st_info = new S_INFO_SAVETRANSACTION();
		st_info.szID = gPTBuffer.szLoginID;
		st_info.szSID = gPTBuffer.szLoginPW;
		st_info.nLANG = (int)gPTBuffer.curLanguage;
		st_info.nTYPE = saveTransactionType;
		st_info.szTRANSACTIONID = saveTransactionID;
		st_info.send();

		Debug.Log("Send S_INFO_SAVETRANSACTION ... szTRANSACTIONID=" + st_info.szTRANSACTIONID);
	}
	//------------------------------------------------------------------------

	//------------------------------------------------------------------------
	// RefreshMiniUserInfo
	public void PP_RefreshMiniUserInfo ()
	{
		if (isReadyConnection ()) {
			connectedForRefreshMiniUserInfo (false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler (connectedForRefreshMiniUserInfo);
		OnQA_RefreshMiniUserInfo (QA_ACK.YES);
	}

	void OnQA_RefreshMiniUserInfo (QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForRefreshMiniUserInfo);
			return;
		}

		// reconnection retry
		if (!ReadyConnection ()) {
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_RefreshMiniUserInfo);
		}
	}

	void connectedForRefreshMiniUserInfo(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForRefreshMiniUserInfo, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForRefreshMiniUserInfo);
		
		S_INFO_REFRESHMINIUSERINFO store_info = new S_INFO_REFRESHMINIUSERINFO();
		store_info.szID = gPTBuffer.szLoginID;
		store_info.szSID = gPTBuffer.szLoginPW;
		store_info.nLANG = (int)gPTBuffer.curLanguage;
		store_info.szGAMECODE = gPTBuffer.GetGameCode();
		store_info.send();

		Debug.Log("Send S_INFO_REFRESHMINIUSERINFO ...");
	}
	
	void _rec_RefreshMiniUserInfo ()
	{		
		R_INFO_REFRESHMINIUSERINFO info = new R_INFO_REFRESHMINIUSERINFO(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		// Store display and the shared gold value are both updated from the same high and low
		// parts.
		StoreInterface.Instance.SetGoldMoney (info.stUSERINFO.nHGOLD, info.stUSERINFO.nLGOLD);

		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(info.stUSERINFO.nHGOLD, info.stUSERINFO.nLGOLD);
	}
	//------------------------------------------------------------------------

	//------------------------------------------------------------------------
	// IAB Pending Check
	public void PP_IABPendingCheck ()
	{
		if (isReadyConnection ()) {
			connectedForIABPendingCheck (false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler (connectedForIABPendingCheck);
		OnQA_IABPendingCheck (QA_ACK.YES);
	}

	void OnQA_IABPendingCheck (QA_ACK ack)
	{
		if ( ack != QA_ACK.YES ) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForIABPendingCheck);
			return;
		}

		// reconnection retry
		if (!ReadyConnection ()) {
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_IABPendingCheck);
		}
	}
	
	void connectedForIABPendingCheck(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForIABPendingCheck, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForIABPendingCheck);
		
		S_INFO_IABPENDINGCHECK store_info = new S_INFO_IABPENDINGCHECK();
		store_info.szID = gPTBuffer.szLoginID;
		store_info.szSID = gPTBuffer.szLoginPW;
		store_info.nLANG = (int)gPTBuffer.curLanguage;
		store_info.szGAMECODE = gPTBuffer.GetGameCode();
		// Order id is read from StoreInterface when the packet is sent, not when the request was
		// made.
		store_info.lORDERID = StoreInterface.Instance.lIABPendingOrderid;
		store_info.send();

		Debug.Log("Send S_INFO_IABPENDINGCHECK ...");
	}
	
	void _rec_Info_IABPendingCheck ()
	{
		R_INFO_IABPENDINGCHECK info = new R_INFO_IABPENDINGCHECK(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		// Rebuilt from scratch for each reply.
		StoreInterface.Instance.lNeedConsumePurchase.Clear ();

		// consume code
		for (int i = 0; i < info.lPENDINGORDERID.Count; i++) {
			GooglePurchase tempPurchase = null;
			for (int j = 0; j < GoogleIABEventListener.purchasesList.Count; j++) {
				// For each server order id, the first local purchase whose orderId contains it as
				// a substring is chosen, e.g. server id "123" matches local "order-1234". Ids with
				// no match are skipped.
				if (GoogleIABEventListener.purchasesList [j].orderId.Contains (info.lPENDINGORDERID[i].szVALUE)) {
					tempPurchase = GoogleIABEventListener.purchasesList [j];
					StoreInterface.Instance.lNeedConsumePurchase.Add (tempPurchase);
					break;
				}
			}
			if (null != tempPurchase) {
				// Removal happens after the inner loop has ended, so purchasesList is not changed
				// while it is being indexed.
				GoogleIABEventListener.purchasesList.Remove (tempPurchase);
			}
		}

		// Advances the billing step to the consume request, even when no purchase matched.
		StoreInterface.eIABStep = IAB_STEP.IAB_PENDING_BILLING_CONSUME_REQ;
	}
	//------------------------------------------------------------------------	

	//------------------------------------------------------------------------
	// billing for CyPay
	public void PP_CypayOrder ()
	{
		if (isReadyConnection ()) {
			connectedForCypayOrder (false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler (connectedForCypayOrder);
		OnQA_CypayOrder (QA_ACK.YES);
	}

	void OnQA_CypayOrder (QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForCypayOrder);
			return;
		}

		// reconnection retry
		if (!ReadyConnection ()) {
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_CypayOrder);
		}
	}
	
	void connectedForCypayOrder(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForRefreshMiniUserInfo, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForCypayOrder);
		
		S_INFO_REQCYPAYORDER store_info = new S_INFO_REQCYPAYORDER();
		store_info.szID = gPTBuffer.szLoginID;
		store_info.szSID = gPTBuffer.szLoginPW;
		store_info.nLANG = (int)gPTBuffer.curLanguage;
		store_info.szGAMECODE = gPTBuffer.GetGameCode();

		// Item code is taken from the confirm panel at send time.
		store_info.szITEMCODE = PANConfirm.Instance.GetItemCode();
		
		store_info.send();

		Debug.Log("Send S_INFO_REQCYPAYORDER ...");
	}
	
	void _rec_Info_CyPayOrder()
	{
		PANLoading.Instance.EnableWindow(false);
		
		R_INFO_REQCYPAYORDER info = new R_INFO_REQCYPAYORDER( m_bytebuffer );
		
		PANConfirm.Instance.EnableWindow(false);

		if (info.nSUCCESS == 1)
		{
			// High and low parts are joined, then integer division by 100 drops the remainder,
			// e.g. 12345 becomes 123.
			long nREQGOLD = gPTBuffer.__INT64(info.stREQITEMINFO.nHGOLD, info.stREQITEMINFO.nLGOLD) / 100;

			string szREQGOLD = "Gold " + gPTBuffer.GetMoneyString(nREQGOLD);
			
			JavaCallTest.Instance.CallPayTest(info.szORDERID, 
			                                  szREQGOLD, 
			                                  gPTBuffer.INFO_CONNECT.stMYINFO.szNICK, 
			                                  info.stREQITEMINFO.nONCASH);
		}
		else if (info.szERRMSG.Length > 0) {
			PANEL_ScrollMessage.Instance.ShowMessage(info.szERRMSG, false);
		}
	}
	//------------------------------------------------------------------------

	//------------------------------------------------------------------------
	// save inapp log
	public void PP_SaveInAppLog ()
	{
		if (isReadyConnection ()) {
			connectedForSaveInAppLog (false);
			return;
		}
		
		OnConnectedEvent += new ConnectedEventHandler (connectedForSaveInAppLog);
		OnQA_SaveInAppLog (QA_ACK.YES);
	}

	void OnQA_SaveInAppLog (QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler (connectedForSaveInAppLog);
			return;
		}
		
		// reconnection retry
		if (!ReadyConnection ()) {
			PANEL_NetReconnector.Instance.MessageYesNo (LTEXTMSG.get (LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SaveInAppLog);
		}
	}
	
	void connectedForSaveInAppLog(bool bRealeaseEvent)
	{
		Debug.Log ("StoreSocketProcess:connectedForSaveInAppLog, call event ...");
		if(bRealeaseEvent)
			OnConnectedEvent -= new ConnectedEventHandler (connectedForSaveInAppLog);
		
		S_INFO_REQSAVEINAPPLOG store_info = new S_INFO_REQSAVEINAPPLOG();
		store_info.szID = gPTBuffer.szLoginID;
		store_info.szSID = gPTBuffer.szLoginPW;
		store_info.nLANG = (int)gPTBuffer.curLanguage;
		store_info.szGAMECODE = gPTBuffer.GetGameCode();

		// Log fields are read from StoreInterface when the packet is sent.
		store_info.szPLATFORM   = StoreInterface.Instance.szLogPlatform;
		store_info.szORDERID    = StoreInterface.Instance.szLogOrderid;
		store_info.szPACKAGE    = StoreInterface.Instance.szLogPackage;
		store_info.szPRODUCTID  = StoreInterface.Instance.szLogProductid;
		store_info.szPRODUCTTOKEN = StoreInterface.Instance.szLogProductToken;
		store_info.szRECEIPTKEY = StoreInterface.Instance.szLogReceiptkey;
		
		store_info.send();

		Debug.Log("Send S_INFO_REQSAVEINAPPLOG ...");
	}
	
	void _rec_Info_SaveInAppLog()
	{
		// Reply content is not used; the reply only advances whichever billing flow (Google IAB or
		// StoreKit IAP) is waiting for the log save.
		R_INFO_REQSAVEINAPPLOG info = new R_INFO_REQSAVEINAPPLOG( m_bytebuffer );

		if(StoreInterface.eIABStep == IAB_STEP.IAB_SAVELOG_REQ_WAIT)
			GoogleIABEventListener.IABEvent = IAB_EVENT.IABE_END_SAVELOG;

		// Checked separately from the IAB step, so both flows can be advanced by one reply.
		if(StoreInterface.eIAPStep == IAP_STEP.IAP_SAVELOG_REQ_WAIT)
			StoreKitEventListener.IAPEvent = IAP_EVENT.IAPE_END_SAVELOG;
	}
	//------------------------------------------------------------------------
}
