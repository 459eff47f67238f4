/*
 * Routes incoming info-protocol packets to handlers and sends the player's info requests: profile
 * page, option change, photo, phonebook sync, account linkage and phone authentication. Each
 * frame, Update polls GameSocket for up to ten packets and uses each packet ID minus 4000 as an
 * index into the handler table built in Awake. Every public PP_ method sends at once if the socket
 * is active. Otherwise it subscribes its sender to OnConnectedEvent and connects, and
 * _rec_Connected later raises that event so the sender runs and unsubscribes itself. Arguments
 * wait in fields between the PP_ call and the send, and the phonebook upload is a timed state
 * machine in Update that sends one block every half second.
 */
using UnityEngine;
using System;

public class MyInfoSocketProcess : MonoBehaviour
{
	/// <summary>
	/// Size of the handler table: packet IDs 4000 through 5023 map to slots 0 through 1023, and any
	/// ID outside that range is rejected both at registration and at dispatch.
	/// </summary>
	const int eventMaxLimited = 1024; //for internal packet process

	//====================================================================================================
	//SceneChange for Packet(main/game)
	const uint ActiveMainHomeScene = (1 << 0);
	//====================================================================================================


	//====================================
	//SINGLETON
	public static MyInfoSocketProcess Instance;
	
	
	//====================================
	//MEMBER FUNCTION
	private ProtocolEventCall[] ptFunc;
	
	
	//====================================
	//MEMBER VARIABLE
	private int[] m_iData;
	/// <summary>
	/// Reused for every packet: GetPacket fills both arrays, the dispatcher reads the packet ID
	/// from m_iData[0], and the called _rec_ handler builds its packet object from m_bytebuffer
	/// before the next GetPacket overwrites it.
	/// </summary>
	private ByteBuffer[] m_bytebuffer;

	//MESSAGE OPTION
	private int receiveMsgOption;
	/// <summary>
	/// These fields hold the arguments of the latest PP_ call that needs them, because the matching
	/// connectedFor sender may run later, after a connection completes, and reads them only then.
	/// </summary>
	private int receiveInviteOption;
	private string statusMyMsg;
	private int provideCode;
	private string provideID;
	private string providePW;
	private string authPhoneNum;
	private string authCode;

	//SCENE CHANGE
	private uint ActiveSceneChange;

	/// <summary>
	/// Gates packet polling in both Update and SocketProcess; Awake sets it true, and
	/// _rec_ConnectEnd sets it true again when a scene change is pending.
	/// </summary>
	private bool bSocketProcessEnable;

	/// <summary>
	/// The bool tells a subscribed sender whether to remove itself: _rec_Connected passes true so
	/// each subscription serves one connection, while direct calls on an already active socket pass
	/// false because nothing was subscribed.
	/// </summary>
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;
	
	//PHONEBOOK
	private bool bAddressSendStart;
	/// <summary>
	/// Phonebook upload state: fSendAddressTime is the Time.time after which the next block goes
	/// out (0 means none is scheduled), nSendAddressIdx is the next block number, and nTransmitCnt
	/// is the block count set by the INFO_SYNCADDRESSREADY reply.
	/// </summary>
	private float fSendAddressTime;
	private int nSendAddressIdx;
	private int nTransmitCnt;
	
	
	//====================================
	//OVERRIDE FUNCTION
	void Awake()
	{
		Instance = this;
		ActiveSceneChange = 0;
		this.bSocketProcessEnable = true;
		
		// The table must exist before InitializeDelegate fills it.
		ptFunc = new ProtocolEventCall[eventMaxLimited];
		
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();
		
		//for Each Protocol Event Method...
		InitializeDelegate();
	}
	
	void Start()
	{
	}
	
	private bool SetPEHandler( int index, ProtocolEventCall pEvent )
	{
		// Handlers are registered by full packet ID and shifted to a slot, e.g. 4017 becomes slot
		// 17; an ID below 4000 or above 5023 is logged and refused with false.
		index -= 4000;
		if(index < 0 || index >= eventMaxLimited) {
			Debug.Log("MyInfoSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		ptFunc[index] = pEvent;
		return true;
	}
	
	private void InitializeDelegate() 
	{
		// All slots start null, so any ID without a registered handler falls through to the "have
		// no func" log instead of calling stale data.
		for (int i = 0; i < eventMaxLimited; i++) 
		{
			ptFunc[i] = null;
		}
		
		// only game protocol...
		SetPEHandler(	4000 // SERV.INFO_CONNECTED
				 ,	 _rec_Connected
				);
		SetPEHandler(	4001 // SERV.INFO_CONNECTEDEND
				 ,	 _rec_ConnectEnd
				);
				
		//INFO_REQERR: 요청 실패, nERRCODE 에 따라 처리
		SetPEHandler(	4012 // SERV.INFO_REQERR
				 ,	 _rec_ReqError
				);
		
		//INFO_MYPAGEREQ: 내 정보 요청
		SetPEHandler(	4017 // SERV.INFO_MYPAGEREQ
				 ,	 _rec_Info_MyPageReq
				);
		
		//INFO_OPTIONCHANGE: 셋팅 변경
		SetPEHandler(	4019 // SERV.INFO_OPTIONCHANGE
				 ,	 _rec_Info_OptionChange
				);

		//INFO_PHOTOINFOREQ: 사진 정보 요청
		SetPEHandler(	4021 // SERV.INFO_PHOTOINFOREQ
				 ,	 _rect_Info_PhotoInfoReq
				);

		//INFO_SYNCADDRESSREADY: 연락처 동기화 시작
		SetPEHandler(	4025 // SERV.INFO_SYNCADDRESSREADY
				 ,	 _rec_Info_SyncAddressReady
				);

		//INFO_SYNCADDRESSOK: 연락처 동기화
		SetPEHandler(	4027 // SERV.INFO_SYNCADDRESSOK
				 ,	 _rec_Info_SyncAddressOk
				);

		//INFO_INTERWORK: 연동 요청
		SetPEHandler(	4023 // SERV.INFO_INTERWORK
				 ,	 _rec_Info_InterWork
				);

		//INFO_REQAUTHPHONEREADY: 핸드폰인증 요청
		SetPEHandler(	4067 // SERV.INFO_REQAUTHPHONEREADY
				 ,	 _rec_Info_ReqAuthPhoneReady
				);

		//INFO_REQAUTHPHONE: 핸드폰인증 요청
		SetPEHandler(	4069 // SERV.INFO_REQAUTHPHONE
				 ,	 _rec_Info_ReqAuthPhone
				);
		
	}
	
	/// <summary>
	/// Phonebook blocks are scheduled first, then received packets are drained, so both happen in
	/// the same frame.
	/// </summary>
	void Update ()
	{
		//매쓰고 있는 프레임으로 전화번호 부 전송
		if(bAddressSendStart)
		{
			// Sends only once Time.time passes the scheduled time; a value of 0 disables the
			// check, so a finished or reset upload sends nothing.
			if( fSendAddressTime != 0 && fSendAddressTime < Time.time ) //스케줄러 시간 얻기....
			{
				S_INFO_SYNCADDRESSDATA outPacket = new S_INFO_SYNCADDRESSDATA();
				outPacket.szID = gPTBuffer.szLoginID;
				outPacket.szSID = gPTBuffer.szLoginPW;
				outPacket.nLANG = (int)gPTBuffer.curLanguage;
				outPacket.szGAMECODE = gPTBuffer.GetGameCode();
				
				// Gets block nSendAddressIdx. An empty block or reaching nTransmitCnt ends the
				// upload, e.g. with nTransmitCnt 3 blocks 0, 1 and 2 go out half a second apart,
				// and the next tick resets the state.
				string szBlock = PhoneAddressManager.Instance.GetBlockOnNewPhoneBook(nSendAddressIdx);
				if(szBlock.Length>0 && nSendAddressIdx<nTransmitCnt)
				{
					outPacket.nTRANSMITNUM = nSendAddressIdx;
					outPacket.szDATA = szBlock;
					outPacket.send();
					// Half-second spacing before the next block.
					fSendAddressTime = Time.time + 0.5f; //스케줄러 시간 얻기....
					nSendAddressIdx++;
				}
				else
				{
					// All upload state is cleared so a later INFO_SYNCADDRESSREADY reply starts
					// again from block 0.
					fSendAddressTime = 0f;
					nSendAddressIdx = 0;
					bAddressSendStart = false;
					nTransmitCnt = 0;
				}
			}
		}

		// Packets are pulled only while the socket is active and processing is enabled.
		if (GameSocket.isActive && bSocketProcessEnable)
		{
			SocketProcess();
		}
	}
	
	private void SocketProcess()
	{
		// At most ten packets are handled per frame; anything left stays queued for the next
		// frame.
		for (int i = 0; i < 10; ++i) //10번
		{
			// Rechecked every pass because a handler such as _rec_ConnectEnd can close the socket
			// mid-loop.
			if (!GameSocket.isActive || !bSocketProcessEnable) 
			{
				return;
			}
			
			// False means no packet is waiting, which ends this frame's dispatch.
			if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false) //패킷 정보가 없으면 다시 리턴
			{
				return;
			}
			
			int index = m_iData[0] - 4000;
			if (index < 0 || index >= eventMaxLimited)
			{
				Debug.Log("MyInfoSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
				// An out-of-range ID stops dispatch for the whole frame rather than skipping to
				// the next packet.
				return;
			}
			if (ptFunc[index] != null) 
			{
				// The handler reads its packet body from m_bytebuffer, which GetPacket just
				// filled.
				ptFunc[index]();
			}
			else 
			{
				// The cast to IK is used only to print a readable name in the log.
				IK ik = (IK)m_iData[0];
				Debug.Log("SOCKET : IK.CODE = " + ik + ",  have no func");
			}
		}
	}
	
	//==============================================================================================================
	//==============================================================================================================
	private void _rec_Connected()		// SERV.INFO_CONNECTED
	{
		// Logout is disabled while the connection is open and re-enabled by _rec_ConnectEnd.
		MyInfoInterface.Instance.EnableLogoutButton(false);

		Debug.Log("R_INFO_CONNECTED...");
		
		if(OnConnectedEvent != null)
		{
			// Passing true makes every subscribed sender send its request and then unsubscribe
			// itself.
			OnConnectedEvent(true);
		}
	}
	
	private void _rec_ConnectEnd()		// SERV.INFO_CONNECTEDEND
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		// The socket is closed before any pending scene change is applied.
		GameSocket.End();
		
		if(ActiveSceneChange != 0)
		{
			bSocketProcessEnable = true;

			// Only the main home bit is tested; _rec_Info_OptionChange is what sets it.
			if ( (ActiveSceneChange & ActiveMainHomeScene) != 0) // check mask...
			{
				gPTBuffer.SceneMainHome();
			}
		}

		MyInfoInterface.Instance.EnableLogoutButton(true);
	}
	
	// 공통적인 요청 실패 패킷(해당 nERRCODE 따라 처리)...
	private void _rec_ReqError()		// SERV.INFO_REQERR
	{
		R_INFO_REQERR recvPacket = new R_INFO_REQERR(m_bytebuffer);

		// Both loading and progress windows are closed on any error so the UI is not left blocked.
		PANLoading.Instance.EnableWindow(false);
		PANEL_Progressing.Instance.EnableWindow(false);

		// nERRCODE 2 also switches the message box to MSG_TYPE.LOGIN before szERRMSG is shown;
		// every other code only shows the message.
		if (2 == recvPacket.nERRCODE)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}

		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szERRMSG);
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
	/// Returns true at once if already connected; otherwise shows the loading circle and starts a
	/// connect, hiding it again and returning false on failure. A true result after connecting
	/// means the request itself goes out later through OnConnectedEvent.
	/// </summary>
	public bool ReadyConnection() {

		if(GameSocket.isActive) {
			return true;
		}

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

		if ( GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort) == false ) {
			PANLoading.Instance.EnableWindow(false);
			return false;
		}
		return true;
	}

	public void ResetConnection() {
		// All subscribers are dropped before closing, so pending senders cannot fire on a later
		// connection.
		OnConnectedEvent = null;
		if(GameSocket.isActive) {
			GameSocket.End();
		}
	}
	
	//----------------------------------------------------------------------
	public void PP_MyPageReq() {

		// When connected, the request is sent now with false; otherwise the sender is subscribed
		// first and then a connect is started, so it is in place before INFO_CONNECTED can arrive.
		if(isReadyConnection()) {
			connectedForMyPageReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForMyPageReq);
			OnQA_MyPageReq(QA_ACK.YES);
		}
	}

	/// <summary>
	/// YES tries to connect; on failure a yes/no reconnect box calls back into this method, so the
	/// user can retry any number of times, and any other answer removes the pending sender.
	/// </summary>
	private void OnQA_MyPageReq(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MyPageReq);
			}
		}
		else {
			// Removing with a new delegate instance works because delegates compare equal when
			// target and method match.
			OnConnectedEvent -= new ConnectedEventHandler(connectedForMyPageReq);
		}
	}

	private void connectedForMyPageReq(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForMyPageReq, call event ...");

		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForMyPageReq);
		}
		
		S_INFO_MYPAGEREQ outPacket = new S_INFO_MYPAGEREQ();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;
		outPacket.szGAMECODE = gPTBuffer.GetGameCode();
		outPacket.send();

		Debug.Log("Send S_INFO_MYPAGEREQ ...");
	}

	private void _rec_Info_MyPageReq()		// SERV.INFO_MYPAGEREQ
	{
		R_INFO_MYPAGEREQ recvPacket = new R_INFO_MYPAGEREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		// The full reply is cached for the info UI, and its option block is copied into the
		// connect data so code reading gPTBuffer.INFO_CONNECT sees the same options.
		MyInfoInterface.MYINFO = recvPacket;
		//Connect에 저장
		gPTBuffer.INFO_CONNECT.stMYOPTION = recvPacket.stMYOPTION;

		MyInfoInterface.Instance.Show();
	}
	//----------------------------------------------------------------------
	public void PP_OptionChange(int msgOption, int inviteOption, string myMsg)
	{
		// Saved for connectedForOptionChange, which may run only after a connection completes.
		receiveMsgOption = msgOption;
		receiveInviteOption = inviteOption;
		statusMyMsg = myMsg;

		if( isReadyConnection() ) {
			connectedForOptionChange(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForOptionChange);
			OnQA_OptionChange(QA_ACK.YES);
		}
	}

	private void OnQA_OptionChange(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_OptionChange);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForOptionChange);
		}
	}
	
	private void connectedForOptionChange(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForOptionChange, call event ...");

		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForOptionChange);
		}

		S_INFO_OPTIONCHANGE outPacket = new S_INFO_OPTIONCHANGE();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;

		outPacket.nRECMSG = receiveMsgOption;
		outPacket.nRECINVITEFRIEND = receiveInviteOption;
		outPacket.szSTATUSMSG = statusMyMsg;
		outPacket.send();

		Debug.Log("Send S_INFO_OPTIONCHANGE ... nRECMSG =  " + outPacket.nRECMSG);
	}

	private void _rec_Info_OptionChange()		// SERV.INFO_OPTIONCHANGE
	{
		R_INFO_OPTIONCHANGE recvPacket = new R_INFO_OPTIONCHANGE(m_bytebuffer);
		Debug.Log("Receive R_INFO_OPTIONCHANGE ... ");

		// The reply only marks the main home scene; the scene change itself happens when
		// INFO_CONNECTEDEND arrives.
		ActiveSceneChange |= ActiveMainHomeScene;
	}
	//----------------------------------------------------------------------
	public void PP_PhotoInfoReq() {

		if(isReadyConnection()) {
			connectedForPhotoInfoReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForPhotoInfoReq);
			OnQA_PhotoInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_PhotoInfoReq(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_PhotoInfoReq);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForPhotoInfoReq);
		}
	}
	
	private void connectedForPhotoInfoReq(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForPhotoInfoReq, call event ...");

		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForPhotoInfoReq);
		}

		S_INFO_PHOTOINFOREQ outPacket = new S_INFO_PHOTOINFOREQ();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;
		outPacket.send();
		Debug.Log("Send S_INFO_PHOTOINFOREQ ...");
	}

	private void _rect_Info_PhotoInfoReq()		// SERV.INFO_PHOTOINFOREQ
	{
		R_INFO_PHOTOINFOREQ recvPacket = new R_INFO_PHOTOINFOREQ(m_bytebuffer);
		Debug.Log("Receive R_INFO_PHOTOINFOREQ ... szPhoto = " + recvPacket.stMYPHOTO.szPHOTO);
		Debug.Log("Receive R_INFO_PHOTOINFOREQ ... waitState = " + recvPacket.stMYPHOTO.nWAITSTATE);

		PANLoading.Instance.EnableWindow(false);
		// Only the photo part of the cached info is replaced before the photo view is refreshed.
		MyInfoInterface.MYINFO.stMYPHOTO = recvPacket.stMYPHOTO;
		MyInfoInterface.Instance.UpdatePhoto();
	}
	//----------------------------------------------------------------------
	public void PP_SyncAddressReady() {

		if(isReadyConnection()) {
			connectedForSyncAddressReady(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForSyncAddressReady);
			OnQA_SyncAddressReady(QA_ACK.YES);
		}
	}

	private void OnQA_SyncAddressReady(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SyncAddressReady);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSyncAddressReady);
		}
	}
	
	private void connectedForSyncAddressReady(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForSyncAddressReady, call event ...");

		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSyncAddressReady);
		}

		S_INFO_SYNCADDRESSREADY outPacket = new S_INFO_SYNCADDRESSREADY();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;

		// The result is used as the number of entries to upload; zero with sync already on
		// (nISSYNCADDRESS 1) means nothing to send, so the connection is closed and no ready
		// packet goes out.
		int updateCount = PhoneAddressManager.Instance.isNewPhoneBook();
		if( updateCount == 0 && gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == 1 ) {
			Debug.Log("MyInfoSocketProcess:connectedForSyncAddressReady, updateCount == 0");
			ResetConnection();
			return;
		}

		int transmitCnt = 0;
		if(updateCount>0)
		{
			// Ceiling of updateCount / 50: 120 gives 119 / 50 = 2, plus 1 = 3 blocks; 50 gives 0 +
			// 1 = 1; 0 stays 0, which is still sent when sync was off.
			transmitCnt = (updateCount-1) / 50;
			transmitCnt++;
		}
		outPacket.nTRANSMITCNT = transmitCnt;
		outPacket.send();
	}

	private void _rec_Info_SyncAddressReady()		// SERV.INFO_SYNCADDRESSREADY
	{
		R_INFO_SYNCADDRESSREADY recvPacket = new R_INFO_SYNCADDRESSREADY(m_bytebuffer);

		// The block count is recomputed here with the same ceiling and becomes the limit for
		// Update's block uploads.
		int updateCount = PhoneAddressManager.Instance.GetNewPhoneDataCount();
		int transmitCnt = 0;
		if(updateCount>0)
		{
			transmitCnt = (updateCount-1) / 50;
			transmitCnt++;
		}

		PANEL_Progressing.Instance.EnableWindow(LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_TITLE), LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_MSG));
		nTransmitCnt = transmitCnt;
		bAddressSendStart = true;
		// The first block goes out half a second after this reply, and Update schedules the rest.
		fSendAddressTime = Time.time + 0.5f; //스케줄러 시간 얻기....
		nSendAddressIdx = 0;
	}

	private void ClosePhoneSyncMessage( int id ) {
		PANEL_Progressing.Instance.EnableWindow(false);
	}

	private void _rec_Info_SyncAddressOk()		// SERV.INFO_SYNCADDRESSOK
	{
		R_INFO_SYNCADDRESSOK recvPacket = new R_INFO_SYNCADDRESSOK(m_bytebuffer);
		// Options from the reply replace the stored ones so the sync state seen by
		// connectedForSyncAddressReady is current.
		gPTBuffer.INFO_CONNECT.stMYOPTION = recvPacket.stMYOPTION;
		
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szSUCCESSMSG, false);
		PANLoading.Instance.EnableWindow(false);
		PANEL_Progressing.Instance.EnableWindow(false);

		if(PANEL_Linkage.Instance.isEnable()) {
			PANEL_Linkage.Instance.RefreshOpenWindow();
		}
		// Sync is finished, so the connection is closed and pending senders are cleared.
		ResetConnection();
	}
	//----------------------------------------------------------------------
	public void PP_InetrWork(int provide, string id, string pw)
	{
		provideCode = provide;
		provideID = id;
		providePW = pw;

		if( isReadyConnection() ) {
			connectedForInetrWork(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForInetrWork);
			OnQA_InetrWork(QA_ACK.YES);
		}
	}

	private void OnQA_InetrWork(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_InetrWork);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForInetrWork);
		}
	}
	
	private void connectedForInetrWork(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForInetrWork, call event ...");

		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForInetrWork);
		}

		S_INFO_INTERWORK outPacket = new S_INFO_INTERWORK();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;
		outPacket.nPROVIDECODE = provideCode;
		outPacket.szPROVIDEID = provideID;
		outPacket.szPROVIDEPWD = providePW;
		outPacket.szGAMECODE = gPTBuffer.GetGameCode();
		outPacket.send();
		Debug.Log("Send S_INFO_INTERWORK , nPROVIDECODE = " + provideCode);
	}

	private void _rec_Info_InterWork()		// SERV.INFO_INTERWORK
	{
		R_INFO_INTERWORK recvPacket = new R_INFO_INTERWORK(m_bytebuffer);
		// Both profile and options are replaced from the reply.
		gPTBuffer.INFO_CONNECT.stMYINFO = recvPacket.stMYPROFILE;
		gPTBuffer.INFO_CONNECT.stMYOPTION = recvPacket.stMYOPTION;
		PANLoading.Instance.EnableWindow(false);

		if(gPTBuffer.bFacebookLogin)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}

		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szSUCCESSMSG);

		if(PANEL_Linkage.Instance.isEnable()) {
			if(PANEL_Linkage.Instance.RefreshOpenWindow()) {
				//set Waitting...
			}
		}
		else {
			//double setting..
		}		
	}
	//----------------------------------------------------------------------
	// 핸드폰 인증 시도 및 시도 횟수 계산.
	public void PP_ReqAuthPhoneReady(string szPhoneNum, string szCode) {
		// authCode is kept because the reply handler compares the echoed code against it.
		authPhoneNum = szPhoneNum;
		authCode = szCode;

		if(isReadyConnection()) {
			connectedForReqAuthPhoneReady(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForReqAuthPhoneReady);
			OnQA_ReqAuthPhoneReady(QA_ACK.YES);
		}
	}

	private void OnQA_ReqAuthPhoneReady(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhoneReady);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqAuthPhoneReady);
		}
	}
	
	private void connectedForReqAuthPhoneReady(bool bRealeaseEvent) {
		
		Debug.Log("MyInfoSocketProcess:connectedForReqAuthPhoneReady, call event ...");
		
		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqAuthPhoneReady);
		}
		
		S_INFO_REQAUTHPHONEREADY outPacket = new S_INFO_REQAUTHPHONEREADY();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;
		outPacket.szPHONENUM = authPhoneNum;
		outPacket.szAUTHNUM = authCode;
		outPacket.send();
		Debug.Log("Send S_INFO_REQAUTHPHONEREADY ... szPHONENUM=" + authPhoneNum);
	}

	private void _rec_Info_ReqAuthPhoneReady()	// SERV.INFO_REQAUTHPHONEREADY
	{
		R_INFO_REQAUTHPHONEREADY recvPacket = new R_INFO_REQAUTHPHONEREADY(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// Success needs a nonzero nISSUCCESS and an echoed szAUTHNUM equal to the code sent;
		// otherwise the result message is shown and the repeat button is disabled.
		if(recvPacket.nISSUCCESS == 0 || !recvPacket.szAUTHNUM.Equals(authCode) ) {
			PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szRESULTMSG);
			PANEL_PhoneConfirm.Instance.EnableRepeateButton(false);
		}
		else {
			PANEL_PhoneConfirm.Instance.EnableRepeateButton(true);
		}
	}

	//----------------------------------------------------------------------
	public void PP_ReqAuthPhone(string szCode) {
		// Replaces the code stored by the ready step.
		authCode = szCode;
			
		if(isReadyConnection()) {
			connectedForReqAuthPhone(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForReqAuthPhone);
			OnQA_ReqAuthPhone(QA_ACK.YES);
		}
	}
		
	private void OnQA_ReqAuthPhone(QA_ACK ack) {
		if(ack == QA_ACK.YES) {
			if(!ReadyConnection()) {
				PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhone);
			}
		}
		else {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqAuthPhone);
		}
	}
		
	private void connectedForReqAuthPhone(bool bRealeaseEvent) {
			
		Debug.Log("MyInfoSocketProcess:connectedForReqAuthPhone, call event ...");
			
		if(bRealeaseEvent) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForReqAuthPhone);
		}
			
		S_INFO_REQAUTHPHONE outPacket = new S_INFO_REQAUTHPHONE();
		outPacket.szID = gPTBuffer.szLoginID;
		outPacket.szSID = gPTBuffer.szLoginPW;
		outPacket.nLANG = (int)gPTBuffer.curLanguage;
		outPacket.szAUTHNUM = authCode;
		outPacket.szGAMECODE = gPTBuffer.GetGameCode();
		outPacket.send();
		Debug.Log("Send S_INFO_REQAUTHPHONE ...");
	}
		
	private void _rec_Info_ReqAuthPhone()	// SERV.INFO_REQAUTHPHONE
	{
		R_INFO_REQAUTHPHONE recvPacket = new R_INFO_REQAUTHPHONE(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szRESULTMSG);

		// The result message is shown in every case; only nISSUCCESS 1 completes authentication.
		if(recvPacket.nISSUCCESS == 1) {
			PANEL_PhoneConfirm.Instance.AuthCompleted();
		}
	}
	//----------------------------------------------------------------------

	//PAUSE FUNC - ANDROID
	void OnApplicationPause(bool bPause) {
		// Only resume is handled; pausing returns at once.
		if(bPause)
			return;

		if(gPTBuffer.isPlatformAndroid()) {
			// On Android the saved user resolution is applied again in full screen after resume.
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}

		if(gPTBuffer.isPlatformAndroid()) {
			JavaCallTest.Instance.activity.Call("callTest", new object[]{"screen set"});
		}

	}

}
