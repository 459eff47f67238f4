using System;
using System.Collections.Generic;
using UnityEngine;
public class MainHomeSocketProcess : MonoBehaviour {
	private const int eventMaxLimited = 1024;
	private const int ProtocolEventBase = 4000;
	private const uint ActiveMyInfoScene = 1;
	private const uint ActiveFriendsScene = 2;
	private const uint ActiveShopScene = 4;
	private const uint ActiveNewsScene = 8;
	private const uint ActiveOptionScene = 16;
	private const uint ActiveOtherGamesScene = 32;
	private const uint ActiveLoginScene = 64;
	public static bool bNeedActivityCheck = false;
	
	private ProtocolEventCall[] ptFunc;
	private int[]				m_iData;
	private ByteBuffer[]		m_bytebuffer;
	
	private bool	reConnectServer;
	private float	reConnectTick;
	private stINFO_USERINFO tempUserInfo = new stINFO_USERINFO();
	private stINFO_USERINFOEXT tempUserInfoExt = new stINFO_USERINFOEXT();
	private List<stINFO_INTEGER> tempIntegerList = new List<stINFO_INTEGER>();
	private List<stINFO_STRING> tempStringList = new List<stINFO_STRING>();
	private stINFO_INTEGER tempInteger = new stINFO_INTEGER();
	private stINFO_INTEGER tempInteger2 = new stINFO_INTEGER();
	private string	sendGoldToID;
	private int		sendGoldCount;
	private string	userInfoReqID;
	private string	IAP_productID;
	private string	IAP_purchaseID;
	private string	sendLikeToID;
	private int		goldReceiveHIdx;
	private int		goldReceiveLIdx;
	private int		goldReceiveType;
	private string	sendMsgToID;
	private string	sendMsgToNick;
	private int		sendMsgType;
	private string	sendMsgMessage;
	private int		sendMsgHIdx;
	private int		sendMsgLIdx;
	private int		provideCode;
	private string	provideID;
	private string	providePW;
	private string	authPhoneNum;
	private string	authCode;
	private int		newPhonebookCount;
	private int		nCheckChannelNo;
	private uint	ActiveSceneChange;
	private bool	bSocketProcessEnable;
	private bool	bAddressSendStart;
	private float	fSendAddressTime;
	private int		nSendAddressIdx;
	private int		nTransmitCnt;
	private int		nReconnectionChno;
	
	public static MainHomeSocketProcess Instance = null;
	
	public delegate void ConnectedEventHandler(bool bRealease);
	
	public event ConnectedEventHandler OnConnectedEvent;
	
	void Awake(){
		Instance = this;
		ActiveSceneChange = 0;
		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();
		
		InitializeDelegate();
		
		bSocketProcessEnable = true;
	}
	
	void Start()
	{
		if (!gPTBuffer.bInfoLogin || gPTBuffer.INFO_CONNECT == null)
		{
			DestroyConnect();
			gPTBuffer.SceneLogin();
		}
		else
		{
			if (gPTBuffer.LastSceneName().Equals("SCLogin"))
				AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "_rec_MyInfo", 0, 100f*0.001f);
			else
			{
				UpdateMiniProfile(gPTBuffer.INFO_CONNECT.stMYINFO);
				UpdateLevelAndExp(gPTBuffer.INFO_CONNECT.stMYLEVEL);
				PP_UpdateMainInfo();
			}
		}
	}
	bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= ProtocolEventBase;
		if (index < 0 || index >= eventMaxLimited) {
			Debug.Log("MainHomeSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		
		ptFunc[index] = pEvent;
		return true;
	}
	void InitializeDelegate()
	{
	    for (int i = 0; i < eventMaxLimited; ++i) {
	        ptFunc[i] = null;
        }
	    SetPEHandler((int)IK.CONNECTED, _rec_Connected);
	    SetPEHandler((int)IK.CONNECTEDEND, _rec_ConnectEnd);

        // Common Protocol Error
        SetPEHandler((int)IK.REQERR, _rec_ReqError);

        // Main Game Protocol
        SetPEHandler((int)IK.SETNICKNAMEOK, _rec_SetNickOk);
        SetPEHandler((int)IK.BRO_REFRESHUSERINFO, _rec_RefreshUserInfo);

        // Main Home Protocol
        SetPEHandler((int)IK.MAININFOREQ, _rec_Info_MainInfo);
        SetPEHandler((int)IK.GOLDBOXREQ, _rec_Info_GoldBox);
        SetPEHandler((int)IK.SENDGOLDREQ, _rec_Info_SendGold);
        SetPEHandler((int)IK.CHECKINGCHANNEL, _rec_Info_CheckInChannel);
        SetPEHandler((int)IK.RANKINFOREQ, _rec_Info_RankInfoReq);
        SetPEHandler((int)IK.CHANNELLISTREQ, _rec_Info_ChannelList);
        SetPEHandler((int)IK.USERINFOREQ, _rec_Info_UserInfoReq);
        SetPEHandler((int)IK.SENDUSERLIKE, _rec_Info_SendUserLike);
        SetPEHandler((int)IK.GOLDBOXRECREQ, _rec_Info_GoldBoxRec);
        SetPEHandler((int)IK.SYNCADDRESSREADY, _rec_Info_SyncAddressReady);
        SetPEHandler((int)IK.SYNCADDRESSOK, _rec_Info_SyncAddressOk);
        SetPEHandler((int)IK.FREECHARGEREQ, _rec_Info_FreeChargeReq);
        SetPEHandler((int)IK.MYPAGEREQ, _rec_Info_MyPageReq);
        SetPEHandler((int)IK.SENDMESSAGE, _rec_Info_SendMessage);
        SetPEHandler((int)IK.REQAUTHPHONEREADY, _rec_Info_ReqAuthPhoneReady);
        SetPEHandler((int)IK.REQAUTHPHONE, _rec_Info_ReqAuthPhone);
        SetPEHandler((int)IK.INTERWORK, _rec_Info_InterWork);
        SetPEHandler((int)IK.SETPUSHMESSAGE, _rec_Info_SetPushMessage);
        SetPEHandler((int)IK.NOTICERECONNECTION, _rec_Info_NoticeReconnection);
        SetPEHandler((int)IK.FBINVITEINFO, _rec_Info_FBInviteInfo);
        SetPEHandler((int)IK.USERGOLDGIFT, _rec_Info_UserGoldGiftReq);
        SetPEHandler((int)IK.EVENTWEBURL, _rec_Info_EventWebUrl);
        SetPEHandler((int)IK.SENDCUSTOMIZEINFO, _rec_Customize);
        SetPEHandler((int)IK.SAFEBOXSTATE, _rec_Info_SafeBoxInfoReq);
    }
	
	void Update()
	{
		if (bAddressSendStart)
		{
			if (fSendAddressTime != 0 && fSendAddressTime < Time.time)
			{
				S_INFO_SYNCADDRESSDATA p = new S_INFO_SYNCADDRESSDATA();
				p.szID						= gPTBuffer.szLoginID;	
				p.szSID						= gPTBuffer.szLoginPW;	
				p.nLANG						= (int)gPTBuffer.curLanguage;
				p.szGAMECODE				= gPTBuffer.GetGameCode();
				string sdata				= PhoneAddressManager.Instance.GetBlockOnNewPhoneBook(nSendAddressIdx);
				if (sdata.Length > 0 && nSendAddressIdx < nTransmitCnt)
				{
					p.nTRANSMITNUM	= nSendAddressIdx;					
					p.szDATA		= sdata;
					p.send();
					fSendAddressTime	= Time.time + (500f*0.001f);
					nSendAddressIdx++;
				}
				else
				{
					fSendAddressTime	= 0;					
					nSendAddressIdx		= 0;				
					bAddressSendStart	= false;
					nTransmitCnt		= 0;
				}
			}
		}
		// Server Reconnect ( Layer Change )
		if (reConnectServer) {
			reConnectTick -= Time.deltaTime;
			if (reConnectTick > 0.0f) return;
			reConnectServer = false;
			
			Debug.Log("reConnecting...ip=" + gPTBuffer.stMyInfo.szHostIp + ", port=" + gPTBuffer.stMyInfo.nPort);
			if (!GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort)) {
				ResetConnection();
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
		if (GameSocket.isActive) {
			if (bSocketProcessEnable == true) SocketProcess();
		}
	}
	
	void SocketProcess()
	{
		for (int i = 0; i < 10; i++){
			if (!GameSocket.isActive || bSocketProcessEnable == false){//Reconnect 
				return;
			}

			if (!GameSocket.GetPacket(m_iData, m_bytebuffer)){
				return;
			}
			
			int idx = m_iData[0] - ProtocolEventBase;
			if (idx < 0 || idx >= eventMaxLimited) {
				Debug.Log("MainHomeSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
				return;
			}
			
			if (ptFunc[idx] != null) {
				IK irecpk=(IK)m_iData[0];
				Debug.Log("MainHomeSocketProcess:received Protocol : IK.CODE = " + irecpk);
				ptFunc[idx]();
			} else {
				IK irecpk=(IK)m_iData[0];
				Debug.Log("MainHomeSocketProcess:SOCKET : IK.CODE = " + irecpk + ",  have no func");
			}
		}
	}

	void _rec_Connected() {
		Debug.Log("R_INFO_CONNECTED...");
		
		if (OnConnectedEvent != null) OnConnectedEvent(true);
    }
	void _rec_ConnectEnd() {
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End();
		if (ActiveSceneChange != 0) {
			bSocketProcessEnable = false;
			
			if ((ActiveSceneChange & ActiveMyInfoScene) != 0) gPTBuffer.SceneMyInfo();
			if ((ActiveSceneChange & ActiveFriendsScene) != 0) gPTBuffer.SceneFriends();
			if ((ActiveSceneChange & ActiveShopScene) != 0) gPTBuffer.SceneStore(); 
			if ((ActiveSceneChange & ActiveNewsScene) != 0) gPTBuffer.SceneNews(); 
			if ((ActiveSceneChange & ActiveOptionScene) != 0) gPTBuffer.SceneOption(); 
			if ((ActiveSceneChange & ActiveOtherGamesScene) != 0) gPTBuffer.SceneOtherGames();
			if ((ActiveSceneChange & ActiveLoginScene) != 0) gPTBuffer.SceneLogin();
		}
	}
	void DestroyConnect()
	{
		bSocketProcessEnable = false;
		GameSocket.End();	
	}
	void _rec_ReqError() {
		fSendAddressTime	= 0;
		nSendAddressIdx		= 0;
		bAddressSendStart	= false;
		nTransmitCnt		= 0;
		PANEL_Progressing.Instance.EnableWindow(false);
		R_INFO_REQERR r = new R_INFO_REQERR(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);	
		if (r.nERRCODE == 23) {
			PANEL_ScrollMessage.Instance.ShowMessage(r.szERRMSG, false);
		}
		else {
			if (r.nPACKETNUM == (int)IK.LOGINREQ)
				PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
			else if (r.nERRCODE == 2)
				PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
			PANMsgBox.Instance.MessageBox(string.Empty, r.szERRMSG);
		}
    }
	
	#region --- Main Home ---

	#region --- Server Connect Call ---
	
	private void PP_UpdateMainInfo() {
	    if (isReadyConnection() == true) {
	        connectedForUpdateMainfo(false);
        }
        else {
            OnConnectedEvent += connectedForUpdateMainfo;
		    OnQA_UpdateMainInfo(QA_ACK.YES);
	    }
    }
	private void OnQA_UpdateMainInfo(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForUpdateMainfo;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UpdateMainInfo);
        }
	}
	private void connectedForUpdateMainfo(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForUpdateMainfo, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUpdateMainfo;
	
		S_INFO_MAININFOREQ p = new S_INFO_MAININFOREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();

		Debug.Log("Send S_INFO_MAININFOREQ szID = " + p.szID);
	}
	#endregion
	
	#region --- Receive Event Call ---
	void _rec_Info_MainInfo() {
	    R_INFO_MAININFOREQ r = new R_INFO_MAININFOREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		Config.setInt(CONFIGIDX.PAYMENT_TYPE,		r.stNOTICEINFO.nDEFAULTSHOP);

        gPTBuffer.INFO_CONNECT.stMYINFO						= r.stMYINFO;
        gPTBuffer.INFO_CONNECT.stMYLEVEL					= r.stMYLEVEL;
        gPTBuffer.INFO_CONNECT.stMYOPTION					= r.stMYOPTION;
        gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND	= r.stNOTICEINFO.nSHOPOPENAND;
        gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS		= r.stNOTICEINFO.nSHOPOPENIOS;
        gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO = r.stNOTICEINFO.stSELFGOLDGIFTINFO;
        UpdateLevelAndExp(r.stMYLEVEL);		

		UpdateMiniProfile(r.stMYINFO);

		gPTBuffer.szNickName = r.stMYINFO.szNICK;
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(r.stMYINFO.nHGOLD, r.stMYINFO.nLGOLD);
		gPTBuffer.bPaymentSelectUsing = r.stNOTICEINFO.nUSEPAYSELECT == 1 ? true : false;
		gPTBuffer.bUserGiftGoldUsing = r.stNOTICEINFO.nUSERGIFTGOLD == 1 ? true : false;
		gPTBuffer.bUseFBPosting		= r.stNOTICEINFO.nUSEFBPOSTING == 1 ? true : false;
        gPTBuffer.INFO_CONNECT.lRANKLIST					= r.lRANKLIST;

		CheckMyRankInfo();
		
		if (r.stMYINFO.szPHOTO.Length == 0){
			MainHomeInterface.Instance.EnablePhotoReqTip(true);
			MainHomeMenu.Instance.SetMyPhoto(r.stMYINFO.szPHOTO, r.stMYINFO.nSEX);			
		}else{
			MainHomeMenu.Instance.SetMyPhoto(r.stMYINFO.szPHOTO, r.stMYINFO.nSEX);			
		}

        gPTBuffer.INFO_CONNECT.lCHANNELLIST					= r.lCHANNELLIST;
        gPTBuffer.INFO_CONNECT.lGOLDLIST					= r.lGOLDLIST;
		MainHomeGoldBox.Instance.INFOs						= r.lGOLDLIST;
        gPTBuffer.INFO_CONNECT.stNOTICEINFO.nCHARGECNT		= r.stNOTICEINFO.nCHARGECNT;
        gPTBuffer.INFO_CONNECT.stNOTICEINFO.nCHARGETIME		= r.stNOTICEINFO.nCHARGETIME;
		MainHomeMenu.Instance.SetFreeGoldTime(r.stNOTICEINFO.nCHARGETIME); // 갱신
		MainHomeMenu.Instance.SetFreeGoldCount(r.stNOTICEINFO.nCHARGECNT);	// 갱신
		MainHomeMenu.Instance.SetGiftBoxCount(r.lGOLDLIST.Count);			// 갱신
		MainHomeMenu.Instance.SetMessageCountOfFriends(r.stNOTICEINFO.nNEWMSGCNT);
		// Refresh Channel Info.
		MainHomeChannelInfo.Instance.UpdateServerInfo();

        int nTotalAppOpenCnt = Config.getInt(CONFIGIDX.OTHER_GAMES);
        if (webAppInfos.Instance.GetOpenAppCount() > nTotalAppOpenCnt) {
            MainHomeMenu.Instance.SetOtherGamesNewMark(true);
        }
        else {
            MainHomeMenu.Instance.SetOtherGamesNewMark(false);
        }

		if (bNeedActivityCheck) {
			ResetConnection();
	    	PP_ActivityCheck();
	    	bNeedActivityCheck = false;
	    }
    }
	
	public void PP_SyncAddressReady() {
	    if (isReadyConnection() == true) {
	        connectedForSyncAddressReady(false);
        }
        else {
            OnConnectedEvent += connectedForSyncAddressReady;
		    OnQA_SyncAddressReady(QA_ACK.YES);
	    }
    }
	void OnQA_SyncAddressReady(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSyncAddressReady;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SyncAddressReady);
        }
	}
	private void connectedForSyncAddressReady(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSyncAddressReady, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSyncAddressReady;
	
		S_INFO_SYNCADDRESSREADY p	= new S_INFO_SYNCADDRESSREADY();
		p.szID						= gPTBuffer.szLoginID;	
		p.szSID						= gPTBuffer.szLoginPW;	
		p.nLANG						= (int)gPTBuffer.curLanguage;
		int nCount					= PhoneAddressManager.Instance.isNewPhoneBook();
		newPhonebookCount			= nCount;
		if (nCount == 0 && gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == 1)
		{
			Debug.Log("MainHomeSocketProcess:connectedForSyncAddressReady, updateCount == 0");
			ResetConnection();
			return;
		}
		int nBlock					= 0;
		if (nCount > 0) {
			nBlock		= (nCount-1) / 50;
			nBlock++;
		}	
		p.nTRANSMITCNT				= nBlock;
		p.send();
	}
	void _rec_Info_SyncAddressReady() {
		R_INFO_SYNCADDRESSREADY r	= new R_INFO_SYNCADDRESSREADY(m_bytebuffer);
		int count					= PhoneAddressManager.Instance.GetNewPhoneDataCount();
		int nBlock					= 0;
		if (count > 0) {
			nBlock		= (count-1) / 50;
			nBlock++;
		}
		PANEL_Progressing.Instance.EnableWindow(LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_TITLE), LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_MSG));
		nTransmitCnt		= nBlock;
		bAddressSendStart	= true;
		fSendAddressTime	= Time.time + (500f*0.001f);
		nSendAddressIdx		= 0;
	}
	void ClosePhoneSyncMessage(int id)
	{
		PANEL_Progressing.Instance.EnableWindow(false);
	}
	void _rec_Info_SyncAddressOk() {
		fSendAddressTime	= 0;
		nSendAddressIdx		= 0;
		bAddressSendStart	= false;
		nTransmitCnt		= 0;
		PANEL_Progressing.Instance.EnableWindow(false);
		R_INFO_SYNCADDRESSOK r		= new R_INFO_SYNCADDRESSOK(m_bytebuffer);
		gPTBuffer.INFO_CONNECT.stMYOPTION = r.stMYOPTION;
		PANLoading.Instance.EnableWindow(false);	
		PhoneAddressManager.Instance.SavePhoneBook();
		if (MainHomeMenu.Instance.isRankingMode()) {
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
		}
		ResetConnection();

		// APN Send
		if (gPTBuffer.isPlatformMobile() == true && Config.getInt(CONFIGIDX.OPTION_PUSH) == 1) {
			JavaCallTest.Instance.RegPushMsg(true);
		}
		else {
			PP_ActivityCheck();
		}
    }

	public void PP_SetNickName() {
	    if (isReadyConnection() == true) {
	        connectedForSetNickName(false);
        }
        else {
            OnConnectedEvent += connectedForSetNickName;
		    OnQA_SetNickName(QA_ACK.YES);
	    }
    }
	private void OnQA_SetNickName(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSetNickName;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SetNickName);
        }
	}
	private void connectedForSetNickName(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSetNickName, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSetNickName;
	
		PANSetNickSex.Instance.SendInfoSetNickName();
	}	
	void _rec_SetNickOk() {
		R_INFO_SETNICKNAME r = new R_INFO_SETNICKNAME(m_bytebuffer);
		
		Debug.Log("R_INFO_SETNICKNAME : nick=" + r.szNICK);
		
		gPTBuffer.INFO_CONNECT.stMYINFO.szNICK = r.szNICK;
		gPTBuffer.szNickName = r.szNICK;
		
		MainHomeMenu.Instance.SetMyPhoto(gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO, r.nSEX - 1);					
		 
		PANSetNickSex.Instance.EnableWindow(false);
		PANLoading.Instance.EnableWindow(false);			
		PANEL_ScrollMessage.Instance.ShowMessage("[" + r.szNICK + "] " + LTEXTMSG.get(LTEXTMSGIDX.WELCOME_MESSAGE), false);
		ResetConnection();
	}
	
	public void OnLinkTelephoneTest(QA_ACK ack) {
		if (ack != QA_ACK.YES) return;
		
		PP_SyncAddressReady();
	}
	
	public void PP_ChannelCheckIn(int nChNo) {
		nCheckChannelNo = nChNo;
	    if (isReadyConnection() == true) {
	        connectedForChannelCheckIn(false);
        }
        else {
            OnConnectedEvent += connectedForChannelCheckIn;
		    OnQA_ChannelCheckIn(QA_ACK.YES);
	    }
    }
	private void OnQA_ChannelCheckIn(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForChannelCheckIn;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ChannelCheckIn);
        }
	}
	private void connectedForChannelCheckIn(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForChannelCheckIn, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForChannelCheckIn;

		S_INFO_CHECKINCHANNEL p = new S_INFO_CHECKINCHANNEL();
		p.szID		= gPTBuffer.szLoginID;	
		p.szSID		= gPTBuffer.szLoginPW;	
		p.nLANG		= (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.nCHNO		= nCheckChannelNo;
		p.send();
		
		Debug.Log("Send connectedForChannelCheckIn chNo = " + p.nCHNO);
	}
	void _rec_Info_CheckInChannel() {
		R_INFO_CHECKINCHANNEL r = new R_INFO_CHECKINCHANNEL(m_bytebuffer);

		//Test server와 운영서버 와 시인성 교체
		if (gPTBuffer.bFixConnectGameServer) {
	        reConnection(gPTBuffer.szFixIP,gPTBuffer.nFixPort,gPTBuffer.nFixChNo);
	        return;
		}
		
		string szIP = r.szIP;
		if (gPTBuffer.serverIP.Contains(".com") == true || gPTBuffer.serverIP.Contains(".co.kr") == true || gPTBuffer.serverIP.Contains(".net") == true)
			szIP = gPTBuffer.serverIP;
			
        if (r.nISSUCCESS == 1) {
            reConnection(szIP,r.nPORT,r.nCHNO);
        }
        else {
        	PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage(r.szERRMSG, false);
        }
    }
	
	public void PP_RankInfoReq() {
	    if (isReadyConnection() == true) {
	        connectedForRankInfoReq(false);
        }
        else {
            OnConnectedEvent += connectedForRankInfoReq;
		    OnQA_RankInfoReq(QA_ACK.YES);
	    }
    }
	private void OnQA_RankInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForRankInfoReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_RankInfoReq);
        }
	}
	private void connectedForRankInfoReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForRankInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForRankInfoReq;
		
		S_INFO_RANKINFOREQ p	= new S_INFO_RANKINFOREQ();
		p.szID					= gPTBuffer.szLoginID;	
		p.szSID					= gPTBuffer.szLoginPW;	
		p.nLANG					= (int)gPTBuffer.curLanguage;
		p.szGAMECODE			= gPTBuffer.GetGameCode();
		p.send();
		
		Debug.Log("Send connectedForRankInfoReq GameCode = " + p.szGAMECODE);
	}

	void _rec_Info_RankInfoReq() {
		R_INFO_RANKINFOREQ r = new R_INFO_RANKINFOREQ(m_bytebuffer);
        gPTBuffer.INFO_CONNECT.lRANKLIST = new List<stINFO_RANKINFO>();
		
	    for (int i = 0; i < r.lRANKLIST.Count; i++) {
	        stINFO_RANKINFO info = r.lRANKLIST[i];
	        gPTBuffer.INFO_CONNECT.lRANKLIST.Add(info);
	    }

		if (MainHomeMenu.Instance.isRankingMode()) {
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
		}
	}	
	
	public void PP_ChannelListReq() {
	    if (isReadyConnection() == true) {
	        connectedForChannelListReq(false);
        }
        else {
            OnConnectedEvent += connectedForChannelListReq;
		    OnQA_ChannelListReq(QA_ACK.YES);
	    }
    }
	private void OnQA_ChannelListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForChannelListReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ChannelListReq);
        }
	}
	private void connectedForChannelListReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForChannelListReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForChannelListReq;
		
		S_INFO_CHANNELLISTREQ p = new S_INFO_CHANNELLISTREQ();
		p.szID		= gPTBuffer.szLoginID;	
		p.szSID		= gPTBuffer.szLoginPW;	
		p.nLANG		= (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();
		
		Debug.Log("Send connectedForChannelListReq GameCode = " + p.szGAMECODE);
	}
	
	void _rec_Info_ChannelList() {
		R_INFO_CHANNELLISTREQ r		= new R_INFO_CHANNELLISTREQ(m_bytebuffer);
		if (gPTBuffer.GAMECODE == GAMECODE.POKER_ONEANDHALF) {
		    gPTBuffer.INFO_CONNECT.lCHANNELLISTEXT = new List<stINFO_CHANNELLISTEXT>();
		    for (int i = 0; i < r.lCHANNELLISTEXT.Count; i++) {
		        stINFO_CHANNELLISTEXT info = r.lCHANNELLISTEXT[i];
		        gPTBuffer.INFO_CONNECT.lCHANNELLISTEXT.Add(info);
		    }
		}
		else {
		    gPTBuffer.INFO_CONNECT.lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		    for (int i = 0; i < r.lCHANNELLIST.Count; i++) {
		        stINFO_CHANNELLIST info = r.lCHANNELLIST[i];
		        gPTBuffer.INFO_CONNECT.lCHANNELLIST.Add(info);
		    }
		}
		MainHomeChannelInfo.Instance.UpdateServerInfo();
	}	

	// 골드 선물
	public void PP_SendGoldGift_SetEnv(string toID, int gold) {
        sendGoldToID = toID;
        sendGoldCount = gold;
	}
	
	public void PP_SendGoldGift() {
	    if (isReadyConnection() == true) {
	        connectedForSendGoldGift(false);
        }
        else {
            OnConnectedEvent += connectedForSendGoldGift;
		    OnQA_SendGoldGift(QA_ACK.YES);
	    }
	}
	
	private void OnQA_SendGoldGift(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSendGoldGift;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendGoldGift);
        }
	}
	
	private void connectedForSendGoldGift(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSendGoldGift, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendGoldGift;
	
		S_INFO_SENDGOLDREQ p = new S_INFO_SENDGOLDREQ();
		p.szFROMID = gPTBuffer.szLoginID;	
		p.szFROMSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szTOID = sendGoldToID;
		p.nSENDGOLD = gPTBuffer.GAMECODE;
		p.send();
		
		Debug.Log("Send S_INFO_SENDGOLDREQ to ID=" + p.szTOID);
	}
	void _rec_Info_SendGold() {
		R_INFO_SENDGOLDREQ r = new R_INFO_SENDGOLDREQ(m_bytebuffer);
		MainHomeRankingInfo.Instance.completeGoldGift(r.nSENDGOLD);
		PANLoading.Instance.EnableWindow(false);		
		
		PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
	}
	public void PP_UpdateGlodBox() {
	    if (isReadyConnection() == true) {
	        connectedForUpdateGoldBox(false);
        }
        else {
            OnConnectedEvent += connectedForUpdateGoldBox;
		    OnQA_UpdateGlodBox(QA_ACK.YES);
	    }
    }
	private void OnQA_UpdateGlodBox(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForUpdateGoldBox;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UpdateGlodBox);
        }
	}
	private void connectedForUpdateGoldBox(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForUpdateGoldBox, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUpdateGoldBox;
	
		S_INFO_GOLDBOXREQ p = new S_INFO_GOLDBOXREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.send();

		Debug.Log("Send S_INFO_GOLDBOXREQ szID = " + p.szID);
	}
	void _rec_Info_GoldBox() {
		R_INFO_GOLDBOXREQ r = new R_INFO_GOLDBOXREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		MainHomeGoldBox.Instance.INFOs = r.lGOLDLIST;
		if ( ! MainHomeMenu.Instance.isRankingMode() ) {
			MainHomeGoldBox.Instance.ResetAndUpdate();
		}
		else {
			MainHomeMenu.Instance.SetAddedGoldBox(); //선물함갯수만 갱신해준다.
		}
		MainHomeMenu.Instance.SetGiftBoxCount(r.lGOLDLIST.Count);
	}
	
	public void PP_GoldBoxRec(int hIdx, int lIdx, int receiveType) {
		goldReceiveHIdx		= hIdx;
		goldReceiveLIdx		= lIdx;
		goldReceiveType		= receiveType;
	    if (isReadyConnection() == true) {
	        connectedForGoldBoxRec(false);
        }
        else {
            OnConnectedEvent += connectedForGoldBoxRec;
		    OnQA_GoldBoxRec(QA_ACK.YES);
	    }
    }
	private void OnQA_GoldBoxRec(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForGoldBoxRec;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_GoldBoxRec);
        }
	}
	private void connectedForGoldBoxRec(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForGoldBoxRec, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForGoldBoxRec;
	
		S_INFO_GOLDBOXRECREQ p = new S_INFO_GOLDBOXRECREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.nHMSGIDX = goldReceiveHIdx;
		p.nLMSGIDX = goldReceiveLIdx;
		p.nRECTYPE = goldReceiveType;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();
		
		Debug.Log("Send S_INFO_GOLDBOXRECREQ type = " + p.nRECTYPE);
	}

	void _rec_Info_GoldBoxRec() {
		R_INFO_GOLDBOXRECREQ r = new R_INFO_GOLDBOXRECREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		
		if (r.nISSUCCESS == 1) {
	    	MainHomeGoldBox.Instance.UpdateGoldBoxReceive(r.nHMSGIDX, r.nLMSGIDX);
            PANEL_TakeGoldAni.Instance.EnableShow(r.nHMSGIDX, r.nLMSGIDX);
		}
		else {
			PANMsgBox.Instance.MessageBox(string.Empty, r.szRESULTMSG);
		}
    }
	
	public void PP_UserInfoReq(string reqID) {
        userInfoReqID = reqID;
	    if (isReadyConnection() == true) {
	        connectedForUserInfoReq(false);
        }
        else {
            OnConnectedEvent += connectedForUserInfoReq;
		    OnQA_UserInfoReq(QA_ACK.YES);
	    }
    }
	private void OnQA_UserInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForUserInfoReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserInfoReq);
        }
	}
	private void connectedForUserInfoReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForUserInfoReq, call event ...");
		if (userInfoReqID == null) {
			Debug.Log("MainHomeSocketProcess:connectedForUserInfoReq, #ERROR userInfoReqID == null");
			return;
		}
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUserInfoReq;
		
		S_INFO_USERINFOREQ p = new S_INFO_USERINFOREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szREQID = userInfoReqID;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();

		Debug.Log("Send S_INFO_USERINFOREQ szReqID = " + userInfoReqID);
	}
	void _rec_Info_UserInfoReq() {
		R_INFO_USERINFOREQ r = new R_INFO_USERINFOREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		if ( gPTBuffer.GAMECODE == GAMECODE.POKER_HOLDEM ) {	
			PANEL_UserProfileB.Instance.EnableWindow(true);
			PANEL_UserProfileB.Instance.UpdateUserInfo(r.stUSERINFO, r.stUSERINFOEXT);
		}
		else if ( gPTBuffer.GAMECODE == GAMECODE.POKER_ONEANDHALF ) {	
			PANEL_UserProfileC.Instance.EnableWindow(true);
			PANEL_UserProfileC.Instance.UpdateUserInfo(r.stUSERINFO, r.stUSERINFOEXT);
		}
		else {	
			PANEL_UserProfile.Instance.EnableWindow(true);
			PANEL_UserProfile.Instance.UpdateUserInfo(r.stUSERINFO);
		}
	}
	
	public void PP_SendLikeReq(string toID) {
        sendLikeToID = toID;
	    if (isReadyConnection() == true) {
	        connectedForSendLikeReq(false);
        }
        else {
            OnConnectedEvent += connectedForSendLikeReq;
		    OnQA_SendLikeReq(QA_ACK.YES);
	    }
    }
	private void OnQA_SendLikeReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSendLikeReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendLikeReq);
        }
	}
	private void connectedForSendLikeReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSendLikeReq, call event ...");
		if (sendLikeToID == null) {
			Debug.Log("MainHomeSocketProcess:connectedForSendLikeReq, #ERROR sendLikeToID == null");
			return;
		}
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendLikeReq;
		
		S_INFO_SENDUSERLIKE p = new S_INFO_SENDUSERLIKE();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szREQID = sendLikeToID;
		p.send();

		Debug.Log("Send S_INFO_SENDUSERLIKE szReqID = " + sendLikeToID);
	}
	void _rec_Info_SendUserLike() {
		R_INFO_SENDUSERLIKE r = new R_INFO_SENDUSERLIKE(m_bytebuffer);
		
		Debug.Log("R_INFO_SENDUSERLIKE, nISSUCCESS=" + r.nISSUCCESS);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
		if ( gPTBuffer.GAMECODE == GAMECODE.POKER_HOLDEM ) {
			if (r.nISSUCCESS == 1) {
				PANEL_UserProfileB.Instance.LikeCountInc();
			}
		}
		else if ( gPTBuffer.GAMECODE == GAMECODE.POKER_ONEANDHALF ) {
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
	
	public void PP_RefreshMiniUserInfo() {
	    if (isReadyConnection() == true) {
	        connectedForRefreshMiniUserInfo(false);
        }
        else {
            OnConnectedEvent += connectedForRefreshMiniUserInfo;
		    OnQA_RefreshMiniUserInfo(QA_ACK.YES);
	    }
    }
	private void OnQA_RefreshMiniUserInfo(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForRefreshMiniUserInfo;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_RefreshMiniUserInfo);
        }
	}
	private void connectedForRefreshMiniUserInfo(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForRefreshMiniUserInfo, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForRefreshMiniUserInfo;
		
		S_INFO_REFRESHMINIUSERINFO p = new S_INFO_REFRESHMINIUSERINFO();
		p.szID		= gPTBuffer.szLoginID;	
		p.szSID		= gPTBuffer.szLoginPW;	
		p.nLANG		= (int)gPTBuffer.curLanguage;
		p.szNICK	= gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;
		p.send();

		Debug.Log("Send S_INFO_RefreshMiniUserInfo szNICK = " + p.szNICK);
	}
	void _rec_RefreshUserInfo() {
		R_INFO_REFRESHMINIUSERINFO r = new R_INFO_REFRESHMINIUSERINFO(m_bytebuffer);

		gPTBuffer.INFO_CONNECT.stMYINFO	= r.stUSERINFO;
		PANLoading.Instance.EnableWindow(false);
		UpdateMiniProfile(r.stUSERINFO);	
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(r.stUSERINFO.nHGOLD, r.stUSERINFO.nLGOLD);
	}

	public void PP_IAPConfirm(string productid, string purchaseid) {
        IAP_productID = productid;
        IAP_purchaseID = purchaseid;
	    if (isReadyConnection() == true) {
	        connectedForIAPConfirm(false);
        }
        else {
            OnConnectedEvent += connectedForIAPConfirm;
		    OnQA_IAPConfirm(QA_ACK.YES);
	    }
    }
	private void OnQA_IAPConfirm(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForIAPConfirm;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_IAPConfirm);
        }
	}
	private void connectedForIAPConfirm(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForIAPConfirm, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForIAPConfirm;
		
		S_INFO_IAPCONFIRM p = new S_INFO_IAPCONFIRM();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szPRODUCTID = IAP_productID;
		p.szPURCHASEID = IAP_purchaseID;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();

		Debug.Log("Send S_INFO_IAPCONFIRM szPRODUCTID = " + p.szPRODUCTID);
	}
	void _rec_Info_IAPConfirm() {
		R_INFO_IAPCONFIRM r = new R_INFO_IAPCONFIRM(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.MessageBox(string.Empty, r.szMSG);
	}
	public void PP_MyPageReq() {
	    if (isReadyConnection() == true) {
	        connectedForMyPageReq(false);
        }
        else {
            OnConnectedEvent += connectedForMyPageReq;
		    OnQA_MyPageReq(QA_ACK.YES);
	    }
    }
	private void OnQA_MyPageReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForMyPageReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MyPageReq);
        }
	}
	private void connectedForMyPageReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForMyPageReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForMyPageReq;
		
		S_INFO_MYPAGEREQ p = new S_INFO_MYPAGEREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();
		Debug.Log("Send S_INFO_MYPAGEREQ ...");
	}
	void _rec_Info_MyPageReq() {
		R_INFO_MYPAGEREQ r = new R_INFO_MYPAGEREQ(m_bytebuffer);
		
		MyInfoInterface.MYINFO = r;
        gPTBuffer.INFO_CONNECT.stMYOPTION = r.stMYOPTION;
        
		ActiveSceneChange |= ActiveMyInfoScene;
	}
	
	public void PP_SetPushMessage() {
	    if (isReadyConnection() == true) {
	        connectedForSetPushMessage(false);
        }
        else {
            OnConnectedEvent += connectedForSetPushMessage;
		    OnQA_SetPushMessage(QA_ACK.YES);
	    }
    }
	private void OnQA_SetPushMessage(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSetPushMessage;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SetPushMessage);
        }
	}
	private void connectedForSetPushMessage(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSetPushMessage, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSetPushMessage;
		
		S_INFO_SETPUSHMESSAGE p = new S_INFO_SETPUSHMESSAGE();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		if(gPTBuffer.isPlatformIOS())
		    p.nDEVICETYPE = 1;
		else if(gPTBuffer.isPlatformAndroid())
		    p.nDEVICETYPE = 2;

		p.nSETRECEIVE = Config.getInt(CONFIGIDX.OPTION_PUSH);
		p.szDEVICEID = gPTBuffer.szPushDeviceId;
		p.send();
		Debug.Log("Send S_INFO_SETPUSHMESSAGE ...");
	}
	void _rec_Info_SetPushMessage() {
		R_INFO_SETPUSHMESSAGE r = new R_INFO_SETPUSHMESSAGE(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		ResetConnection();
	    PP_ActivityCheck();
	}
    
	public void PP_ActivityCheck() {
	    if (isReadyConnection() == true) {
	        connectedForActivityCheck(false);
        }
        else {
            OnConnectedEvent += connectedForActivityCheck;
		    OnQA_ActivityCheck(QA_ACK.YES);
	    }
    }
	private void OnQA_ActivityCheck(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForActivityCheck;
			return;
		}
		if (ReadyConnection(false) == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ActivityCheck);
        }
	}
	private void connectedForActivityCheck(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForActivityCheck, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForActivityCheck;
		
		S_INFO_ACTIVITYCHECK p = new S_INFO_ACTIVITYCHECK();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.szPROVIDEID = gPTBuffer.partnerID;
		p.send();
		Debug.Log("Send S_INFO_ACTIVITYCHECK ...");
	}
	void _rec_Info_NoticeReconnection() {
		R_INFO_NOTICERECONNECTION r = new R_INFO_NOTICERECONNECTION(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_Reconnection.Instance.SetInfo(r.szMSG, r.nCHNO, gPTBuffer.__INT64(r.nPENALTY_H, r.nPENALTY_L));
		PANEL_Reconnection.Instance.EnableWindow(true);
    }
    public void PP_ReconnectionGame(int nChno) {
		nReconnectionChno = nChno;
	    if (isReadyConnection() == true) {
	        connectedForReconnectionGame(false);
        }
        else {
            OnConnectedEvent += connectedForReconnectionGame;
		    OnQA_ReconnectionGame(QA_ACK.YES);
	    }
	}
	private void OnQA_ReconnectionGame(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForReconnectionGame;
			return;
		}
		if (ReadyConnection(false) == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReconnectionGame);
        }
	}
	private void connectedForReconnectionGame(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForReconnectionGame, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReconnectionGame;
		
		S_INFO_RECONNECTIONGAME p = new S_INFO_RECONNECTIONGAME();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.nCHNO	= nReconnectionChno;
		p.send();
		Debug.Log("Send S_INFO_RECONNECTIONGAME ...");
	}
	
	public void PP_FBInviteInfo() {
	    if (isReadyConnection() == true) {
	        connectedForFBInviteInfo(false);
        }
        else {
            OnConnectedEvent += connectedForFBInviteInfo;
		    OnQA_FBInviteInfo(QA_ACK.YES);
	    }
    }
    void OnQA_FBInviteInfo(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForFBInviteInfo;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteInfo);
        }
	}
	void connectedForFBInviteInfo(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteInfo, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBInviteInfo;
		
		S_INFO_FBINVITEINFO p = new S_INFO_FBINVITEINFO();
		p.szID					= gPTBuffer.szLoginID;	
		p.szSID					= gPTBuffer.szLoginPW;	
		p.nLANG					= (int)gPTBuffer.curLanguage;
		p.szGAMECODE			= gPTBuffer.GetGameCode();
		p.szFACEBOOKIDNO		= FB.UserId;
		p.send();
		Debug.Log("Send S_INFO_FBINVITEINFO ...");		
	}
	void _rec_Info_FBInviteInfo() {
		R_INFO_FBINVITEINFO r = new R_INFO_FBINVITEINFO(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
        if (gPTBuffer.isPlatformMobile()){
			if (r.szRESULTMSG.Length > 0){
			    PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
			    PANEL_Recommend.Instance.UpdateFacebookUI(r.lINVITELIST, false);
			}else{
			    PANEL_Recommend.Instance.UpdateFacebookUI(r.lINVITELIST, true);
			}
		}else if (r.szRESULTMSG.Length > 0){
            PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
		}
	}
	public void PP_FBInviteCount() {
	    if (isReadyConnection() == true) {
	        connectedForFBInviteCount(false);
        }
        else {
            OnConnectedEvent += connectedForFBInviteCount;
		    OnQA_FBInviteCount(QA_ACK.YES);
	    }
    }
    void OnQA_FBInviteCount(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForFBInviteCount;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteCount);
        }
	}
	void connectedForFBInviteCount(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteCount, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBInviteCount;
		
		S_INFO_FBINVITECOUNT p = new S_INFO_FBINVITECOUNT();
		p.szID		= gPTBuffer.szLoginID;	
		p.szSID		= gPTBuffer.szLoginPW;	
		p.nLANG		= (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.nINVITECNT = PANEL_Recommend.Instance.Get_FBInviteCnt();
		p.send();
		Debug.Log("Send S_INFO_FBINVITECOUNT ...");		
	}
	
	public void PP_UserGoldGiftReq() {
	    if (isReadyConnection() == true) {
	        connectedForUserGoldGiftReq(false);
        }
        else {
            OnConnectedEvent += connectedForUserGoldGiftReq;
		    OnQA_UserGoldGiftReq(QA_ACK.YES);
	    }
    }
    void OnQA_UserGoldGiftReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForUserGoldGiftReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserGoldGiftReq);
        }
	}
	void connectedForUserGoldGiftReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForUserGoldGiftReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUserGoldGiftReq;
		
		S_INFO_USERGOLDGIFTREQ p = new S_INFO_USERGOLDGIFTREQ();
		p.szID					= gPTBuffer.szLoginID;	
		p.szSID					= gPTBuffer.szLoginPW;
		p.nLANG					= (int)gPTBuffer.curLanguage;
		p.szGAMECODE			= gPTBuffer.GetGameCode();
		p.nRANKREFRESH			= MainHomeMenu.Instance.isRankingMode() ? 1 : 0;
		long gift							= PANEL_GiftGoldConfirm.Instance.Get_GiftGold();
		p.nSENDGOLD_H			= gPTBuffer.__HI(gift);	
		p.nSENDGOLD_L			= gPTBuffer.__LOW(gift);	
		p.szTOID                = PANEL_GiftGoldConfirm.Instance.Get_ToId();
		p.send();
		Debug.Log("Send S_INFO_USERGOLDGIFTREQ ...");		
	}
	void _rec_Info_UserGoldGiftReq() {
		R_INFO_USERGOLDGIFTREQ r = new R_INFO_USERGOLDGIFTREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
	}
	
	public void PP_FreeChargeReq() {
	    if (isReadyConnection() == true) {
	        connectedForFreeChargeReq(false);
        }
        else {
            OnConnectedEvent += connectedForFreeChargeReq;
		    OnQA_FreeChargeReq(QA_ACK.YES);
	    }
    }
    void OnQA_FreeChargeReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForFreeChargeReq;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FreeChargeReq);
        }
	}
	void connectedForFreeChargeReq(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForFreeChargeReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFreeChargeReq;
		
		S_INFO_FREECHARGEREQ p = new S_INFO_FREECHARGEREQ();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();
		Debug.Log("Send S_INFO_FREECHARGEREQ ...");		
	}
	void _rec_Info_FreeChargeReq() {
		R_INFO_FREECHARGEREQ r = new R_INFO_FREECHARGEREQ(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);
		MainHomeMenu.Instance.SetFreeGoldCount(r.nCHARGECNT);
		if (r.nISSUCCESS == 1) {
			MainHomeMenu.Instance.SetFreeGoldTime(300f);
		}
		PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);
	}
	
	public void PP_SendMessage(string toID, string toNick, int mType, string msg, int hIdx, int lIdx) {
        sendMsgToID		= toID;
        sendMsgToNick	= toNick;
        sendMsgType		= mType;
        sendMsgMessage	= msg;
        sendMsgHIdx		= hIdx;
        sendMsgLIdx		= lIdx;
	    if (isReadyConnection() == true) {
	        connectedForSendMessage(false);
        }
        else {
            OnConnectedEvent += connectedForSendMessage;
		    OnQA_SendMessage(QA_ACK.YES);
	    }
    }
    void OnQA_SendMessage(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForSendMessage;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendMessage);
        }
	}
	void connectedForSendMessage(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForSendMessage, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendMessage;
		
		S_INFO_SENDMESSAGE2 p	= new S_INFO_SENDMESSAGE2();
		p.szID					= gPTBuffer.szLoginID;	
		p.szSID					= gPTBuffer.szLoginPW;	
		p.nLANG					= (int)gPTBuffer.curLanguage;
		p.szTOID				= sendMsgToID;
		p.szTONICK				= sendMsgToNick;
		p.nMSGTYPE				= sendMsgType;
		p.szMSG					= sendMsgMessage;
		p.nHMSGIDX				= sendMsgHIdx;
		p.nLMSGIDX				= sendMsgLIdx;
		p.szGAMECODE			= gPTBuffer.GetGameCode();
		p.nGAMECODENUM			= gPTBuffer.GAMECODE;
		p.send();
		Debug.Log("Send S_INFO_SENDMESSAGE2 ... szTOID=" + sendMsgToID);		
	}
	void _rec_Info_SendMessage() {
		R_INFO_SENDMESSAGE r = new R_INFO_SENDMESSAGE(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(r.szRESULTMSG, false);

		if (sendMsgType == 0 || sendMsgType == 5){
			PANEL_MessageReply.Instance.EnableWindow(false);
			PANEL_UserProfile.Instance.EnableWindow(false);
			PANEL_UserProfileB.Instance.EnableWindow(false);
			PANEL_UserProfileC.Instance.EnableWindow(false);
		}
	}
	
	public void PP_InetrWork(int provide, string id, string pw) {
		provideCode = provide;
		provideID   = id;
		providePW   = pw;
	    if (isReadyConnection() == true) {
	        connectedForInetrWork(false);
        }
        else {
            OnConnectedEvent += connectedForInetrWork;
		    OnQA_InetrWork(QA_ACK.YES);
	    }
    }
    void OnQA_InetrWork(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForInetrWork;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_InetrWork);
        }
	}
	void connectedForInetrWork(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForInetrWork, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForInetrWork;
		
		S_INFO_INTERWORK p	= new S_INFO_INTERWORK();
		p.szID				= gPTBuffer.szLoginID;	
		p.szSID				= gPTBuffer.szLoginPW;	
		p.nLANG				= (int)gPTBuffer.curLanguage;
		p.nPROVIDECODE		= provideCode;
		p.szPROVIDEID		= provideID;
		p.szPROVIDEPWD		= providePW;
		p.szGAMECODE		= gPTBuffer.GetGameCode();
		p.send();
    	Debug.Log("Send S_INFO_INTERWORK , nPROVIDECODE = " + provideCode);
	}
	void _rec_Info_InterWork() {
		R_INFO_INTERWORK r	= new R_INFO_INTERWORK(m_bytebuffer);
		gPTBuffer.INFO_CONNECT.stMYINFO = r.stMYPROFILE;
		gPTBuffer.INFO_CONNECT.stMYOPTION = r.stMYOPTION;
		PANLoading.Instance.EnableWindow(false);
		if (gPTBuffer.bFacebookLogin) {
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		
		PANMsgBox.Instance.MessageBox(string.Empty, r.szSUCCESSMSG);
		
		if (MainHomeMenu.Instance.isRankingMode()) {
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
		}
	}	
	
	public void PP_ReqAuthPhoneReady(string szPhoneNum, string szCode) {
        authPhoneNum = szPhoneNum;
        authCode = szCode;
	    if (isReadyConnection() == true) {
	        connectedForReqAuthPhoneReady(false);
        }
        else {
            OnConnectedEvent += connectedForReqAuthPhoneReady;
		    OnQA_ReqAuthPhoneReady(QA_ACK.YES);
	    }
	}
    void OnQA_ReqAuthPhoneReady(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForReqAuthPhoneReady;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhoneReady);
        }
	}
    void connectedForReqAuthPhoneReady(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForReqAuthPhoneReady, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReqAuthPhoneReady;
		
		S_INFO_REQAUTHPHONEREADY p = new S_INFO_REQAUTHPHONEREADY();
		p.szID					= gPTBuffer.szLoginID;	
		p.szSID					= gPTBuffer.szLoginPW;	
		p.nLANG					= (int)gPTBuffer.curLanguage;
		p.szPHONENUM			= authPhoneNum;
		p.szAUTHNUM				= authCode;
		p.send();
    	Debug.Log("Send S_INFO_REQAUTHPHONEREADY ... szPHONENUM=" + authPhoneNum);
	}
	void _rec_Info_ReqAuthPhoneReady() {
		R_INFO_REQAUTHPHONEREADY r	= new R_INFO_REQAUTHPHONEREADY(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);			
	    if (r.nISSUCCESS == 0 || !r.szAUTHNUM.Equals(authCode) ) {
			PANMsgBox.Instance.MessageBox(string.Empty, r.szRESULTMSG);
			PANEL_PhoneConfirm.Instance.EnableRepeateButton(false);
	    }
	    else {
    		PANEL_PhoneConfirm.Instance.EnableRepeateButton(true);
	    }
	}	
	public void PP_ReqAuthPhone(string szCode) {
        authCode = szCode;
	    if (isReadyConnection() == true) {
	        connectedForReqAuthPhone(false);
        }
        else {
            OnConnectedEvent += connectedForReqAuthPhone;
		    OnQA_ReqAuthPhone(QA_ACK.YES);
	    }
	}
    void OnQA_ReqAuthPhone(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForReqAuthPhone;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhone);
        }
	}
    void connectedForReqAuthPhone(bool bRealeaseEvent) {
		Debug.Log("MainHomeSocketProcess:connectedForReqAuthPhone, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReqAuthPhone;
		
		S_INFO_REQAUTHPHONE p = new S_INFO_REQAUTHPHONE();
		p.szID = gPTBuffer.szLoginID;	
		p.szSID = gPTBuffer.szLoginPW;	
		p.nLANG = (int)gPTBuffer.curLanguage;
		p.szAUTHNUM = authCode;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.send();
    	Debug.Log("Send S_INFO_REQAUTHPHONE ...");
	}
	void _rec_Info_ReqAuthPhone() {
		R_INFO_REQAUTHPHONE r	= new R_INFO_REQAUTHPHONE(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);			
		PANMsgBox.Instance.MessageBox(string.Empty, r.szRESULTMSG);
		if (r.nISSUCCESS == 1) {
			PANEL_PhoneConfirm.Instance.AuthCompleted();
		}
	}		
	void _rec_Info_EventWebUrl() {
		
		R_INFO_EVENTWEBURL r	= new R_INFO_EVENTWEBURL(m_bytebuffer);

		System.DateTime dt = System.DateTime.Today;
		string savedstringdata = Config.getString(CONFIGIDX.EVENTWEBSHOW_DATE);			
		string newStringData = dt.Year.ToString() + dt.Month.ToString() + dt.Day.ToString();

		if(savedstringdata.Equals(newStringData))
		{
			return;
		}

		Config.setString(CONFIGIDX.EVENTWEBSHOW_DATE,newStringData);
		
		string[] aGameCode = r.szGAMECODES.Split(',');
		string sCurGameCode = gPTBuffer.GetGameCode();
		for (int i = 0; i < aGameCode.Length; i++) {
			if (aGameCode[i].Equals(sCurGameCode)) {
				string sOpenUrl = r.szURL + string.Format("?userid={0}&sid={1}&gcode={2}&gversion={3}&devicecode={4}", WWW.EscapeURL(gPTBuffer.szLoginID), WWW.EscapeURL(gPTBuffer.szLoginPW), WWW.EscapeURL(gPTBuffer.GetGameCode()), WWW.EscapeURL(gPTBuffer.thisVer.ToString()), gPTBuffer.GET_DEVICETYPE_CODE());
				if (gPTBuffer.isPlatformMobile()) {
					JavaCallTest.Instance.JavaOpenWeb(sOpenUrl);
				} else if (gPTBuffer.isPlatformWeb()) {
				    Application.ExternalCall("OpenWebPage", sOpenUrl);
				}
				break;
			}
		}
	}	
	#endregion
	
	#region --- connect, disconnect ---
	public bool isReadyConnection() {
	    return GameSocket.isActive;
	}
	public bool ReadyConnection(bool bOnLoading = true) {
		if (GameSocket.isActive) return true;
		if (bOnLoading) PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if (!GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) {
			PANLoading.Instance.EnableWindow(false);
			return false;
		}

		return true;
	}	
    public void ResetConnection() {
        OnConnectedEvent = null;
		if (GameSocket.isActive)
			GameSocket.End();
	}
	#endregion
	#endregion
	
	public void GotoSceneLogin() {
		if (!isReadyConnection()) gPTBuffer.SceneLogin();
		ActiveSceneChange |= ActiveLoginScene;
	}
	public void GotoSceneFriends() {
		if (!isReadyConnection()) gPTBuffer.SceneFriends();
		ActiveSceneChange |= ActiveFriendsScene;
	}
	public void GotoSceneShop() {
		if (!isReadyConnection()) gPTBuffer.SceneStore();
		ActiveSceneChange |= ActiveShopScene;
	}
	public void GotoSceneNews() {
		if (!isReadyConnection()) gPTBuffer.SceneNews();
		ActiveSceneChange |= ActiveNewsScene;
	}
	public void GotoSceneOption() {
		if (!isReadyConnection()) gPTBuffer.SceneOption();
		ActiveSceneChange |= ActiveOptionScene;
	}
	public void GotoSceneOtherGames() {
		if (!isReadyConnection()) gPTBuffer.SceneOtherGames();
		ActiveSceneChange |= ActiveOtherGamesScene;
	}
	public void reConnection(string pIP, int nPort, int nCh_No) {
		Debug.Log("reConnection, ip=" + pIP + ", Port=" + nPort + ", ChNo=" + nCh_No);
		gPTBuffer.stMyInfo.szHostIp		= pIP;
		gPTBuffer.stMyInfo.nPort		= nPort;
		gPTBuffer.stMyInfo.nChannel		= nCh_No;

		DestroyConnect();
		reConnectTick = 0.3f;
		reConnectServer = true;				
	}
		
	void ReconnectToServer(int id) {

		Debug.Log("reConnecting...ip=" + gPTBuffer.stMyInfo.szHostIp + ", port=" + gPTBuffer.stMyInfo.nPort);
		if (!GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort)) {
			Debug.Log("reConnecting...failed !!!");
			
			PANLoading.Instance.EnableWindow(false);
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT));
	    }
	    else {
			Debug.Log("reConnecting...success !!! ");
			gPTBuffer.SceneLobby();
		}
	}
	
	void _req_InfoLogin(string szID, string szPwd) {	
		//Config정보 갱신
		stMYINFO stmy   = gPTBuffer.stMyInfo;
		stmy.bFullScreen = Config.getInt(CONFIGIDX.FULLSCREEN) == 1 ? true : false;
		stmy.bDisInvite = Config.getInt(CONFIGIDX.DIS_INVITE) == 1 ? true : false;
		stmy.bDisAllMsg = Config.getInt(CONFIGIDX.DIS_ALLMSG) == 1 ? true : false;
		stmy.bDisGameMsg = Config.getInt(CONFIGIDX.DIS_GAMEMSG) == 1 ? true : false;
		stmy.bSound = Config.getInt(CONFIGIDX.SOUND) == 1 ? true : false;
		stmy.bVoice = Config.getInt(CONFIGIDX.VOICE) == 1 ? true : false;
		stmy.nCharacterNum = Config.getInt(CONFIGIDX.CHARACTERNUM) ;
		stmy.bAutoShow = Config.getInt(CONFIGIDX.AUTOSHOW) == 1 ? true : false;						
				
		gPTBuffer.stMyInfo = stmy;
		
		S_INFO_CONNECTREQ p = new S_INFO_CONNECTREQ();
		p.szID			= szID;		
		p.szSID			= szPwd;	
		p.nLANG			= (int)gPTBuffer.curLanguage;
		p.nDEVICETYPE	= gPTBuffer.GET_DEVICETYPE_CODE();
		p.szGAMECODE	= gPTBuffer.GetGameCode();
		p.szVERSION		= "S" + gPTBuffer.GetGameCode() + "." + gPTBuffer.thisVer;
		p.szPROVIDEID	= gPTBuffer.partnerID;
		p.send();		
		Debug.Log("S_INFO_CONNECTREQ...");
	}	
	
	void UpdateMiniProfile(stINFO_MINIPROFILE	pf) {
		if (pf == null) {
			Debug.Log("UpdateMiniProfile, #ERROR pf == null");
			return;
		}
		MainHomeInterface.Instance.SetGoldSilverMoney(gPTBuffer.__INT64(pf.nHGOLD,pf.nLGOLD));
	}
	
	void UpdateLevelAndExp(stINFO_CARDLEVEL info) {
		if (gPTBuffer.isGameCovua()) {
            MainHomeInterface.Instance.SetLevel(gPTBuffer.INFO_CONNECT.stMYINFO.nGRADE);
        }
        else {
            MainHomeInterface.Instance.SetLevel(info.nCURLEVEL);
        }
			
		long expSpace =  gPTBuffer.__INT64(info.nNEXTLVPOINT_H,info.nNEXTLVPOINT_L) - gPTBuffer.__INT64(info.nCURLVSTARTPOINT_H,info.nCURLVSTARTPOINT_L);
		long expCalc =  gPTBuffer.__INT64(info.nCURLVPOINT_H,info.nCURLVPOINT_L) - gPTBuffer.__INT64(info.nCURLVSTARTPOINT_H,info.nCURLVSTARTPOINT_L);
		
		float fExp = (float)expCalc / (float)expSpace * 100.0f;

		MainHomeInterface.Instance.SetLevelExp( (int)fExp);
		gPTBuffer.SetExpPer( (int)fExp);
	}
	
	void CheckMyRankInfo() {
		for (int i = 0; i < gPTBuffer.INFO_CONNECT.lRANKLIST.Count; i++)	{
			stINFO_RANKINFO pInfo = gPTBuffer.INFO_CONNECT.lRANKLIST[i];
			if (pInfo.szID.Equals(gPTBuffer.szLoginID)) {
				pInfo.nISSENDGOLD = 0;
				return;
			}
		}
	}
	
	void _rec_MyInfo(int id) {
		PANLoading.Instance.EnableWindow(false);
		
		Debug.Log("_rec_MyInfo call id = "+id);
		R_INFO_CONNECTREQ r = gPTBuffer.INFO_CONNECT;
		Config.setInt(CONFIGIDX.PAYMENT_TYPE,		r.stNOTICEINFO.nDEFAULTSHOP);
		gPTBuffer.bFacebookLogin = r.stNOTICEINFO.nACCOUNTTYPE == 1 ? true : false;
		gPTBuffer.bUserGiftGoldUsing = r.stNOTICEINFO.nUSERGIFTGOLD == 1 ? true : false;
		gPTBuffer.bPaymentSelectUsing = r.stNOTICEINFO.nUSEPAYSELECT == 1 ? true : false;
		gPTBuffer.bUseFBPosting	= r.stNOTICEINFO.nUSEFBPOSTING == 1 ? true : false;
		//선물함 저장
		MainHomeGoldBox.Instance.INFOs = r.lGOLDLIST;
		
		CheckMyRankInfo();
		if (r.stMYINFO.szPHOTO.Length == 0) {
			MainHomeInterface.Instance.EnablePhotoReqTip(true);
			MainHomeMenu.Instance.SetMyPhoto(r.stMYINFO.szPHOTO, r.stMYINFO.nSEX);			
		}else{
			MainHomeMenu.Instance.SetMyPhoto(r.stMYINFO.szPHOTO, r.stMYINFO.nSEX);			
		}

		UpdateLevelAndExp(r.stMYLEVEL);		
		UpdateMiniProfile(r.stMYINFO);
		gPTBuffer.szNickName = r.stMYINFO.szNICK;
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(r.stMYINFO.nHGOLD, r.stMYINFO.nLGOLD);
		MainHomeMenu.Instance.SetFreeGoldCount(r.stNOTICEINFO.nCHARGECNT);
		MainHomeMenu.Instance.SetFreeGoldTime(r.stNOTICEINFO.nCHARGETIME);
		MainHomeChannelInfo.Instance.UpdateServerInfo();
		Debug.Log("Ranking list count = " + gPTBuffer.INFO_CONNECT.lRANKLIST.Count);
		MainHomeMenu.Instance.SetGiftBoxCount(r.lGOLDLIST.Count);
		
		MainHomeMenu.Instance.SetMessageCountOfFriends(r.stNOTICEINFO.nNEWMSGCNT);
		if (r.stNOTICEINFO.nNEWNOTICE > 0) {
			MainHomeMenu.Instance.SetNoticeNewMark(true);
		}
		
        int nTotalAppOpenCnt = Config.getInt(CONFIGIDX.OTHER_GAMES);
        if (webAppInfos.Instance.GetOpenAppCount() > nTotalAppOpenCnt) {
            MainHomeMenu.Instance.SetOtherGamesNewMark(true);
        }
        else {
            MainHomeMenu.Instance.SetOtherGamesNewMark(false);
        }
        
		if (r.stMYINFO.szNICK == null || r.stMYINFO.szNICK.Length == 0){
			PANSetNickSex.Instance.EnableWindow(true);
			PANSetNickSex.Instance.SetID(gPTBuffer.szLoginID);
		} else {
			PANEL_ScrollMessage.Instance.ShowMessage("[" + r.stMYINFO.szNICK + "] " + LTEXTMSG.get(LTEXTMSGIDX.WELCOME_MESSAGE), false);

			if (r.stMYOPTION.nISSYNCADDRESS == 0) { //APN
				if (gPTBuffer.isPlatformMobile() == true && Config.getInt(CONFIGIDX.OPTION_PUSH) == 1) {
					JavaCallTest.Instance.RegPushMsg(true);
				}
				else {
					PP_ActivityCheck();
				}
			}
			else if (r.stMYOPTION.nAUTOSYNCADDRESS == 1)
			{
				AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "TimerAutoSyncAddress", 0, 100f*0.001f);
			}
		}		
		
		Debug.Log("Nick name = " + r.stMYINFO.szNICK + ", nISSYNCADDRESS = " + r.stMYOPTION.nISSYNCADDRESS);
	}
	
	void _rec_Customize() {
		Debug.Log("R_INFO_CUSTOMIZE...");
		gPTBuffer.customize = new R_INFO_CUSTOMIZE(m_bytebuffer);
	}
	void TimerAutoSyncAddress(int id)
	{
		if (isReadyConnection() == true) {
			AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "TimerAutoSyncAddress", 0, 100f*0.001f);
			return;
		}		
		int nCount = PhoneAddressManager.Instance.isNewPhoneBook();
		if (nCount > 0) {
			PP_SyncAddressReady();
		}
		else {
			if (gPTBuffer.isPlatformMobile() == true && Config.getInt(CONFIGIDX.OPTION_PUSH) == 1)
			{
				JavaCallTest.Instance.RegPushMsg(true);
			}
			else
			{
				PP_ActivityCheck();
			}
		}
	}	
	void OnTimerChangeScene(int nID) {
		if (nID == 0)  GotoSceneLogin();
	}
	void OnApplicationPause(bool bPause) {
		if (bPause) return;
		
		if (gPTBuffer.isPlatformAndroid()) {
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}

		if (gPTBuffer.isPlatformAndroid()) {
			JavaCallTest.Instance.activity.Call("callTest", "screen set");
		}
				
	}

	public void PP_ReqSafeOpen()
	{
	    if (isReadyConnection() == true) {
	        connectedForReqSafeOpen(false);
        }
        else {
            OnConnectedEvent += connectedForReqSafeOpen;
		    OnQA_ReqSafeOpen(QA_ACK.YES);
	    }
	}

	private void OnQA_ReqSafeOpen(QA_ACK ack)
	{
		if (ack != QA_ACK.YES){
			OnConnectedEvent -= connectedForReqSafeOpen;
			return;
		}
		if (ReadyConnection() == false) {
            PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqSafeOpen);
        }
	}

	private void connectedForReqSafeOpen(bool bRealeaseEvent) {
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReqSafeOpen;
		S_INFO_SAFEBOXINFOREQ p = new S_INFO_SAFEBOXINFOREQ();
		p.szID	= gPTBuffer.szLoginID;
		p.szSID	= gPTBuffer.szLoginPW;
		p.szGAMECODE = gPTBuffer.GetGameCode();
		p.nLANG	= (int)gPTBuffer.curLanguage;
		p.send();
	}

	void _rec_Info_SafeBoxInfoReq()
	{
		R_INFO_SAFEBOXINFOREQ r = new R_INFO_SAFEBOXINFOREQ(m_bytebuffer);
		gPTBuffer.stSafeInfo = r;
		if (r.nRESULT == 0) // 금고 생성 비밀번호 미등록(최초 등록)
		{
			// 금고화면을 띄운다.
			PANEL_LOGINBOX.Instance.EnableWindow(true);
		}
		else if (r.nRESULT == 1) // 레벨 제한
		{
			string msg = LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_LIMITLEVEL);
			msg = msg.Replace("@level", gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSAFELVLIMIT.ToString());
			PANMsgBox.Instance.MessageBox(string.Empty, msg);
		}
		else if (r.nRESULT == 2) // 횟수 제한
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.SAFE_MSG_LIMITCOUNT));
		}
		else if (r.nRESULT == 100) // 정상
		{
			// 금고 화면을 띄운다.
			PANEL_SETBOXPASS.Instance.EnableWindow(true);
		}
		
		PANLoading.Instance.EnableWindow(false);
	}

}
