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

	// the client logs in from the start, goes to the lobby of the first channel (as the main home's channel answer does) and makes a room; the peer joins it
	Peer Room(string szPeer = "bob")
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
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 0.5f);
		MainHomeSocketProcess.Instance.reConnection("127.0.0.1", srv.st.nGamePort, srv.st.channels[0].nCHNO);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCGameLobby", 5));
		Play.RunUntil(null, 1f);
		Play.Exec("click GameLobbyMenu.OnMakeRoom");
		Play.RunUntil(null, 1f);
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

	// castling, capture and promotion (1576 -> REC_DLG_PROMOTION -> 1577 -> 1578)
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
	}

	[Fact]
	public void ServerSmoke()
	{
		using Peer a = new Peer(srv, "alice"), b = new Peer(srv, "bob");
		a.Send(1010, o => { PKMAKER.make_String(o, "r"); PKMAKER.make_String(o, ""); for (int i = 0; i < 7; i++) PKMAKER.make_Byte(o, 0); PKMAKER.make_Long(o, 0); PKMAKER.make_Long(o, 0); PKMAKER.make_Long(o, 0); PKMAKER.make_Long(o, 10000); });
		R_INTOSESSIONROOMOK into = new R_INTOSESSIONROOMOK(a.Wait(1502));
		a.Wait(1544);
		b.Send(1501, o => { PKMAKER.make_Long(o, into.nNO); PKMAKER.make_String(o, ""); });
		b.Wait(1502);
		R_GAMEUSERLIST ul = new R_GAMEUSERLIST(b.Wait(1503));
		Assert.Equal(2, ul.lUSERS.Count);
		b.Send(1572);
		a.Wait(1573);
		a.Send(1518);
		R_GAMESTART gs = new R_GAMESTART(a.Wait(1519));
		Assert.Equal(64, gs.stBOARD.lVPIECE.Count);
		R_GAMETURN t = new R_GAMETURN(a.Wait(1548));
		Assert.Equal(0, t.nTURN);
		// fool's mate: 1. f3 e5 2. g4 Qh4#
		void Move(Peer p, string f, string to) { p.Send(1540, o => { PKMAKER.make_Byte(o, 0); int sq = Sq(f).nROW * 8 + Sq(f).nCOL; new stPIECEINFO { nKIND = ChessRules.NewBoard()[sq] }.get(o); Sq(f).get(o); Sq(to).get(o); }); }
		a.Send(1537, o => { new stPIECEINFO { nKIND = 55 }.get(o); Sq("f2").get(o); });
		R_MOVEENABLEPOS mp = new R_MOVEENABLEPOS(a.Wait(1538));
		Assert.Equal(2, mp.stMVPOINT.lVPOS.Count);
		Move(a, "f2", "f3"); a.Wait(1548);
		Move(b, "e7", "e5"); a.Wait(1548);
		Move(a, "g2", "g4"); a.Wait(1548);
		b.Send(1540, o => { PKMAKER.make_Byte(o, 0); new stPIECEINFO { nKIND = 15 }.get(o); Sq("d8").get(o); Sq("h4").get(o); });
		R_PIECEMOVE pm = new R_PIECEMOVE(a.Wait(1541));
		Assert.Equal(4, pm.stPIECEMOVE.nJANG);
		R_RESULTINFO ri = new R_RESULTINFO(a.Wait(1531));
		Assert.Equal(1, ri.nWIN);
		Assert.Equal("bob", ri.stWIN_USER.szID);
	}
}
