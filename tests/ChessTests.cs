using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The opponent: a raw game-server connection with the client's framing ([i32][i32 len][AES(i32 id + body)]), writing with the client's structs and reading with its R_ classes.
public class Peer : IDisposable
{
	TcpClient c = new TcpClient();
	List<(int, byte[])> got = new List<(int, byte[])>();
	public Account acc;

	public Peer(Server srv, string szID)
	{
		acc = srv.st.Add(szID, "secret11", szID + "@x.com");
		srv.st.NewSession(acc);
		CryptAES.initialize();
		c.Connect("127.0.0.1", srv.st.nGamePort);
		new Thread(Read) { IsBackground = true }.Start();
		Send(1002, o => { PKMAKER.make_String(o, acc.szID); PKMAKER.make_String(o, acc.szSID); PKMAKER.make_Long(o, srv.st.channels[0].nCHNO); });
		Wait(1003);
	}

	void Read()
	{
		try
		{
			Stream s = c.GetStream();
			byte[] head = new byte[8];
			while (Fill(s, head))
			{
				byte[] cipher = new byte[BitConverter.ToInt32(head, 4)];
				if (!Fill(s, cipher)) return;
				byte[] plain;
				lock (typeof(CryptAES)) plain = CryptAES.decrypt(cipher);
				lock (got) got.Add((BitConverter.ToInt32(plain, 0), plain.Skip(4).ToArray()));
			}
		}
		catch (Exception) { }
	}

	static bool Fill(Stream s, byte[] b)
	{
		for (int n = 0, r; n < b.Length; n += r) if ((r = s.Read(b, n, b.Length - n)) <= 0) return false;
		return true;
	}

	// the body after nIDX
	public void Send(int nID, Action<ByteBuffer> write = null)
	{
		ByteBuffer o = new ByteBuffer();
		PKMAKER.make_Long(o, 0);
		write?.Invoke(o);
		byte[] body = o.array(), plain = new byte[4 + body.Length];
		BitConverter.GetBytes(nID).CopyTo(plain, 0);
		body.CopyTo(plain, 4);
		byte[] cipher;
		lock (typeof(CryptAES)) cipher = CryptAES.encrypt(plain);
		byte[] frame = new byte[8 + cipher.Length];
		BitConverter.GetBytes(cipher.Length).CopyTo(frame, 4);
		cipher.CopyTo(frame, 8);
		c.GetStream().Write(frame, 0, frame.Length);
	}

	// the first unread message of that id (the ones before it are dropped), while the client's frames run
	public ByteBuffer[] Wait(int nID, float s = 5)
	{
		ByteBuffer[] b = null;
		Play.RunUntil(() =>
		{
			lock (got)
			{
				int i = got.FindIndex(x => x.Item1 == nID);
				if (i < 0) return false;
				b = new[] { new ByteBuffer() };
				if (got[i].Item2.Length > 0) b[0].put(got[i].Item2);
				got.RemoveRange(0, i + 1);
				return true;
			}
		}, s);
		Assert.True(b != null, "no message " + nID);
		return b;
	}

	public void Dispose() { c.Close(); }
}

// The chess room's jobs: the client (this process, from the start) plays a peer on one stand-in server.
public class ChessTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public void Dispose() { Stage.Reset(); srv.Stop(); }

	static stBOARDPOINT Sq(string s) { return new stBOARDPOINT { nCOL = s[0] - 'a', nROW = '8' - s[1] }; }

	// the client logs in from the start, picks the first server in the main home, makes a room in the lobby (free: at no stake); the peer joins it
	Peer Room(string szPeer = "bob", bool bFree = false)
	{
		Account a = srv.st.Add("carol1", "secret11", "carol1@x.com");
		Peer p = new Peer(srv, szPeer);
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin", 5));
		Play.RunUntil(null, 2f);
		Play.Exec("type PANLogin._scEditID carol1");
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome" && Stage.Scripts("MainHomeServerInfoItem").Count > 0, 10));
		Assert.True(Play.RunUntil(() => !GameSocket.isActive, 5));	// the main home's own requests done
		Play.Exec("click MainHomeChannelInfo.OnSelectedServer MainHomeServerInfoItem[0]");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCGameLobby", 5));
		Play.RunUntil(null, 1f);
		Play.Exec("click GameLobbyMenu.OnMakeRoom");
		Play.RunUntil(null, 1f);
		if (bFree) Play.Exec("click REC_DLG_MAKEROOM.OnSELECTANTI ITEM_ANTI[" + Stage.Scripts("ITEM_ANTI").FindIndex(i => ((ITEM_ANTI)i)._nAntiMoney == 0) + "]");
		Play.Exec("click REC_DLG_MAKEROOM.OnOK");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "Game", 5));
		int nNO = new R_GAMEROOMONEINSERT(p.Wait(1013)).stROOM.nNO;
		p.Send(1501, o => { PKMAKER.make_Long(o, nNO); PKMAKER.make_String(o, ""); });
		p.Wait(1544);
		Play.RunUntil(null, 0.5f);
		return p;
	}

	static string Label(string szPath) { return GameObject.Find(szPath).GetComponent<UILabel>().text; }

	// enter a room: both players' names, money, clocks and the host mark
	[Fact]
	public void EnterRoomShowsBothPlayers()
	{
		using Peer p = Room();
		Assert.Equal("carol1", Label("PANEL_USERINFO_HOR0/USER_ID"));
		Assert.Equal("bob", Label("PANEL_USERINFO_HOR1/USER_ID"));
		Console.WriteLine(Label("PANEL_USERINFO_HOR0/USER_GOLD") + " " + Label("PANEL_USERINFO_HOR1/PANEL_PLAYER_TIME/MIN10") + Label("PANEL_USERINFO_HOR1/PANEL_PLAYER_TIME/MIN1"));
		Assert.True(GameObject.Find("PANEL_USERINFO_HOR0/USER_HOSTMARK").GetComponent<UISprite>().enabled);
	}

	static CBOARD Board { get { return GameMain.Instance.GetBoard(); } }
	static bool Until(Func<bool> f, float s = 5) { return Play.RunUntil(f, s); }
	int[] board = ChessRules.NewBoard();
	static int Ix(string sq) { return ('8' - sq[1]) * 8 + sq[0] - 'a'; }
	void Apply(string f, string t)
	{
		int k = board[Ix(f)];
		board[Ix(t)] = k; board[Ix(f)] = 0;
		if (ChessRules.Type(k) == 'K' && Math.Abs(Ix(t) - Ix(f)) == 2) { int r = Ix(t) > Ix(f) ? Ix(f) + 3 : Ix(f) - 4; board[(Ix(f) + Ix(t)) / 2] = board[r]; board[r] = 0; }
	}

	// the client (white, the host) taps the piece and then its move point, as a player does
	void My(Peer p, string f, string t)
	{
		Assert.True(Until(() => Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG && Play.Exec("square " + f) == ""), "my turn, " + f);
		Assert.True(Until(() => Play.Exec("square " + t) == ""), "move point " + t);
		Apply(f, t);
		p.Wait(1541);
	}

	// the peer (black) moves; the client shows it and it is the client's turn again
	void His(Peer p, string f, string t, bool bTurn = true)
	{
		p.Send(1540, o => { PKMAKER.make_Byte(o, 0); new stPIECEINFO { nTEAM = 2, nKIND = board[Ix(f)] }.get(o); Sq(f).get(o); Sq(t).get(o); });
		Apply(f, t);
		p.Wait(1541);
		if (bTurn) Assert.True(Until(() => Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG), "my turn after " + t);
	}

	// both in the room, the peer ready, the client (host) presses Start
	Peer Started()
	{
		Peer p = Room();
		p.Send(1572);
		Assert.True(Until(() => GameMain.Instance._btnStart.isEnabled));
		Play.Exec("click GameMain.OnStart");
		p.Wait(1548);
		Play.RunUntil(null, 2.5f);	// the pieces' placement
		return p;
	}

	// ready and start: Start waits for the other's Ready; the board is set with white (mine, below) and black
	[Fact]
	public void ReadyAndStart()
	{
		using Peer p = Room();
		Assert.True(GameMain.Instance._btnStart.gameObject.activeSelf);
		Assert.False(GameMain.Instance._btnStart.isEnabled);
		p.Send(1572);
		Assert.True(Until(() => GameMain.Instance._btnStart.isEnabled));
		Play.Exec("click GameMain.OnStart");
		Assert.True(Until(() => Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG));
		Assert.Equal(CPIECE.CO_TEAM.TEAM_WHITE, Board.Get_MyTeam());
		Assert.Equal(CPIECE.PIECES.PS_WH_KING, Board.GetPieces(4, 7));
		Assert.Equal(CPIECE.PIECES.PS_BL_QUEEN, Board.GetPieces(3, 0));
		Assert.False(GameMain.Instance._btnStart.gameObject.activeSelf);
	}

	// select a piece (its two squares marked), move it: count, history, the turn passes; then check and evade banners
	[Fact]
	public void SelectMoveAndCheck()
	{
		using Peer p = Started();
		Assert.True(Until(() => Play.Exec("square e2") == ""));
		Assert.True(Until(() => GameObject.Find("OJ_BOARD_OBJECTS").GetComponentsInChildren<UISprite>().Count(s => s.gameObject.name == "S_Move_Point") == 2));
		Play.Exec("square e4");
		Apply("e2", "e4");
		p.Wait(1541);
		Assert.True(Until(() => Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG_WAIT && Board.Get_HistorySize() == 1));
		Assert.Equal("1", Play.Exec("show PANEL_SIDE_BOARD_HOR/lb_MoveCnt"));
		Assert.Equal(CPIECE.PIECES.PS_WH_PAWN5, Board.GetPieces(4, 4));
		His(p, "f7", "f6");
		My(p, "d1", "h5");
		Assert.True(Until(() => GameObject.Find("OJ_BOARD_OBJECTS/Text/S_CHECK").GetComponent<UISprite>().enabled));
		His(p, "g7", "g6");
		Assert.True(GameObject.Find("OJ_BOARD_OBJECTS/Text/S_EVADE").GetComponent<UISprite>().enabled);
		Assert.Equal("4", Play.Exec("show PANEL_SIDE_BOARD_HOR/lb_MoveCnt"));
	}

	// castling, capture and promotion (1576 -> REC_DLG_PROMOTION -> 1577 -> 1578), and the promotion taken back (1557 -> 1561)
	[Fact]
	public void CastlingCaptureAndPromotion()
	{
		using Peer p = Started();
		string[] w = { "e2 e4", "g1 f3", "f1 c4", "e1 g1", "h2 h4", "h4 h5", "h5 h6", "h6 g7" }, b = { "a7 a6", "a6 a5", "a5 a4", "b7 b6", "b6 b5", "b5 b4", "c7 c6", "c6 c5" };
		for (int i = 0; i < w.Length; i++)
		{
			My(p, w[i].Split(' ')[0], w[i].Split(' ')[1]);
			His(p, b[i].Split(' ')[0], b[i].Split(' ')[1]);
		}
		Assert.Equal(CPIECE.PIECES.PS_WH_ROOK2, Board.GetPieces(5, 7));
		Assert.Equal(CPIECE.PIECES.PS_WH_KING, Board.GetPieces(6, 7));
		Assert.Equal(CPIECE.PIECES.PS_WH_PAWN8, Board.GetPieces(6, 1));
		My(p, "g7", "h8");
		Assert.True(Until(() => REC_DLG_PROMOTION.Instance.gameObject.activeSelf));
		Play.Exec("click REC_DLG_PROMOTION.OnQueen");
		R_PROMOTION_SET ps = new R_PROMOTION_SET(p.Wait(1578));
		Assert.Equal((int)CPIECE.PIECES.PS_WH_QUEEN_P8, ps.stTO.nKIND);
		Assert.True(Until(() => Board.GetPieces(7, 0) == CPIECE.PIECES.PS_WH_QUEEN_P8));
		// taken back: the pawn to its square, the rook it took to its own
		Play.Exec("click GameMain.OnReturn");
		Play.Exec("click REC_DLG_REPORT.OnOK");
		p.Wait(1558);
		p.Send(1559, o => PKMAKER.make_Byte(o, 1));
		Assert.True(Until(() => Board.Get_HistorySize() == 16));
		Assert.Equal(CPIECE.PIECES.PS_WH_PAWN8, Board.GetPieces(6, 1));
		Assert.Equal(CPIECE.PIECES.PS_BL_ROOK2, Board.GetPieces(7, 0));
		Assert.True(Until(() => GameObject.Find("OJ_BOARD_OBJECTS").GetComponentsInChildren<UISprite>().Count(s => s.gameObject.name == "PIECE_WHITE_PAWN" && s.enabled) == 8));
	}

	static bool Shown(MonoBehaviour m) { return m.gameObject.activeSelf; }

	// take back (the peer agrees: both moves undone, my turn), the peer's draw (refused), my give-up (the peer wins)
	[Fact]
	public void TakeBackDrawAndGiveUp()
	{
		using Peer p = Started();
		My(p, "e2", "e4");
		His(p, "e7", "e5");
		Play.Exec("click GameMain.OnReturn");
		Assert.True(Shown(REC_DLG_REPORT.Instance));
		Play.Exec("click REC_DLG_REPORT.OnOK");
		Assert.Equal("carol1", new R_RETURNREQUEST(p.Wait(1558)).szID);
		p.Send(1559, o => PKMAKER.make_Byte(o, 1));
		Assert.True(Until(() => Board.Get_HistorySize() == 0 && Board.GetPieces(4, 6) == CPIECE.PIECES.PS_WH_PAWN5 && Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_REG));
		p.Send(1562);
		Assert.True(Until(() => Shown(REC_DLG_REPORT.Instance)));
		Play.Exec("click REC_DLG_REPORT.OnCANCEL");
		Assert.Equal("bob", new R_DRAWRESULT(p.Wait(1565)).szID);
		Play.Exec("click GameMain.OnGiveup");
		Play.Exec("click REC_DLG_REPORT.OnOK");
		Assert.Equal("bob", new R_RESULTINFO(p.Wait(1531)).stWIN_USER.szID);
		Assert.True(Until(() => Shown(REC_DLG_RESULT.Instance) && Play.Exec("show REC_DLG_RESULT").Contains("_lbTakeGold: -100")));	// the stake lost
	}

	// the host changes the match option (REC_DLG_OPTION -> 1584), the other agrees (1585 -> 1586): both get 1587 and the new clocks;
	// in a free room the zero stake, left out of the dialog's list, stays the stake
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OptionChange(bool bFree)
	{
		using Peer p = Room("bob", bFree);
		Play.Exec("click GameMain.OnOption");
		Assert.True(Shown(REC_DLG_OPTION.Instance));
		REC_DLG_OPTION.Instance.gameObject.SendMessage("OnTimeOption", REC_DLG_OPTION.Instance.Option_Time[2].gameObject);
		Play.Exec("click REC_DLG_OPTION.OnOK");
		stOPTION opt = new R_CHANGE_REQUEST(p.Wait(1585)).stOPTION;
		Assert.Equal((30, bFree), (opt.nTIME, opt.nMONEY_H == 0 && opt.nMONEY_L == 0));
		p.Send(1586, o => PKMAKER.make_Byte(o, 1));
		Assert.Equal(1, new R_OPTION_CHANGE(p.Wait(1587)).nAGREETYPE);
		Assert.True(Until(() => Play.Exec("show PANEL_USERINFO_HOR0/PANEL_PLAYER_TIME/MIN10") == "3"));
	}

	// in-game chat and emoticons, both ways
	[Fact]
	public void ChatAndEmoticons()
	{
		using Peer p = Room();
		Play.Exec("type Panel_Chat.mInput hello bob");
		Play.Exec("click Panel_Chat.OnSubmit");
		R_SESSIONCHATMSG c = new R_SESSIONCHATMSG(p.Wait(1524));
		Assert.Equal("carol1|hello bob", c.szID + "|" + c.szCHATMSG);
		p.Send(1523, o => PKMAKER.make_String(o, "hi carol"));
		Assert.True(Until(() => Play.Exec("show Panel_Chat").Contains("[bob]hi carol")));
		Play.Exec("click Panel_Chat.OnClickMode");
		GameObject emo = Stage.Scripts("LBtEmo")[2].gameObject;
		Panel_Chat.Instance.gameObject.SendMessage("OnClickEmoticon", emo);
		Assert.Equal(3, new R_EMOTICONSEND(p.Wait(1583)).nEINDEX);
		p.Send(1582, o => { PKMAKER.make_String(o, "bob"); PKMAKER.make_Byte(o, 5); });
		p.Wait(1583);
	}

	// a player's info, like and message; the invite list and an invitation; a watcher in the watcher list
	[Fact]
	public void InfoLikeMessageInviteAndWatchers()
	{
		using Peer p = Room(), d = new Peer(srv, "dave01");
		Play.Exec("click GameMain.OnUserInfo1");
		Assert.True(Until(() => Play.Exec("show REC_DLG_USERINFO").Contains("bob")));
		Play.Exec("click REC_DLG_USERINFO.OnLike");
		Assert.True(Until(() => p.acc.likedBy.Contains("carol1")));	// on the account, as the main home's profile counts it
		Play.Exec("click REC_DLG_USERINFO.OnMessage");
		Play.Exec("type REC_DLG_SEND_MESSAGE._input good game");
		Play.Exec("click REC_DLG_SEND_MESSAGE.OnSend");
		Assert.True(Until(() => { lock (srv.st) return p.acc.messages.Any(m => m.nMSGTYPE == 0 && m.stFROMPROFILE.szID == "carol1" && m.szMSG == "good game"); }));	// in bob's message box
		Play.Exec("click GameMain.OnInvite");
		UILabel row = null;
		Assert.True(Until(() => (row = REC_DLG_INVITELIST.Instance._scListGrid.GetComponentsInChildren<UILabel>(true).FirstOrDefault(l => l.text == "dave01")) != null));
		REC_DLG_INVITELIST.Instance.gameObject.SendMessage("OnSELECT", row.transform.parent.gameObject);
		Play.Exec("click REC_DLG_INVITELIST.OnINVITE");
		R_GAMEROOMINVITE inv = new R_GAMEROOMINVITE(d.Wait(1016));
		Assert.Equal("carol1", inv.szID);
		d.Send(1501, o => { PKMAKER.make_Long(o, inv.nROOMNO); PKMAKER.make_String(o, ""); });
		d.Wait(1544);
		Assert.True(Until(() => Board.Get_WatcherList().Any(w => w.GetID() == "dave01")));
		Play.Exec("click GameMain.OnWatcher");
		Assert.True(Until(() => Play.Exec("show REC_DLG_WATCHERINFO").Contains("dave01")));
	}

	// the game's end: a mate, the result with the money change on both sides, then the history replay
	[Fact]
	public void MateResultAndReplay()
	{
		using Peer p = Started();
		long nGold = p.acc.nGOLD;
		My(p, "e2", "e4"); His(p, "e7", "e5");
		My(p, "f1", "c4"); His(p, "b8", "c6");
		My(p, "d1", "h5"); His(p, "g8", "f6");
		My(p, "h5", "f7");
		Assert.True(Until(() => GameObject.Find("OJ_BOARD_OBJECTS/Text/S_CHECKMATE").GetComponent<UISprite>().enabled));
		R_RESULTINFO r = new R_RESULTINFO(p.Wait(1531));
		Assert.Equal("carol1", r.stWIN_USER.szID);
		long nBet = FUNCTION.__INT64(r.stWIN_USER.stMONEY.nHIMONEY, r.stWIN_USER.stMONEY.nLOMONEY);
		Assert.True(nBet > 0);
		Assert.Equal(nGold - nBet, p.acc.nGOLD);
		Account a = srv.st.Find("carol1");
		Assert.Equal((1, 1, 0, 1, 0, 1), (a.nGAME, a.nWIN, a.nLOSE, p.acc.nGAME, p.acc.nWIN, p.acc.nLOSE));	// on the accounts, as the main home's profile reads them
		Assert.True(Until(() => Shown(REC_DLG_RESULT.Instance)));
		Assert.Equal(srv.st.Find("carol1").nGOLD, gPTBuffer.stMyInfo.n64Money);
		Play.Exec("click GameMain.OnHistoryBegin");
		Assert.True(Board.GetPieces(4, 6) == CPIECE.PIECES.PS_WH_PAWN5 && Board.GetPieces(5, 1) == CPIECE.PIECES.PS_BL_PAWN6);
		Play.Exec("click GameMain.OnHistoryNext");
		Assert.True(Board.GetPieces(4, 4) == CPIECE.PIECES.PS_WH_PAWN5 && Board.Get_HistoryPos() == 1);
		Assert.True(Until(() => Board.Get_Step() == CBOARD.BOARD_STEP.PLAY_STOP, 8));
	}

	// leave the room: back to the lobby and its room list, the peer sees it
	[Fact]
	public void LeaveToLobby()
	{
		using Peer p = Room();
		Play.Exec("click GameMain.OnExit");
		Assert.Equal("carol1", new R_OTHERPLAYERLEFT(p.Wait(1506)).szOUTID);
		Assert.True(Until(() => Play.Exec("scene") == "SCGameLobby" && Stage.Scripts("GameLobbyRoomItemB").Count == 1));	// the peer's room
	}

	// the peer leaves before a game: its seat is emptied
	[Fact]
	public void PeerLeavesBeforeAGame()
	{
		using Peer p = Room();
		p.Send(1507);
		Assert.True(Until(() => !GameObject.Find("PANEL_USERINFO_HOR1/USER_ID").GetComponent<UILabel>().enabled));
		Assert.True(GameObject.Find("PANEL_USERINFO_HOR0/USER_ID").GetComponent<UILabel>().enabled);
	}
}
