using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root of the Game scene (one chess room): owns the board, the frame clock and the animation
/// managers, receives the game server's messages (table by message id, as the other scenes'
/// *SocketProcess) and hands each to CBOARD, CPLAYER or its dialog, and holds the room's buttons.
/// </summary>
public class GameMain : MonoBehaviour
{
	public static GameMain			Instance		= null;
	public static GameObject		_objGameMain	= null;

	// seconds since the scene started, the clock of every timer in the scene
	public static float				_fSysTime		= 0f;
	public static bool				_bEmoSend		= false;
	public static int				_nIsVirtualRoom	= 0;

	public static CANI_MANAGER		_g_AniMgr		= new CANI_MANAGER();
	public static CANI_MANAGER		_g_LoopAniMgr	= new CANI_MANAGER();
	public static CANI_MANAGER		_g_AniLabelMgr	= new CANI_MANAGER();

	public REC_DLG_SEND_MESSAGE		_scDlg_SendMsg;
	public REC_DLG_USERINFO			_scDlg_UserInfo;
	public REC_DLG_MSGBOX			_scDlg_MsgBox;

	// room buttons
	public UIButton					_btnReady;
	public UILabel					_lbReady;
	public UIButton					_btnStart;

	private CBOARD					_Board			= new CBOARD();
	private stMATCHOPTION			_stMatchOption	= null;
	private bool[]					_abReady		= new bool[2];
	private bool					_bGiveup		= false;
	private bool					_bNetMsg		= false;
	// avatars are turned only when the screen is rotated (-1 left, 1 right)
	private int						_nScreenMode	= 0;

	private const int				eventMaxLimited	= 2048;
	private ProtocolEventCall[]		ptFunc;
	private int[]					m_iData;
	private ByteBuffer[]			m_bytebuffer;

	void Awake()
	{
		Instance = this;
		_objGameMain = gameObject;
		_fSysTime = 0f;
		_bEmoSend = false;

		_g_AniMgr.clear(false);
		_g_LoopAniMgr.clear(false);
		_g_AniLabelMgr.clear(false);

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate();
	}

	void Start()
	{
		if (gPTBuffer.intoRoomInfo != null)
			_nIsVirtualRoom = gPTBuffer.intoRoomInfo.nISVIRTUALROOM;

		_Board.Init();
		Set_RoomButtons();
	}

	void Update()
	{
		_fSysTime += Time.deltaTime;

		SocketProcess();
		SocketChecker();

		_Board.Board_Proc();

		_g_AniMgr.Process(_fSysTime);
		_g_LoopAniMgr.Process(_fSysTime);
		_g_AniLabelMgr.Process(_fSysTime);

		if (Input.GetKeyUp(KeyCode.Escape))
			OnExit();
	}

	//------------------------------------------------------------ access
	public CBOARD GetBoard() { return _Board; }
	public int GetScreenMode() { return _nScreenMode; }
	public string GetMyID() { return gPTBuffer.stMyInfo.szId; }
	public int GetMyRoomNo() { return gPTBuffer.intoRoomInfo == null ? 0 : gPTBuffer.intoRoomInfo.nNO; }
	public string GetMyChannelName() { return gPTBuffer.stMyInfo.szChannelName; }

	public void _set_DlgShow(GameObject obj, bool bShow)
	{
		if (obj != null) obj.SetActive(bShow);
	}

	private void ShowMsg(string szMsg)
	{
		_set_DlgShow(REC_DLG_MSGBOX._ojMsgBox != null ? REC_DLG_MSGBOX._ojMsgBox : _scDlg_MsgBox.gameObject, true);
		_scDlg_MsgBox.Show(string.Empty, szMsg);
	}

	//------------------------------------------------------------ socket
	bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= 1001;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("GameMain:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		ptFunc[index] = pEvent;
		return true;
	}

	void InitializeDelegate()
	{
		SetPEHandler((int)PK.R_LOBBYUSERINFOREQUEST, new ProtocolEventCall(_rec_UserInfoReq));
		SetPEHandler((int)PK.R_REQ_SENDLIKE, new ProtocolEventCall(_rec_SendLike));
		SetPEHandler((int)PK.R_REQ_SENDMESSAGE, new ProtocolEventCall(_rec_SendMessage));
		SetPEHandler((int)PK.R_INTOSESSIONROOMOK, new ProtocolEventCall(_rec_IntoRoomOk));
		SetPEHandler((int)PK.R_GAMEUSERLIST, new ProtocolEventCall(_rec_GameUserList));
		SetPEHandler((int)PK.R_OTHERPLAYERJOINED, new ProtocolEventCall(_rec_PlayerJoined));
		SetPEHandler((int)PK.R_OTHERPLAYERLEFT, new ProtocolEventCall(_rec_PlayerLeft));
		SetPEHandler((int)PK.R_OUTTOSESSIONROOMERROR, new ProtocolEventCall(_rec_RoomOutErr));
		SetPEHandler((int)PK.R_SESSIONINVITEREQUEST, new ProtocolEventCall(_rec_InviteList));
		SetPEHandler((int)PK.R_SESSIONINVITEERROR, new ProtocolEventCall(_rec_InviteErr));
		SetPEHandler((int)PK.R_SESSIONALLMESSAGE, new ProtocolEventCall(_rec_AllMessage));
		SetPEHandler((int)PK.R_PLAYERINFOMOD, new ProtocolEventCall(_rec_PlayerInfoMod));
		SetPEHandler((int)PK.R_GAMESTART, new ProtocolEventCall(_rec_GameStart));
		SetPEHandler((int)PK.R_GAMESTARTERROR, new ProtocolEventCall(_rec_GameStartErr));
		SetPEHandler((int)PK.R_SESSIONCHATMSG, new ProtocolEventCall(_rec_Chat));
		SetPEHandler((int)PK.R_USERPOSCHANGE, new ProtocolEventCall(_rec_UserPosChange));
		SetPEHandler((int)PK.R_CHANGESYNC, new ProtocolEventCall(_rec_ChangeSync));
		SetPEHandler((int)PK.R_RESULTINFO, new ProtocolEventCall(_rec_ResultInfo));
		SetPEHandler((int)PK.R_RESULTSUM, new ProtocolEventCall(_rec_ResultSum));
		SetPEHandler((int)PK.R_CURRENTHOST, new ProtocolEventCall(_rec_CurrentHost));
		SetPEHandler((int)PK.R_EXITBOOKING, new ProtocolEventCall(_rec_ExitBooking));
		SetPEHandler((int)PK.R_GAMESTATEDATA, new ProtocolEventCall(_rec_GameStateData));
		SetPEHandler((int)PK.R_MOVEENABLEPOS, new ProtocolEventCall(_rec_MoveEnablePos));
		SetPEHandler((int)PK.R_MOVEENABLEPOSERROR, new ProtocolEventCall(_rec_MoveEnablePosErr));
		SetPEHandler((int)PK.R_PIECEMOVE, new ProtocolEventCall(_rec_PieceMove));
		SetPEHandler((int)PK.R_PIECEMOVEERROR, new ProtocolEventCall(_rec_PieceMoveErr));
		SetPEHandler((int)PK.R_GAMECHALLENGE, new ProtocolEventCall(_rec_GameChallenge));
		SetPEHandler((int)PK.R_GAMECHALLENGEERROR, new ProtocolEventCall(_rec_GameChallengeErr));
		SetPEHandler((int)PK.R_GAMECHALLENGESETERROR, new ProtocolEventCall(_rec_GameChallengeSetErr));
		SetPEHandler((int)PK.R_GAMETURN, new ProtocolEventCall(_rec_GameTurn));
		SetPEHandler((int)PK.R_MATCHUSERCHANGERESULT, new ProtocolEventCall(_rec_MatchUserChangeResult));
		SetPEHandler((int)PK.R_GAMEOVER, new ProtocolEventCall(_rec_GameOver));
		SetPEHandler((int)PK.R_RETURNREQUEST, new ProtocolEventCall(_rec_ReturnRequest));
		SetPEHandler((int)PK.R_RETURNRESULTCANCEL, new ProtocolEventCall(_rec_ReturnResultCancel));
		SetPEHandler((int)PK.R_RETURNRESULTOK, new ProtocolEventCall(_rec_ReturnResultOk));
		SetPEHandler((int)PK.R_DRAWREQUEST, new ProtocolEventCall(_rec_DrawRequest));
		SetPEHandler((int)PK.R_DRAWRESULT, new ProtocolEventCall(_rec_DrawResult));
		SetPEHandler((int)PK.R_TIMEMSG, new ProtocolEventCall(_rec_TimeMsg));
		SetPEHandler((int)PK.R_RESULTSYNC, new ProtocolEventCall(_rec_ResultSync));
		SetPEHandler((int)PK.R_READY, new ProtocolEventCall(_rec_Ready));
		SetPEHandler((int)PK.R_READYCANCEL, new ProtocolEventCall(_rec_ReadyCancel));
		SetPEHandler((int)PK.R_READY_KICKOUT, new ProtocolEventCall(_rec_ReadyKickOut));
		SetPEHandler((int)PK.R_PROMOTION, new ProtocolEventCall(_rec_Promotion));
		SetPEHandler((int)PK.R_PROMOTION_SET, new ProtocolEventCall(_rec_PromotionSet));
		SetPEHandler((int)PK.R_PROMOTION_ERROR, new ProtocolEventCall(_rec_PromotionErr));
		SetPEHandler((int)PK.R_EMOTICONSEND, new ProtocolEventCall(_rec_Emoticon));
		SetPEHandler((int)PK.R_CHANGE_REQUEST, new ProtocolEventCall(_rec_ChangeRequest));
		SetPEHandler((int)PK.R_OPTION_CHANGE, new ProtocolEventCall(_rec_OptionChange));
	}

	void SocketProcess()
	{
		for (int i = 0; i < 10; ++i)
		{
			if (GameSocket.isActive == false) return;
			if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false) return;

			int nIdx = m_iData[0] - 1001;
			if (nIdx < 0 || nIdx >= eventMaxLimited)
			{
				Debug.Log("GameMain:SocketProcess, #ERROR ID=" + m_iData[0]);
				return;
			}

			if (ptFunc[nIdx] != null)
				ptFunc[nIdx]();
			else
				Debug.Log("SOCKET : PK.CODE = " + ((PK)m_iData[0]).ToString() + ",  have no func");
		}
	}

	// a lost connection ends at the login scene (REC_DLG_MSGBOX OK)
	void SocketChecker()
	{
		if (_bNetMsg || (GameSocket.m_bdisMessage == false && GameSocket.m_bfaileMsg == false)) return;

		_bNetMsg = true;
		_scDlg_MsgBox.Set_NetMsg(MSG_TYPE.LOGIN);
		ShowMsg(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
	}

	//------------------------------------------------------------ room
	void _rec_IntoRoomOk()
	{
		gPTBuffer.intoRoomInfo = new R_INTOSESSIONROOMOK(m_bytebuffer);
		_nIsVirtualRoom = gPTBuffer.intoRoomInfo.nISVIRTUALROOM;
	}

	void _rec_GameUserList()
	{
		_Board.Set_UserList(new R_GAMEUSERLIST(m_bytebuffer));
		Set_RoomButtons();
	}

	void _rec_PlayerJoined()
	{
		_Board.Set_PlayerJoined(new R_OTHERPLAYERJOINED(m_bytebuffer));
		Set_RoomButtons();
	}

	// my own leave takes me back to the lobby
	void _rec_PlayerLeft()
	{
		R_OTHERPLAYERLEFT rItem = new R_OTHERPLAYERLEFT(m_bytebuffer);
		if (rItem.szOUTID == GetMyID())
		{
			GotoSceneLobby();
			return;
		}
		_Board.Set_PlayerLeft(rItem);
		_abReady[0] = _abReady[1] = false;
		Set_RoomButtons();
	}

	void _rec_RoomOutErr() { ShowMsg(new R_OUTTOSESSIONROOMERROR(m_bytebuffer).szERRMSG); }

	void _rec_CurrentHost()
	{
		_Board.Set_CurrentHost(new R_CURRENTHOST(m_bytebuffer));
		Set_RoomButtons();
	}

	void _rec_PlayerInfoMod() { _Board.Set_PlayerInfo(new R_PLAYERINFOMOD(m_bytebuffer).stUSER); }

	// the spectators' queue to take a seat
	void _rec_UserPosChange()
	{
		R_USERPOSCHANGE rItem = new R_USERPOSCHANGE(m_bytebuffer);
		List<CPLAYER> lPlayer = _Board.Get_PlayerList();
		for (int i = 0; i < lPlayer.Count; i++)
			lPlayer[i].Set_JoinBooking(-1);
		for (int i = 0; i < rItem.lORDER.Count; i++)
		{
			CPLAYER pPlayer = _Board.Get_Player(rItem.lORDER[i].szID);
			if (pPlayer != null) pPlayer.Set_JoinBooking(rItem.lORDER[i].nORDER);
		}
	}

	void _rec_ChangeSync()
	{
		R_CHANGESYNC rItem = new R_CHANGESYNC(m_bytebuffer);
		for (int i = 0; i < rItem.lCHANGE.Count; i++)
			_Board.Change_User(rItem.lCHANGE[i].szUSERID, rItem.lCHANGE[i].nUSERSERIAL, null, 0);
		Set_RoomButtons();
	}

	void _rec_MatchUserChangeResult() { _Board.Set_MatchUserChangeResult(new R_MATCHUSERCHANGERESULT(m_bytebuffer)); }

	void _rec_ExitBooking()
	{
		R_EXITBOOKING rItem = new R_EXITBOOKING(m_bytebuffer);
		CPLAYER pPlayer = _Board.Get_Player(rItem.szSZID);
		if (pPlayer != null) pPlayer.Set_Exit_Booking(rItem.nEXIT == 1);
		if (rItem.szSZID == GetMyID() && rItem.nEXIT == 1)
			ShowMsg(GTEXT.get(GTEXTIDX.T_CTMSG_EXITBOOKING));
	}

	void _rec_InviteList()
	{
		REC_DLG_INVITELIST.Instance.Show(new R_SESSIONINVITEREQUEST(m_bytebuffer).lUSERS);
		_set_DlgShow(REC_DLG_INVITELIST._ojInvite != null ? REC_DLG_INVITELIST._ojInvite : REC_DLG_INVITELIST.Instance.gameObject, true);
	}

	void _rec_InviteErr() { ShowMsg(new R_SESSIONINVITEERROR(m_bytebuffer).szERRMSG); }

	void _rec_AllMessage() { ShowMsg(new R_SESSIONALLMESSAGE(m_bytebuffer).szERRMSG); }

	//------------------------------------------------------------ user info, like, message
	void _rec_UserInfoReq()
	{
		_scDlg_UserInfo.Show(new R_LOBBYUSERINFOREQUEST(m_bytebuffer));
		_set_DlgShow(REC_DLG_USERINFO._ojUserInfo != null ? REC_DLG_USERINFO._ojUserInfo : _scDlg_UserInfo.gameObject, true);
	}

	void _rec_SendLike()
	{
		R_REQ_SENDLIKE rItem = new R_REQ_SENDLIKE(m_bytebuffer);
		if (rItem.nISSUCCESS == 1) _scDlg_UserInfo.LikeUp();
		ShowMsg(rItem.szRESULTMSG);
	}

	void _rec_SendMessage() { ShowMsg(new R_REQ_SENDMESSAGE(m_bytebuffer).szRESULTMSG); }

	//------------------------------------------------------------ chat
	// bubbles sit on the two seats: position 0 is me
	void _rec_Chat()
	{
		R_SESSIONCHATMSG rItem = new R_SESSIONCHATMSG(m_bytebuffer);
		Panel_Chat.Instance.AddListMsg(rItem.szID, rItem.szCHATMSG);

		CPLAYER pPlayer = _Board.Get_Player(rItem.szID);
		if (pPlayer != null) Panel_Chat.Instance.EnableMsgBox(pPlayer.GetPos(), true, rItem.szCHATMSG);
	}

	void _rec_Emoticon()
	{
		R_EMOTICONSEND rItem = new R_EMOTICONSEND(m_bytebuffer);
		if (rItem.szID == GetMyID()) _bEmoSend = false;

		CPLAYER pPlayer = _Board.Get_Player(rItem.szID);
		if (pPlayer != null && pPlayer.GetPos() < gPTBuffer.MAX_USER)
			Panel_Chat.Instance.EnableMsgEmoticon(pPlayer.GetPos(), true, rItem.nEINDEX);
	}

	//------------------------------------------------------------ match
	void _rec_GameChallenge()
	{
		R_GAMECHALLENGE rItem = new R_GAMECHALLENGE(m_bytebuffer);
		_stMatchOption = rItem.stOPTION;
		_Board.set_option(rItem);
	}

	void _rec_GameChallengeErr() { ShowMsg(new R_GAMECHALLENGEERROR(m_bytebuffer).szERRMSG); }

	void _rec_GameChallengeSetErr() { ShowMsg(new R_GAMECHALLENGESETERROR(m_bytebuffer).szERRMSG); }

	void _rec_Ready()
	{
		R_READY rItem = new R_READY(m_bytebuffer);
		if (rItem.nSERIAL1 >= 0 && rItem.nSERIAL1 < 2) _abReady[rItem.nSERIAL1] = rItem.nREADY1 == 1;
		if (rItem.nSERIAL2 >= 0 && rItem.nSERIAL2 < 2) _abReady[rItem.nSERIAL2] = rItem.nREADY2 == 1;
		Set_RoomButtons();
	}

	void _rec_ReadyCancel()
	{
		_abReady[0] = _abReady[1] = false;
		Set_RoomButtons();
	}

	void _rec_ReadyKickOut() { ShowMsg(new R_READY_KICKOUT(m_bytebuffer).szMESSAGE); }

	// a new game: the board is set up again from the server's board
	void _rec_GameStart()
	{
		R_GAMESTART rItem = new R_GAMESTART(m_bytebuffer);
		_stMatchOption = rItem.stOPTION;
		_bGiveup = false;
		_abReady[0] = _abReady[1] = false;

		_Board.Set_MatchTimeAni(false);
		_Board.Set_ReturnCntAni(false);
		_Board.Init();
		_Board.Start(rItem);
		Set_RoomButtons();
	}

	void _rec_GameStartErr()
	{
		new R_GAMESTARTERROR(m_bytebuffer);
		ShowMsg(GTEXT.get(GTEXTIDX.T_CTMSG_MATCH_REFUSE));
	}

	// a spectator entering a running game gets the whole game
	void _rec_GameStateData()
	{
		_Board.Set_GameStateData(new R_GAMESTATEDATA(m_bytebuffer));
		Set_RoomButtons();
	}

	void _rec_GameTurn() { _Board.Set_Turn(new R_GAMETURN(m_bytebuffer)); }

	void _rec_MoveEnablePos() { _Board.Set_MoveEnablePos(new R_MOVEENABLEPOS(m_bytebuffer)); }

	void _rec_MoveEnablePosErr()
	{
		new R_MOVEENABLEPOSERROR(m_bytebuffer);
		_Board.Move_Cancel();
	}

	// szID's main time is over: from now on each stop refills one period (CPLAYER.stop_Time)
	void _rec_TimeMsg()
	{
		CPLAYER pPlayer = _Board.Get_Player(new R_TIMEMSG(m_bytebuffer).szID);
		if (pPlayer != null) pPlayer.Set_SecTime();
	}

	void _rec_PieceMove() { _Board.Set_PieveMove(new R_PIECEMOVE(m_bytebuffer)); }

	// a refused move gives the turn back to the mover
	void _rec_PieceMoveErr()
	{
		new R_PIECEMOVEERROR(m_bytebuffer);
		_Board.Move_Cancel();
		if (_Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_MOVE_WAIT) _Board.Step_Reg();
	}

	// the mover picks the promoted kind in REC_DLG_PROMOTION (nTIME in ms)
	void _rec_Promotion()
	{
		R_PROMOTION rItem = new R_PROMOTION(m_bytebuffer);
		if (rItem.szID != GetMyID()) return;

		REC_DLG_PROMOTION.Instance.Clear();
		REC_DLG_PROMOTION.Instance.Set(rItem, rItem.nTIME * 0.001f);
		_set_DlgShow(REC_DLG_PROMOTION.Instance.gameObject, true);
	}

	void _rec_PromotionSet() { _Board.Set_Promotion(new R_PROMOTION_SET(m_bytebuffer)); }

	void _rec_PromotionErr() { ShowMsg(new R_PROMOTION_ERROR(m_bytebuffer).szMESSAGE); }

	//------------------------------------------------------------ take back, draw, give up
	private void Rec_Response()
	{
		_Board.Rec_Response();
		REC_DLG_RESPONSE.Instance.Hide();
	}

	// the opponent's request, answered in REC_DLG_REPORT within 10 s
	private void ShowReport(DLG_REPORT_TYPE eType, string szID, stOPTION option)
	{
		REC_DLG_REPORT.Instance.Set(eType, szID, 10f, option);
		_set_DlgShow(REC_DLG_REPORT.Instance.gameObject, true);
	}

	void _rec_ReturnRequest()
	{
		R_RETURNREQUEST rItem = new R_RETURNREQUEST(m_bytebuffer);
		if (rItem.szID != GetMyID()) ShowReport(DLG_REPORT_TYPE.DLG_RETURN, rItem.szID, null);
	}

	void _rec_ReturnResultCancel()
	{
		R_RETURNRESULTCANCEL rItem = new R_RETURNRESULTCANCEL(m_bytebuffer);
		Rec_Response();
		if (rItem.szID == GetMyID()) ShowMsg(GTEXT.get(GTEXTIDX.T_CTMSG_RETURN_REFUSE));
	}

	// nRMOVE_CNT moves are taken back; the requester has nRETURNCNT take-backs left
	void _rec_ReturnResultOk()
	{
		R_RETURNRESULTOK rItem = new R_RETURNRESULTOK(m_bytebuffer);
		Rec_Response();
		_Board.Move_Back(rItem.nRMOVE_CNT);

		CPLAYER pPlayer = _Board.Get_Player(rItem.szID);
		if (pPlayer != null) pPlayer.Set_ReturnCnt(rItem.nRETURNCNT);
	}

	void _rec_DrawRequest()
	{
		R_DRAWREQUEST rItem = new R_DRAWREQUEST(m_bytebuffer);
		if (rItem.szID != GetMyID()) ShowReport(DLG_REPORT_TYPE.DLG_DRAW, rItem.szID, null);
	}

	// an agreed draw ends with the result; this is the refusal
	void _rec_DrawResult()
	{
		R_DRAWRESULT rItem = new R_DRAWRESULT(m_bytebuffer);
		Rec_Response();
		if (rItem.szID == GetMyID()) ShowMsg(GTEXT.get(GTEXTIDX.T_CTMSG_DRAW_REFUSE));
	}

	// nTYPE 1: the coming result is a give-up by szID
	void _rec_ResultSync()
	{
		R_RESULTSYNC rItem = new R_RESULTSYNC(m_bytebuffer);
		if (rItem.nTYPE == 1) _bGiveup = true;
	}

	void _rec_GameOver()
	{
		new R_GAMEOVER(m_bytebuffer);
		_Board.Step_ResultWait();
	}

	// the result: dialog with the money change, then both players' new records
	void _rec_ResultInfo()
	{
		R_RESULTINFO rItem = new R_RESULTINFO(m_bytebuffer);
		Rec_Response();

		_Board.Set_GameResult(rItem, _bGiveup);
		_Board.Step_Result();
		_Board.Set_PlayerInfo(rItem.stUSER1);
		_Board.Set_PlayerInfo(rItem.stUSER2);

		stMATCHUSERINFO me = rItem.stUSER1.szID == GetMyID() ? rItem.stUSER1 : rItem.stUSER2.szID == GetMyID() ? rItem.stUSER2 : null;
		if (me != null)
			gPTBuffer.stMyInfo.n64Money = FUNCTION.__INT64(me.stMONEY.nHIMONEY, me.stMONEY.nLOMONEY);
		_bGiveup = false;
	}

	// the round is over: ready and start again
	void _rec_ResultSum()
	{
		new R_RESULTSUM(m_bytebuffer);
		_Board.Step_Stop();
		Set_RoomButtons();
	}

	//------------------------------------------------------------ match option change
	void _rec_ChangeRequest()
	{
		ShowReport(DLG_REPORT_TYPE.DLG_OPTION_CHEANGE, string.Empty, new R_CHANGE_REQUEST(m_bytebuffer).stOPTION);
	}

	// nAGREETYPE 1 agreed (the clocks and take-back counts blink until the start), 2 refused
	void _rec_OptionChange()
	{
		R_OPTION_CHANGE rItem = new R_OPTION_CHANGE(m_bytebuffer);
		if (rItem.nAGREETYPE == 1)
		{
			_Board.Set_MatchTimeAni(true);
			_Board.Set_ReturnCntAni(true);
		}
		else
			ShowMsg(GTEXT.get(GTEXTIDX.T_CTMSG_REJECT));
	}

	//------------------------------------------------------------ buttons
	/// <summary>
	/// Before a game: the host has Start (enabled once the other seat is ready), the other seated
	/// player Ready / Cancel; spectators have neither.
	/// </summary>
	private void Set_RoomButtons()
	{
		bool bStop = _Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_STOP;
		CPLAYER pMe = _Board.Get_MyInfo();
		int nSerial = _Board.Get_MySerial();
		bool bSeated = pMe != null && nSerial >= 0 && nSerial < gPTBuffer.MAX_USER;
		bool bHost = bSeated && pMe.isHost();

		_btnStart.gameObject.SetActive(bStop && bHost);
		_btnStart.isEnabled = _Board.is_StartReady() && _abReady[nSerial == 0 ? 1 : 0];

		_btnReady.gameObject.SetActive(bStop && bSeated && !bHost);
		_lbReady.text = GTEXT.get(bSeated && _abReady[nSerial] ? GTEXTIDX.T_B_READY_CANCEL : GTEXTIDX.T_B_READY);
	}

	// board sprites (pieces, move points) send their clicks here (FUNCTION)
	void OnClickSprite(GameObject obj)
	{
		_Board.Select_Proc(obj.GetComponent<UISprite>(), 0, 0, 0);
	}

	void OnReady() { new S_READY().send(); }

	void OnStart() { new S_GAMESTART().send(); }

	void OnExit() { gPTBuffer.req_RoomOut(); }

	void OnDraw() { ShowMyReport(DLG_REPORT_TYPE.DLG_MYSELF_DRAW); }

	void OnGiveup() { ShowMyReport(DLG_REPORT_TYPE.DLG_MYSELF_GIVEUP); }

	void OnReturn()
	{
		if (_Board.Get_Return_Option()) ShowMyReport(DLG_REPORT_TYPE.DLG_MYSELF_RETURN);
	}

	// my own requests are asked in REC_DLG_REPORT first, only while a game runs
	private void ShowMyReport(DLG_REPORT_TYPE eType)
	{
		CBOARD.BOARD_STEP step = _Board.Get_Step();
		if (step != CBOARD.BOARD_STEP.PLAY_REG && step != CBOARD.BOARD_STEP.PLAY_REG_WAIT) return;
		ShowReport(eType, GetMyID(), null);
	}

	// host, before a game: the match option dialog (1584)
	void OnOption()
	{
		if (_stMatchOption == null || _Board.Get_Step() != CBOARD.BOARD_STEP.PLAY_STOP) return;
		REC_DLG_OPTION.Instance.SetStartOption(_stMatchOption);
		_set_DlgShow(REC_DLG_OPTION.Instance.gameObject, true);
	}

	void OnInvite() { gPTBuffer.req_InviteOpen(); }

	void OnWatcher()
	{
		REC_DLG_WATCHERINFO.Instance.DelInfo();
		REC_DLG_WATCHERINFO.Instance.AddInfo(_Board.Get_WatcherList());
		REC_DLG_WATCHERINFO.Instance.Show();
	}

	// a watcher row of REC_DLG_WATCHERINFO
	void OnWatcherInfo(GameObject obj)
	{
		gPTBuffer.req_UserInfo(obj.transform.parent.FindChild("ID").GetComponent<UILabel>().text);
	}

	void OnUserInfo0() { ReqUserInfo(0); }

	void OnUserInfo1() { ReqUserInfo(1); }

	private void ReqUserInfo(int nPos)
	{
		CPLAYER pPlayer = _Board.Get_Player_Pos(nPos);
		if (pPlayer != null) gPTBuffer.req_UserInfo(pPlayer.GetID());
	}

	void OnHistoryBegin() { PlayHistory(HISTOTYPE.H_BEGIN); }

	void OnHistoryBack() { PlayHistory(HISTOTYPE.H_BACK); }

	void OnHistoryNext() { PlayHistory(HISTOTYPE.H_NEXT); }

	void OnHistoryEnd() { PlayHistory(HISTOTYPE.H_END); }

	// replay of the moves; at the last move play goes on
	private void PlayHistory(HISTOTYPE eType)
	{
		_Board.Set_HistoryPlay(true);
		_Board.Play_History((int)eType);
		if (_Board.Get_HistoryPos() < _Board.Get_HistorySize()) return;

		_Board.Set_HistoryPlay(false);
		if (_Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG) _Board.Step_Reg();
	}

	private void GotoSceneLobby()
	{
		_Board.Clear();
		_g_AniMgr.clear(false);
		_g_LoopAniMgr.clear(false);
		_g_AniLabelMgr.clear(false);
		gPTBuffer.SceneLobby();
	}
}
