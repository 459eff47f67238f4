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
		Account a = srv.st.Add("carol", "secret11", "carol@x.com");
		Peer p = new Peer(srv, szPeer);
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin", 5));
		Play.RunUntil(null, 0.5f);
		Play.Exec("type PANLogin._scEditID carol");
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
		Assert.Equal("carol", Label("PANEL_USERINFO_HOR0/USER_ID"));
		Assert.Equal("bob", Label("PANEL_USERINFO_HOR1/USER_ID"));
		Console.WriteLine(Label("PANEL_USERINFO_HOR0/USER_GOLD") + " " + Label("PANEL_USERINFO_HOR1/PANEL_PLAYER_TIME/MIN10") + Label("PANEL_USERINFO_HOR1/PANEL_PLAYER_TIME/MIN1"));
		Assert.True(GameObject.Find("PANEL_USERINFO_HOR0/USER_HOSTMARK").GetComponent<UISprite>().enabled);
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
