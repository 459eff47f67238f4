using UnityEngine;
using System;

public class FriendsSocketProcess : MonoBehaviour
{
	private const int eventMaxLimited = 1024;
	private const uint ActiveMainHomeScene	= (1 << 0);

	public static FriendsSocketProcess Instance;

	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;

	ProtocolEventCall[] ptFunc;

	int[] m_iData;
	ByteBuffer[] m_bytebuffer;

	bool reConnectServer;
	float reConnectTick;

	string userInfoReqID;
	int currentReqPage;
	string sendMsgToID;
	string sendMsgToNick;
	int sendMsgType;
	string sendMsgMessage;
	int sendMsgHIdx;
	int sendMsgLIdx;
	int blockFriendIsFriend;
	stINFO_BLOCKFRIEND blockFriendInfo;
	int blockFriendType;
	string searchNickName;
	string sendLikeToID;
	int provideCode;
	string provideID;
	string providePW;
	int nCheckChannelNo;

	uint ActiveSceneChange;
	bool bSocketProcessEnable;

	void Awake()
	{
		Instance = this;
		ActiveSceneChange = 0;
		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];

		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];

		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate();
	}

	void Start()
	{
	}

	bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		// Handler slots are indexed relative to IK.GCIK_END, so a protocol ID of GCIK_END maps to
		// slot 0 and GCIK_END+1023 to slot 1023. Anything outside that window is rejected here and
		// never registered.
		index -= (int)IK.GCIK_END;
		if (index<0 || index>=eventMaxLimited) {
			Debug.Log("FriendsSocketProcess:SetPEHandler, #ERROR index = "+index);
			return false;
		}

		ptFunc[index] = pEvent;
		return true;
	}

	void InitializeDelegate() {

		for(int i=0; i<FriendsSocketProcess.eventMaxLimited; i++) {
			ptFunc[i] = null;
		}

		SetPEHandler((int)IK.R_INFO_CONNECTED, _rec_Connected);
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND, _rec_ConnectEnd);

		SetPEHandler((int)IK.R_INFO_REQERR, _rec_ReqError);

		SetPEHandler((int)IK.R_INFO_MSGLISTREQ, _rec_Info_MsgListReq);
		SetPEHandler((int)IK.R_INFO_SENDMESSAGE, _rec_Info_SendMessage);
		SetPEHandler((int)IK.R_INFO_DELMESSAGE, _rec_Info_DelMessage);
		SetPEHandler((int)IK.R_INFO_USERINFOREQ, _rec_Info_UserInfoReq);
		SetPEHandler((int)IK.R_INFO_FRIENDLISTREQ, _rec_Info_FriendListReq);
		SetPEHandler((int)IK.R_INFO_FRIENDLISTADD, _rec_Info_FriendListAdd);
		SetPEHandler((int)IK.R_INFO_BLOCKLISTREQ, _rec_Info_BlockListReq);
		SetPEHandler((int)IK.R_INFO_BLOCKFRIEND, _rec_Info_BlockFriend);
		SetPEHandler((int)IK.R_INFO_FINDFRIEND, _rec_Info_FindFriend);
		SetPEHandler((int)IK.R_INFO_SENDUSERLIKE, _rec_Info_SendUserLike);
		SetPEHandler((int)IK.R_INFO_CHECKINCHANNEL, _rec_Info_CheckInChannel);

		SetPEHandler((int)IK.R_INFO_FBINVITEINFO, _rec_Info_FBInviteInfo);
		SetPEHandler((int)IK.R_INFO_USERGOLDGIFTREQ, _rec_Info_UserGoldGiftReq);
		SetPEHandler((int)IK.R_INFO_FBCASESHAREINFOREQ, _rec_Info_FBCaseShareInfoReq);
		SetPEHandler((int)IK.R_INFO_FBCASESHAREREWARD, _rec_Info_FBCaseShareReward);
	}

	void Update()
	{
		// While a reconnect is pending, normal packet processing is suspended. The 0.3 s countdown
		// set by reConnection must run out before Connect is attempted, and only one attempt is
		// made.
		if (reConnectServer) {
			reConnectTick -= Time.deltaTime;
			if (reConnectTick > 0) return;

			reConnectServer = false;
			Debug.Log("reConnecting...ip="+gPTBuffer.stMyInfo.szHostIp+", port="+gPTBuffer.stMyInfo.nPort);
			// On failure, processing is re-enabled and the loading window is closed so the user
			// sees the error box. On success, control passes to the lobby scene.
			if (GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort) == false) {
				bSocketProcessEnable = true;
				Debug.Log("reConnecting...failed !!!");
				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT));
			}
			else {
				Debug.Log("reConnecting...success !!! ");
				gPTBuffer.SceneLobby();
			}
			return;
		}

		if (GameSocket.isActive && bSocketProcessEnable) {
			SocketProcess();
		}
	}

	void SocketProcess()
	{
		// At most 10 packets are dispatched per frame, so a burst cannot stall a frame. Packets
		// beyond that wait in GameSocket for the next Update.
		for (int loop = 0; loop < 10; loop++) {
			// This is re-checked on every iteration because a handler may close the socket
			// (_rec_ConnectEnd) or start a reconnect part-way through the batch.
			if (!GameSocket.isActive || !bSocketProcessEnable) return;

			// m_iData and m_bytebuffer are reused for every packet. Handlers must parse
			// m_bytebuffer right away, before the next GetPacket overwrites it.
			if (!GameSocket.GetPacket(m_iData, m_bytebuffer)) return;

			// This uses the same offset as SetPEHandler, so a received ID lands on the slot it was
			// registered under. An out-of-range ID stops this frame's batch instead of skipping
			// the packet.
			int index = (m_iData[0] - (int)IK.GCIK_END);
			if (index < 0 || index >= FriendsSocketProcess.eventMaxLimited) {
				Debug.Log("FriendsSocketProcess:SocketProcess, #ERROR ID="+m_iData[0]);
				return;
			}
			else if (ptFunc[index] != null) {
				ptFunc[index]();
			}
			else {
				IK ik = (IK)(m_iData[0]);
				Debug.Log("SOCKET : IK.CODE = " + ik + ",  have no func");
			}
		}
	}

	void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");
		if (OnConnectedEvent != null) {
			OnConnectedEvent(true);
		}
	}

	void _rec_ConnectEnd()
	{
		Debug.Log ("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End ();

		// The scene change is deferred until the server closes the connection. GotoSceneMainHome
		// only switches immediately when no connection is open.
		if (ActiveSceneChange != 0) {
			bSocketProcessEnable = true;

			// ActiveSceneChange is a bit mask of pending scene moves. Only ActiveMainHomeScene is
			// tested here, and the mask is never cleared in this class.
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0) {
				gPTBuffer.SceneMainHome();
			}
		}
	}

	void _rec_ReqError()
	{
		R_INFO_REQERR r = new R_INFO_REQERR(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		// Error code 2 marks the message box so that its close action returns to login. The
		// server's message text is still shown afterwards in every case.
		if (r.nERRCODE == 2) { // 중복 로그인.
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		PANMsgBox.Instance.MessageBox(string.Empty, r.szERRMSG);
	}

	public void DestroyConnect()
	{
		GameSocket.End ();
	}

	public bool isReadyConnection()
	{
		return (GameSocket.isActive) ? true:false;
	}

	public bool ReadyConnection()
	{
		if (GameSocket.isActive) return true;

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if (GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort) == false) {
			PANLoading.Instance.EnableWindow(false);
			return false;
		}
		return true;
	}

	public void ResetConnection()
	{
		// Dropping all subscribers discards every request still waiting for a connection.
		OnConnectedEvent = null;
		if (GameSocket.isActive) {
			GameSocket.End();
		}
	}

	public void GotoSceneMainHome()
	{
		GameLobbySocketProcess.nQuickJoinRoomNo = 0;

		// With a live socket, the scene change waits for CONNECTEDEND, so this only sets the flag
		// below.
		if (isReadyConnection() == false) {
			gPTBuffer.SceneMainHome();
		}

		ActiveSceneChange = ActiveSceneChange | ActiveMainHomeScene;
	}

	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log ("reConnection, ip="+pIP + ", Port="+nPort+", ChNo="+nCh_No);
		gPTBuffer.stMyInfo.szHostIp = pIP;
		gPTBuffer.stMyInfo.nPort = nPort;
		gPTBuffer.stMyInfo.nChannel = nCh_No;

		PANLoading.Instance.EnableShow (LOADING_TYPE.CONNECTING, true);

		// The delay lets the loading window shown above appear before Update makes the blocking
		// Connect call.
		reConnectTick = 0.3f;
		reConnectServer = true;
	}

	////////////////////////////////////////////////////////////////
	// FriendListReq
	// 
	public void PP_FriendListReq()
	{
		// Every PP_ request follows one pattern. If connected, it sends now with bRealeaseEvent
		// false, so nothing is unsubscribed. Otherwise it subscribes the send routine to
		// OnConnectedEvent and starts connecting. _rec_Connected then fires the send with true so
		// that it unsubscribes itself.
		if (isReadyConnection()) {
			connectedForFriendListReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFriendListReq);
			OnQA_FriendListReq(QA_ACK.YES);
		}
	}
	
	void OnQA_FriendListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFriendListReq;
			return;
		}

		// If connecting fails, the user is offered a retry that loops back into this method.
		// Answering no removes the pending subscription, so a later connection does not send a
		// stale request.
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FriendListReq);
		}
	}
	
	void connectedForFriendListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForFriendListReq, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFriendListReq;
		}

		S_INFO_FRIENDLISTREQ pkINFO= new S_INFO_FRIENDLISTREQ (); 
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FRIENDLISTREQ ...");
		
	}
	
	void _rec_Info_FriendListReq()
	{
		R_INFO_FRIENDLISTREQ r = new R_INFO_FRIENDLISTREQ(m_bytebuffer );
		
		PANLoading.Instance.EnableWindow(false);

		// Two bubble passes over the list. The first moves connected friends (nISCONNECTED 1)
		// ahead of offline ones. The second moves, within the connected block, friends playing
		// this GAMECODE ahead of those in other games. For example, [off, on/other, on/this]
		// becomes [on/this, on/other, off].
		if (r.lFRIENDLIST.Count>1) {
			for (int i=0; i<r.lFRIENDLIST.Count; i++) {
				for (int j=0; j<r.lFRIENDLIST.Count-1; j++) {
					if (r.lFRIENDLIST[j].stCONNECTINFO.nISCONNECTED == 0 &&
					    r.lFRIENDLIST[j+1].stCONNECTINFO.nISCONNECTED == 1) {
						stINFO_FRIENDINFO tempInfo = r.lFRIENDLIST[j];
						r.lFRIENDLIST[j] = r.lFRIENDLIST[j+1];
						r.lFRIENDLIST[j+1] = tempInfo;
					}
				}
			}

			for (int i=0; i<r.lFRIENDLIST.Count; i++) {
				for (int j=0; j<r.lFRIENDLIST.Count-1; j++) {
					// int.Parse throws if szCURGAMECODE is not numeric. It is only reached when
					// both neighbours are connected, because && short-circuits.
					if (r.lFRIENDLIST[j].stCONNECTINFO.nISCONNECTED == 1 &&
					    r.lFRIENDLIST[j+1].stCONNECTINFO.nISCONNECTED == 1 &&
					    int.Parse(r.lFRIENDLIST[j].stCONNECTINFO.szCURGAMECODE) != gPTBuffer.GAMECODE &&
					    int.Parse(r.lFRIENDLIST[j+1].stCONNECTINFO.szCURGAMECODE) == gPTBuffer.GAMECODE) {
						stINFO_FRIENDINFO tempInfo = r.lFRIENDLIST[j];
						r.lFRIENDLIST[j] = r.lFRIENDLIST[j+1];
						r.lFRIENDLIST[j+1] = tempInfo;
					}
				}
			}
		}
		
		Debug.Log ("R_INFO_FRIENDLISTREQ, count = "+r.lFRIENDLIST.Count);

		FriendsCatalogOfFriends.Instance.AddInfos(r, true);
	}

	void _rec_Info_FriendListAdd()
	{
		R_INFO_FRIENDLISTADD r = new R_INFO_FRIENDLISTADD( m_bytebuffer );
		
		Debug.Log ("R_INFO_FRIENDLISTADD, name=" + r.stFRIEND.stFRIENDPROFILE.szNICK);

		FriendsCatalogOfFriends.Instance.AddInfo(r.stFRIEND, FriendsCatalogOfFriends.Instance.isFocus());
	}

	
	////////////////////////////////////////////////////////////////
	// MessageListReq
	// 
	public void PP_MsgListReq()
	{
		if (isReadyConnection()) {
			connectedForMsgListReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForMsgListReq);
			OnQA_MsgListReq(QA_ACK.YES);
		}
	}
	
	void OnQA_MsgListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForMsgListReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MsgListReq);
		}
	}
	
	void connectedForMsgListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForMsgListReq, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForMsgListReq;
		}
		
		S_INFO_MSGLISTREQ pkINFO= new S_INFO_MSGLISTREQ ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;

		// Paging always restarts at page 1 and the catalog is cleared. _rec_Info_MsgListReq then
		// requests each further page in turn until currentReqPage reaches nPAGECNT.
		currentReqPage = 1;
		pkINFO.nREQPAGE = currentReqPage;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_MSGLISTREQ ... nREQPAGE =  " + currentReqPage);
		FriendsCatalogOfMessage.Instance.ResetContents(true);
	}

	void _rec_Info_MsgListReq()
	{
		R_INFO_MSGLISTREQ r = new R_INFO_MSGLISTREQ(m_bytebuffer);

		Debug.Log ("R_INFO_MSGLISTREQ, count = "+r.lMESSAGELIST.Count);

		if (r.lMESSAGELIST.Count > 0) {
			FriendsCatalogOfMessage.Instance.AddInfos(r, true);
		}

		// Pages are fetched one at a time, each request sent from the previous reply. The loading
		// window stays up and the message count is set only after the last page. If nPAGECNT is 0
		// or 1, that happens on the first reply.
		if (currentReqPage < r.nPAGECNT) {
			S_INFO_MSGLISTREQ pkINFO= new S_INFO_MSGLISTREQ ();
			pkINFO.szID = gPTBuffer.szLoginID;
			pkINFO.szSID = gPTBuffer.szLoginPW;
			pkINFO.nLANG = (int)gPTBuffer.curLanguage;

			currentReqPage ++;
			pkINFO.nREQPAGE = currentReqPage;
			pkINFO.send(); 

			Debug.Log ("Send S_INFO_MSGLISTREQ ... nREQPAGE=" + currentReqPage + ", TotalPage=" + r.nPAGECNT);
		}
		else {
			PANLoading.Instance.EnableWindow(false);
			FriendsInterface.Instance.SetMessageCount(r.nMSGCNT);
		}
	}

	////////////////////////////////////////////////////////////////
	// SendMessage
	// 
	public void PP_SendMessage(string toID, string toNick, int mType, string msg, int hIdx, int lIdx)
	{
		// Arguments are stored in fields because, when not connected, the actual send happens
		// later from the connected event. A second call before then overwrites the pending values.
		sendMsgToID = toID;
		sendMsgToNick = toNick;
		sendMsgType = mType;
		sendMsgMessage = msg;
		sendMsgHIdx = hIdx;
		sendMsgLIdx = lIdx;

		if (isReadyConnection()) {
			connectedForSendMessage(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForSendMessage);
			OnQA_SendMessage(QA_ACK.YES);
		}
	}
	
	void OnQA_SendMessage(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForSendMessage;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendMessage);
		}
	}
	
	void connectedForSendMessage(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForSendMessage, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForSendMessage;
		}
		
		S_INFO_SENDMESSAGE2 pkINFO= new S_INFO_SENDMESSAGE2 ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szTOID = sendMsgToID;
		pkINFO.szTONICK = sendMsgToNick;
		pkINFO.nMSGTYPE = sendMsgType;
		pkINFO.szMSG = sendMsgMessage;
		pkINFO.nHMSGIDX = sendMsgHIdx;
		pkINFO.nLMSGIDX = sendMsgLIdx;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.nGAMECODENUM = gPTBuffer.GAMECODE;
		pkINFO.send(); 

		Debug.Log ("Send S_INFO_SENDMESSAGE2 ... nMSGTYPE =  " + sendMsgType);
	}
	
	void _rec_Info_SendMessage()
	{
		R_INFO_SENDMESSAGE r = new R_INFO_SENDMESSAGE(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage (r.szRESULTMSG, false);

		// Only message types 0 and 5 close the reply, view and profile windows after sending.
		// Other types leave them open.
		if (sendMsgType == 0 || sendMsgType == 5) {
			PANEL_MessageReply.Instance.EnableWindow(false);
			PANEL_MessageView.Instance.EnableWindow(false);
			PANEL_UserProfile.Instance.EnableWindow(false);
			PANEL_UserProfileB.Instance.EnableWindow(false);
			PANEL_UserProfileC.Instance.EnableWindow(false);
		}
	}

	void _rec_Info_DelMessage()
	{
		R_INFO_DELMESSAGE r = new R_INFO_DELMESSAGE( m_bytebuffer );

		Debug.Log ("R_INFO_DELMESSAGE, ...");
		PANLoading.Instance.EnableWindow(false);
		FriendsCatalogOfMessage.Instance.DeleteItem(r.nHMSGIDX, r.nLMSGIDX);
	}

	////////////////////////////////////////////////////////////////
	// UserInfoReq
	// 
	public void PP_UserInfoReq(string reqID)
	{
		userInfoReqID = reqID;

		if (isReadyConnection()) {
			connectedForUserInfoReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForUserInfoReq);
			OnQA_UserInfoReq(QA_ACK.YES);
		}
	}
	
	void OnQA_UserInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForUserInfoReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserInfoReq);
		}
	}
	
	void connectedForUserInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForUserInfoReq, call event ...");
		
		// This returns before unsubscribing, so with a null ID the handler stays attached to
		// OnConnectedEvent.
		if (userInfoReqID == null) {
			Debug.Log("FriendsSocketProcess:connectedForUserInfoReq, #ERROR userInfoReqID == null");
			return;
		}
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForUserInfoReq;
		}
		
		S_INFO_USERINFOREQ pkINFO= new S_INFO_USERINFOREQ ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szREQID = userInfoReqID;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_USERINFOREQ szReqID = " + userInfoReqID);
	}
	
	void _rec_Info_UserInfoReq()
	{
		R_INFO_USERINFOREQ r = new R_INFO_USERINFOREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);

		// GAMECODE selects the profile panel: 34 uses B, 35 uses C, and all others use the base
		// panel, which takes no extended info. _rec_Info_SendUserLike uses the same mapping.
		if (gPTBuffer.GAMECODE == 34) {
			PANEL_UserProfileB.Instance.EnableWindow(true);
			PANEL_UserProfileB.Instance.UpdateUserInfo(r.stUSERINFO, r.stUSERINFOEXT);
		}
		else if (gPTBuffer.GAMECODE == 35) {
			PANEL_UserProfileC.Instance.EnableWindow(true);
			PANEL_UserProfileC.Instance.UpdateUserInfo(r.stUSERINFO, r.stUSERINFOEXT);
		}
		else {
			PANEL_UserProfile.Instance.EnableWindow(true);
			PANEL_UserProfile.Instance.UpdateUserInfo(r.stUSERINFO);
		}
	}

	////////////////////////////////////////////////////////////////
	// BlockListReq
	// 
	public void PP_BlockListReq()
	{
		if (isReadyConnection()) {
			connectedForBlockListReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForBlockListReq);
			OnQA_BlockListReq(QA_ACK.YES);
		}
	}
	
	void OnQA_BlockListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForBlockListReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_BlockListReq);
		}
	}
	
	void connectedForBlockListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForBlockListReq, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForBlockListReq;
		}
		
		S_INFO_BLOCKLISTREQ pkINFO= new S_INFO_BLOCKLISTREQ ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_BLOCKLISTREQ ...");
	}
	
	void _rec_Info_BlockListReq()
	{
		R_INFO_BLOCKLISTREQ r = new R_INFO_BLOCKLISTREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		Debug.Log ("R_INFO_BLOCKLISTREQ, count = "+r.lBLOCKLIST.Count);
		FriendsCatalogOfBlock.Instance.AddInfos(r, true);
	}

	public void PP_BlockFriend(int nIsFriend, stINFO_LISTPROFILE stPROFILE, stINFO_FRIENDTYPE stFRIENDTYPE, int HIdx, int LIdx, int blockType)
	{
		if (stPROFILE == null) {
			Debug.Log("FriendsSocketProcess:PP_BlockFriend, #ERROR stPROFILE == null");
			return;
		}
		if (stFRIENDTYPE == null) {
			Debug.Log("FriendsSocketProcess:PP_BlockFriend, #ERROR stFRIENDTYPE == null");
			return;
		}

		blockFriendIsFriend = nIsFriend;

		// One stINFO_BLOCKFRIEND instance is reused across calls and sent by reference in
		// connectedForBlockFriend, so its fields reflect the latest call.
		if (blockFriendInfo == null) {
			blockFriendInfo = new stINFO_BLOCKFRIEND();
		}
		blockFriendInfo.stPROFILE = stPROFILE;
		blockFriendInfo.stFRIENDTYPE = stFRIENDTYPE;
		blockFriendInfo.nHIDX = HIdx;
		blockFriendInfo.nLIDX = LIdx;
		
		blockFriendType = blockType;

		if (isReadyConnection()) {
			connectedForBlockFriend(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForBlockFriend);
			OnQA_BlockFriend(QA_ACK.YES);
		}
	}

	void OnQA_BlockFriend(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForBlockFriend;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_BlockFriend);
		}
	}

	void connectedForBlockFriend(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForBlockFriend, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForBlockFriend;
		}
		
		S_INFO_BLOCKFRIEND pkINFO= new S_INFO_BLOCKFRIEND ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.nISFRIEND = blockFriendIsFriend;
		pkINFO.stBLOCKFRIEND = blockFriendInfo;
		pkINFO.nBLOCKTYPE = blockFriendType;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_BLOCKFRIEND, nBLOCKTYPE="+pkINFO.nBLOCKTYPE+", HIDX="+blockFriendInfo.nHIDX+", LIDX="+blockFriendInfo.nLIDX);
	}
	
	void _rec_Info_BlockFriend()
	{
		R_INFO_BLOCKFRIEND r = new R_INFO_BLOCKFRIEND(m_bytebuffer);
		
		PANEL_ScrollMessage.Instance.ShowMessage (r.szRESULTMSG, false);
		PANLoading.Instance.EnableWindow(false);
		if (r.nISSUCCESS == 1) {
			// nBLOCKTYPE 0 removes the friend from the friend list, and only when that list has
			// focus. Any other value removes the entry from the block list, and only if that list
			// is not empty.
			if (r.nBLOCKTYPE == 0) { // Block에 넣기 처리.
				if (FriendsCatalogOfFriends.Instance.isFocus()) {
					FriendsCatalogOfFriends.Instance.DeleteItem(r.stBLOCKFRIEND.stPROFILE.szID);
				}
				else if (FriendsCatalogOfMessage.Instance.isFocus()) {
				}
			}
			else { // Block 풀기 처리.
				if (FriendsCatalogOfBlock.Instance.GetBlockListCount() > 0) {
					Debug.Log ("R_INFO_BLOCKFRIEND, unblock name = "+r.stBLOCKFRIEND.stPROFILE.szID);
					FriendsCatalogOfBlock.Instance.DeleteItem(r.stBLOCKFRIEND.stPROFILE.szID);
				}
			}
		}
	}
	
	////////////////////////////////////////////////////////////////
	// FindFriend
	// 
	public void PP_FindFriend(string searchName)
	{
		searchNickName = searchName;

		if (isReadyConnection()) {
			connectedForFindFriend(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFindFriend);
			OnQA_FindFriend(QA_ACK.YES);
		}
	}
	
	void OnQA_FindFriend(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFindFriend;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FindFriend);
		}
	}
	
	void connectedForFindFriend(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForFindFriend, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFindFriend;
		}
		
		S_INFO_FINDFRIEND pkINFO= new S_INFO_FINDFRIEND ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.szSEARCHNICK = searchNickName;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FINDFRIEND szSEARCHNICK = " + searchNickName);
	}
	
	void _rec_Info_FindFriend()
	{
		R_INFO_FINDFRIEND r = new R_INFO_FINDFRIEND(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_FindFriend.Instance.UpdateInfos(r);
	}

	public void PP_SendLikeReq(string toID)
	{
		sendLikeToID = toID;

		if (isReadyConnection()) {
			connectedForSendLikeReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForSendLikeReq);
			OnQA_SendLikeReq(QA_ACK.YES);
		}
	}
	
	void OnQA_SendLikeReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForSendLikeReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendLikeReq);
		}
	}
	
	void connectedForSendLikeReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForSendLikeReq, call event ...");
		
		if (sendLikeToID == null) {
			Debug.Log("FriendsSocketProcess:connectedForSendLikeReq, #ERROR sendLikeToID == null");
			return;
		}
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForSendLikeReq;
		}
		
		S_INFO_SENDUSERLIKE pkINFO= new S_INFO_SENDUSERLIKE ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szREQID = sendLikeToID;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_SENDUSERLIKE szReqID = " + sendLikeToID);
	}
	
	void _rec_Info_SendUserLike()
	{
		R_INFO_SENDUSERLIKE r = new R_INFO_SENDUSERLIKE(m_bytebuffer);
		
		Debug.Log("R_INFO_SENDUSERLIKE, nISSUCCESS="+r.nISSUCCESS);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage (r.szRESULTMSG, false);

		if (gPTBuffer.GAMECODE == 34) {
			if (r.nISSUCCESS == 1) {
				PANEL_UserProfileB.Instance.LikeCountInc();
			}
		}
		else if (gPTBuffer.GAMECODE == 35) {
			if (r.nISSUCCESS == 1) {
				PANEL_UserProfileC.Instance.LikeCountInc();
			}
		}
		else {
			if (r.nISSUCCESS == 1) {
				PANEL_UserProfile.Instance.LikeCountInc();
			}
		}
	}

	public void PP_ChannelCheckIn(int nChNo)
	{
		nCheckChannelNo = nChNo;
		if (isReadyConnection()) {
			connectedForChannelCheckIn(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForChannelCheckIn);
			OnQA_ChannelCheckIn(QA_ACK.YES);
		}
	}
	
	void OnQA_ChannelCheckIn(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForChannelCheckIn;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ChannelCheckIn);
		}
	}
	
	void connectedForChannelCheckIn(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForChannelCheckIn, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForChannelCheckIn;
		}
		
		S_INFO_CHECKINCHANNEL pkINFO= new S_INFO_CHECKINCHANNEL ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.nCHNO = nCheckChannelNo;
		pkINFO.send(); 
		
		Debug.Log ("Send connectedForChannelCheckIn chNo = " + pkINFO.nCHNO);
	}
	
	void _rec_Info_CheckInChannel()
	{
		R_INFO_CHECKINCHANNEL r = new R_INFO_CHECKINCHANNEL(m_bytebuffer);

		// A successful check-in hands the returned host, port and channel to reConnection, which
		// stores them in stMyInfo and reconnects on a later frame. The loading window stays up
		// until Update finishes.
		if (r.nISSUCCESS == 1) {
			reConnection(r.szIP, r.nPORT, r.nCHNO);
		}
		else {
			PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage (r.szERRMSG, false);
		}
	}

	////////////////////////////////////////////////////////////////
	// FBInviteInfo
	// 
	public void PP_FBInviteInfo()
	{
		if (isReadyConnection()) {
			connectedForFBInviteInfo(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFBInviteInfo);
			OnQA_FBInviteInfo(QA_ACK.YES);
		}
	}

	void OnQA_FBInviteInfo(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFBInviteInfo;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteInfo);
		}
	}
	
	void connectedForFBInviteInfo(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteInfo, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFBInviteInfo;
		}
		
		S_INFO_FBINVITEINFO pkINFO= new S_INFO_FBINVITEINFO ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.szFACEBOOKIDNO = FB.UserId;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FBINVITEINFO ...");
	}
	
	void _rec_Info_FBInviteInfo()
	{
		R_INFO_FBINVITEINFO r = new R_INFO_FBINVITEINFO(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		PANEL_Recommend.Instance.UpdateFacebookUI(r.lINVITELIST, false);
	}

	////////////////////////////////////////////////////////////////
	// FBInviteCount
	// 
	public void PP_FBInviteCount()
	{
		if (isReadyConnection()) {
			connectedForFBInviteCount(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFBInviteCount);
			OnQA_FBInviteCount(QA_ACK.YES);
		}
	}
	
	void OnQA_FBInviteCount(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFBInviteCount;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteCount);
		}
	}
	
	void connectedForFBInviteCount(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteCount, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFBInviteCount;
		}
		
		S_INFO_FBINVITECOUNT pkINFO= new S_INFO_FBINVITECOUNT ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.nINVITECNT = PANEL_Recommend.Instance.Get_FBInviteCnt ();
		pkINFO.szFACEBOOKIDNO = FB.UserId;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FBINVITECOUNT ...");
	}

	////////////////////////////////////////////////////////////////
	// UserGoldGiftReq
	// 
	public void PP_UserGoldGiftReq()
	{
		if (isReadyConnection()) {
			connectedForUserGoldGiftReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForUserGoldGiftReq);
			OnQA_UserGoldGiftReq(QA_ACK.YES);
		}
	}
	
	void OnQA_UserGoldGiftReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForUserGoldGiftReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserGoldGiftReq);
		}
	}
	
	void connectedForUserGoldGiftReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForUserGoldGiftReq, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForUserGoldGiftReq;
		}
		
		S_INFO_USERGOLDGIFTREQ pkINFO = new S_INFO_USERGOLDGIFTREQ ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		pkINFO.nRANKREFRESH = 0; // 랭킹 재집계는 필요없다.
		long sendGold = PANEL_GiftGoldConfirm.Instance.Get_GiftGold();
		// The 64-bit amount is split into high and low halves for the packet. The server is
		// expected to recombine them as (H << 32) | L.
		pkINFO.nSENDGOLD_H = gPTBuffer.__HI(sendGold);
		pkINFO.nSENDGOLD_L = gPTBuffer.__LOW(sendGold);
		pkINFO.szTOID = PANEL_GiftGoldConfirm.Instance.Get_ToId();
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_USERGOLDGIFTREQ ...");
	}
	
	void _rec_Info_UserGoldGiftReq()
	{
		R_INFO_USERGOLDGIFTREQ r = new R_INFO_USERGOLDGIFTREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage (r.szRESULTMSG, false);
	}

	////////////////////////////////////////////////////////////////
	// FBCaseShareInfoReq
	// 
	public void PP_FBCaseShareInfoReq()
	{
		if (isReadyConnection()) {
			connectedForFBCaseShareInfoReq(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFBCaseShareInfoReq);
			OnQA_FBCaseShareInfoReq(QA_ACK.YES);
		}
	}
	
	void OnQA_FBCaseShareInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFBCaseShareInfoReq;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBCaseShareInfoReq);
		}
	}
	
	void connectedForFBCaseShareInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBCaseShareInfoReq, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFBCaseShareInfoReq;
		}
		
		S_INFO_FBCASESHAREINFOREQ pkINFO= new S_INFO_FBCASESHAREINFOREQ ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		// A missing FBShareManager sends index 0 here. The reward request below calls it without a
		// null check.
		long idx = (FBShareManager.Instance != null) ? FBShareManager.Instance.Get_FBMessageIdx() : 0;
		pkINFO.nMSGIDX_H = gPTBuffer.__HI(idx);
		pkINFO.nMSGIDX_L = gPTBuffer.__LOW(idx);
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FBCASESHAREINFOREQ ...");
	}
	
	void _rec_Info_FBCaseShareInfoReq()
	{
		R_INFO_FBCASESHAREINFOREQ r = new R_INFO_FBCASESHAREINFOREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		if (FBShareManager.Instance != null) {
			FBShareManager.Instance.Set_FBInfoCaseSharePacket(r);
		}
	}

	////////////////////////////////////////////////////////////////
	// FBCaseShareReward
	// 
	public void PP_FBCaseShareReward()
	{
		if (isReadyConnection()) {
			connectedForFBCaseShareReward(false);
		}
		else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForFBCaseShareReward);
			OnQA_FBCaseShareReward(QA_ACK.YES);
		}
	}
	
	void OnQA_FBCaseShareReward(QA_ACK ack)
	{
		if (ack != QA_ACK.YES) {
			OnConnectedEvent -= connectedForFBCaseShareReward;
			return;
		}
		
		if (!ReadyConnection()) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBCaseShareReward);
		}
	}
	
	void connectedForFBCaseShareReward(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBCaseShareReward, call event ...");
		
		if (bRealeaseEvent == true) {
			OnConnectedEvent -= connectedForFBCaseShareReward;
		}
		
		long idx = FBShareManager.Instance.Get_FBMessageIdx();
		S_INFO_FBCASESHAREREWARD pkINFO= new S_INFO_FBCASESHAREREWARD ();
		pkINFO.szID = gPTBuffer.szLoginID;
		pkINFO.szSID = gPTBuffer.szLoginPW;
		pkINFO.nLANG = (int)gPTBuffer.curLanguage;
		pkINFO.szGAMECODE = gPTBuffer.GetGameCode();
		// This value is overwritten by FB.UserId further down, so FB.UserId is what gets sent.
		pkINFO.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
		pkINFO.nMSGIDX_H = gPTBuffer.__HI(idx);
		pkINFO.nMSGIDX_L = gPTBuffer.__LOW(idx);
		pkINFO.szCASECD = FBShareManager.Instance.Get_CasecdForInfo();
		pkINFO.szFACEBOOKIDNO = FB.UserId;
		pkINFO.send(); 
		
		Debug.Log ("Send S_INFO_FBCASESHAREREWARD ...");
	}
	
	void _rec_Info_FBCaseShareReward()
	{
		R_INFO_FBCASESHAREREWARD r = new R_INFO_FBCASESHAREREWARD(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		if (PANEL_ScrollMessage.Instance != null) {
			PANEL_ScrollMessage.Instance.ShowMessage (r.szRESULTMSG, false);
		}
	}

	void OnApplicationPause(bool bPause)
	{
		// Only the resume case is handled. On Android, the saved screen resolution is reapplied
		// and a native call is made.
		if (bPause) return;
		
		if (gPTBuffer.isPlatformAndroid()) Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		
		if (gPTBuffer.isPlatformAndroid()) {
			JavaCallTest.Instance.activity.Call("callTest", "screen set");
		}
	}

}
