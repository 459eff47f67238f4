using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The game lobby's jobs, each from the start: log in, enter the first server, then the lobby's buttons against the stand-in game server.
public class LobbyTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);
	Account other;

	public LobbyTests()
	{
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		srv.st.Add("tester", "secret1", "t@mail.example");
		other = srv.st.Add("rival", "secret2", "r@mail.example");
		if (!srv.info.net.handlers.ContainsKey(4007))	// the check-in, until the main home's server side has it
			srv.info.net.handlers[4007] = (s, b) =>
			{
				if (srv.info.Check(s, b, 4007) == null) return;
				PKMAKER.get_String(b);
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, 1);
				PKMAKER.make_String(o, "127.0.0.1");
				PKMAKER.make_Long(o, srv.st.nGamePort);
				PKMAKER.make_Long(o, PKMAKER.get_Long(b));
				PKMAKER.make_String(o, "");
				s.Send(4008, o);
			};
	}

	public void Dispose()
	{
		Stage.Reset();
		srv.Stop();
		gPTBuffer.freeAllinFlag = false;	// set by money 0; the next main home would open the store
	}

	static bool Until(Func<bool> f, float s = 10) => Play.RunUntil(f, s);
	static string Scene() => Play.Exec("scene");
	static string Msg() => PANMsgBox.Instance._scMsg.text;
	static void Idle() { Play.RunUntil(null, 0.5f); Assert.True(Until(() => !GameSocket.isActive)); }	// the main home's own requests done

	// the start, the login form, the main home, then the first server of its list
	void EnterLobby(bool bLoggedIn = true)
	{
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => Scene() == "SCLogin" && webServerSet.urlList.Count == 40 && webServerSet.urlList[0].Contains(":" + srv.st.nHttpPort + "/") && !webVersion.Instance.versionStart));
		Play.Exec("type PANLogin._scEditID tester");
		Play.Exec("type PANLogin._scEditPWD secret1");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Scene() == "SCMainHome" && Stage.Scripts("MainHomeServerInfoItem").Count > 0));
		Idle();
		MainHomeChannelInfo.Instance.gameObject.SendMessage("OnSelectedServer", Stage.Scripts("MainHomeServerInfoItem")[0].gameObject);
		Assert.True(Until(() => Scene() == "SCGameLobby" && (!bLoggedIn || gPTBuffer.bGameServerLogin && GameLobbyOptionFilter.Instance.ubOptionAnte.isEnabled)));
	}

	static List<GameLobbyRoomItemB> Rooms() => Stage.Scripts("GameLobbyRoomItemB").Cast<GameLobbyRoomItemB>().ToList();
	static void ClickRoom(int nNO) => Play.Exec("click GameLobbyRoomItemB[" + Rooms().FindIndex(r => r.INFO.nNO == nNO) + "].OnRoom");
	static string Scroll() => PANEL_ScrollMessage.Instance.ulMessage.text;

	// the other user: a raw socket speaking the game server's framing, logged in to the same server
	class Peer : IDisposable
	{
		TcpClient c = new TcpClient();
		BlockingCollection<(int nID, ByteBuffer[] b)> got = new BlockingCollection<(int, ByteBuffer[])>();

		public Peer(Server srv, Account a)
		{
			c.Connect("127.0.0.1", srv.st.nGamePort);
			new Thread(Run) { IsBackground = true }.Start();
			string szSID = srv.st.NewSession(a);
			Send(1002, o =>
			{
				PKMAKER.make_String(o, a.szID);
				PKMAKER.make_String(o, szSID);
				PKMAKER.make_Long(o, srv.st.channels[0].nCHNO);
				for (int i = 0; i < 5; i++) PKMAKER.make_Byte(o, 0);
				for (int i = 0; i < 3; i++) PKMAKER.make_String(o, "");
			});
			Assert.NotNull(Wait(1003));
		}

		void Run()
		{
			try
			{
				NetworkStream s = c.GetStream();
				byte[] h = new byte[8];
				while (s.ReadAtLeast(h, 8, false) == 8)
				{
					byte[] x = new byte[BitConverter.ToInt32(h, 4)], p;
					s.ReadExactly(x);
					lock (typeof(CryptAES)) p = CryptAES.decrypt(x);
					ByteBuffer[] b = { new ByteBuffer() };
					b[0].put(p, 4, p.Length - 4);
					got.Add((BitConverter.ToInt32(p, 0), b));
				}
			}
			catch (Exception) { }
		}

		// a game-server request: nIDX, then the body
		public void Send(int nID, Action<ByteBuffer> write)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Long(o, 0);
			write(o);
			byte[] p = BitConverter.GetBytes(nID).Concat(o.array()).ToArray(), x;
			lock (typeof(CryptAES)) x = CryptAES.encrypt(p);
			c.GetStream().Write(new byte[4].Concat(BitConverter.GetBytes(x.Length)).Concat(x).ToArray());
		}

		// the next message of that id (others are skipped); null after 5 s
		public ByteBuffer[] Wait(int nID)
		{
			while (got.TryTake(out var m, 5000)) if (m.nID == nID) return m.b;
			return null;
		}

		public void Dispose() { c.Close(); }
	}

	[Fact]
	public void LoginShowsMoneyAndNotice()
	{
		srv.game.lobby.szNotice = "Server check at noon";
		EnterLobby();
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "Server check at noon"));
		Assert.Contains("ulSilverVar: 1,000,000", Play.Exec("show GameLobbyInterface"));
	}

	[Fact]
	public void LoginRefusedOrTakenShowsItsMessage()
	{
		using (new Peer(srv, srv.st.Find("tester")))
		{
			EnterLobby(false);
			Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == LTEXTMSG.get(LTEXTMSGIDX.T_RECONNECT)));
			Assert.False(GameSocket.isActive);
		}
		Play.Exec("click PANMsgBox.OnOk");
		Play.Exec("click GameLobbyMenu.OnBack");
		Assert.True(Until(() => Scene() == "SCMainHome" && Stage.Scripts("MainHomeServerInfoItem").Count > 0));
		Idle();	// the main info asked again
		var checkIn = srv.info.net.handlers[4007];	// the session ends between the check-in and the game server's login
		srv.info.net.handlers[4007] = (s, b) => { checkIn(s, b); srv.st.NewSession(srv.st.Find("tester")); };
		MainHomeChannelInfo.Instance.gameObject.SendMessage("OnSelectedServer", Stage.Scripts("MainHomeServerInfoItem")[0].gameObject);
		Assert.True(Until(() => Scene() == "SCGameLobby" && PANMsgBox.Instance.isEnable() && Msg() == "Login again, please."));
		Play.Exec("click PANMsgBox.OnOk");
		Assert.True(Until(() => Scene() == "SCMainHome"));
	}

	[Fact]
	public void RoomListFollowsTheServer()
	{
		var lobby = srv.game.lobby;
		lobby.nListChunk = 2;
		for (int i = 0; i < 3; i++) lobby.NewRoom(other, 101, "", "", 10000);
		EnterLobby();
		Assert.True(Until(() => Rooms().Count == 3));	// 1008 with two, 1009 with one
		Room r = lobby.NewRoom(srv.st.Add("third", "x", "x@mail.example"), 101, "", "", 0);
		Assert.True(Until(() => Rooms().Count == 4 && Rooms().Any(x => x.ulNo.text == "4")));	// 1013
		lobby.Enter(other, r);
		Assert.True(Until(() => Rooms().First(x => x.INFO.nNO == 3).ubUsers[1].activeSelf));	// 1015: two seated
		Assert.Equal("WATCH_T", Rooms().First(x => x.INFO.nNO == 3).usState.spriteName);
		lobby.Leave(other, lobby.rooms[0]);
		Assert.True(Until(() => Rooms().Count == 3 && !Rooms().Any(x => x.INFO.nNO == 0)));	// 1014
	}

	[Fact]
	public void SortAndFilterRooms()
	{
		var lobby = srv.game.lobby;
		foreach (long nAnte in new long[] { 10000, 0, 100000 }) lobby.NewRoom(other, 101, "", "", nAnte, 0, nAnte == 0 ? 5 : 2);
		EnterLobby();
		Assert.True(Until(() => Rooms().Count == 3 && GameLobbyOptionFilter.Instance.ubOptionAnte.isEnabled));
		Play.Exec("click GameLobbyMenu.OnSortTypeB_Option");
		Assert.Equal(new[] { "3", "1", "2" }, Rooms().Select(r => r.ulNo.text));	// ante high to low
		Play.Exec("click GameLobbyMenu.OnSortTypeB_RoomNo");
		Assert.Equal(new[] { "3", "2", "1" }, Rooms().Select(r => r.ulNo.text));
		Play.Exec("click GameLobbyOptionFilter.OnChangeAnte");	// the ante table's last row first: 100,000 gold
		Play.Exec("click GameLobbyOptionFilter.OnChangeAnte");	// 1,000 gold
		Assert.Equal("1,000", GameLobbyOptionFilter.Instance.ulAnte.text);
		Assert.Equal(new[] { "3" }, Rooms().Select(r => r.ulNo.text));
		Play.Exec("click GameLobbyOptionFilter.OnChangeAnte");
		Play.Exec("click GameLobbyOptionFilter.OnChangeAnte");
		Play.Exec("click GameLobbyOptionFilter.OnChangeAnte");	// back to all antes
		Play.Exec("click GameLobbyOptionFilter.OnChangeRule");	// chess rooms by nRULE4: "5"
		Assert.Equal(new[] { "2" }, Rooms().Select(r => r.ulNo.text));
		Play.Exec("click GameLobbyOptionFilter.OnChangeEntry");	// by nRULE5: "1"
		Assert.Empty(Rooms());
	}

	[Fact]
	public void JoinChecksMoneyFullAndPasswordThenEntersTheGame()
	{
		var lobby = srv.game.lobby;
		lobby.NewRoom(other, 101, "", "", 10000000);	// ante 100,000 gold: more than my money allows
		Room full = lobby.NewRoom(other, 101, "", "", 0);
		full.info.nMAXVIEWPEOPLE = 0;
		lobby.Enter(srv.st.Add("third", "x", "x@mail.example"), full);
		Room priv = lobby.NewRoom(other, 101, "", "1234", 0);
		EnterLobby();
		Assert.True(Until(() => Rooms().Count == 3));
		ClickRoom(0);
		Assert.StartsWith(LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN0).Split('@')[0], Scroll());
		ClickRoom(1);
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "The room is full."));
		Play.Exec("click PANMsgBox.OnOk");
		ClickRoom(2);
		Assert.True(PANCheckPW.Instance.gameObject.activeSelf);
		Play.Exec("type PANCheckPW.uiPassword 9999");
		Play.Exec("click PANCheckPW.OnOK");
		Assert.True(PANCheckPW.Instance.ulInfo2.enabled);
		Play.Exec("type PANCheckPW.uiPassword 1234");
		Play.Exec("click PANCheckPW.OnOK");
		Assert.True(Until(() => Scene() == "Game"));
		Assert.Contains(srv.st.Find("tester"), priv.users);
	}

	[Fact]
	public void QuickJoinMakesOrJoins()
	{
		EnterLobby();
		Play.Exec("click GameLobbyMenu.OnQuickJoin");	// no room: the make-room dialog
		Assert.True(Until(() => REC_DLG_MAKEROOM.Instance.gameObject.activeSelf));
		Play.Exec("click REC_DLG_MAKEROOM.OnCANCEL");
		Room r = srv.game.lobby.NewRoom(other, 101, "", "", 10000);
		Assert.True(Until(() => Rooms().Count == 1));
		Play.Exec("click GameLobbyMenu.OnQuickJoin");
		Assert.True(Until(() => Scene() == "Game"));
		Assert.Equal(2, r.users.Count);
	}

	[Fact]
	public void MakeRoomRefusedThenMade()
	{
		srv.game.lobby.nMaxRooms = 0;
		EnterLobby();
		Play.Exec("click GameLobbyMenu.OnMakeRoom");
		Assert.True(Until(() => REC_DLG_MAKEROOM.Instance.gameObject.activeSelf));
		Play.Exec("click REC_DLG_MAKEROOM.OnOK");
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "There is no free room on this server."));
		Play.Exec("click PANMsgBox.OnOk");
		srv.game.lobby.nMaxRooms = 50;
		Play.Exec("click GameLobbyMenu.OnMakeRoom");
		Assert.True(Until(() => REC_DLG_MAKEROOM.Instance.gameObject.activeSelf));
		Play.Exec("type REC_DLG_MAKEROOM.uiPassword 42");
		Play.Exec("click REC_DLG_MAKEROOM.OnOK");
		Assert.True(Until(() => Scene() == "Game"));
		Room r = srv.game.lobby.rooms.Single();
		Assert.Equal(("42", 10000), (r.info.szPWD, r.info.nLOPANMONEY));	// the table's default ante, 100 gold
	}

	[Fact]
	public void ChatGoesBothWaysThroughTheSlangFilter()
	{
		EnterLobby();
		using Peer peer = new Peer(srv, other);
		peer.Send(1044, o => { PKMAKER.make_String(o, "rival"); PKMAKER.make_String(o, "you idiot"); });
		Assert.True(Until(() => Stage.Scripts("IvChatMsg_Lobby").Cast<IvChatMsg_Lobby>().Any(m => m.mMSG.text.StartsWith("[rival] you ") && !m.mMSG.text.Contains("idiot"))));
		Play.Exec("click Panel_Chat_Lobby.OnChat");
		Play.Exec("type Panel_Chat_Lobby.mInput hello rival");
		Play.Exec("click Panel_Chat_Lobby.OnSubmit");
		peer.Wait(1045);	// its own line first
		ByteBuffer[] b = peer.Wait(1045);
		Assert.Equal(("tester", "hello rival"), (PKMAKER.get_String(b), PKMAKER.get_String(b)));
	}

	[Fact]
	public void InvitationRefusedOrAccepted()
	{
		EnterLobby();
		Room r = srv.game.lobby.NewRoom(other, 101, "", "77", 0);
		Assert.True(srv.game.lobby.Invite(other, r, "tester"));
		Assert.True(Until(() => PANInviteMsg.Instance.gameObject.activeSelf));
		Assert.Equal("rival", PANInviteMsg.Instance.ulID.text);
		Play.Exec("click PANInviteMsg.OnREFUSE");
		Assert.False(PANInviteMsg.Instance.gameObject.activeSelf);
		using Peer peer = new Peer(srv, srv.st.Add("third", "x", "x@mail.example"));	// a user in a room invites by 1511
		peer.Send(1501, o => { PKMAKER.make_Long(o, r.info.nNO); PKMAKER.make_String(o, "77"); });
		Assert.NotNull(peer.Wait(1502));
		peer.Send(1511, o => PKMAKER.make_String(o, "tester"));
		Assert.True(Until(() => PANInviteMsg.Instance.gameObject.activeSelf && PANInviteMsg.Instance.ulID.text == "third"));
		Play.Exec("click PANInviteMsg.OnOK");
		Assert.True(Until(() => Scene() == "Game"));
		Assert.Equal(3, r.users.Count);
	}

	[Fact]
	public void AdminPushesAndRefreshedMoney()
	{
		EnterLobby();
		var lobby = srv.game.lobby;
		lobby.Admin(3006, "", "Event tonight");
		Assert.True(Until(() => Scroll() == "Event tonight"));
		lobby.Admin(3004, "tester", "Hello from the admin");
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "Hello from the admin"));
		Play.Exec("click PANMsgBox.OnOk");
		lobby.Admin(3008, "", "Maintenance soon");
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "Maintenance soon"));
		Play.Exec("click PANMsgBox.OnOk");
		Account a = srv.st.Find("tester");
		a.nGOLD = 5000000;
		lobby.UserInfo(a);
		Assert.True(Until(() => Play.Exec("show GameLobbyInterface").Contains("ulSilverVar: 50,000")));
		a.nGOLD = 0;
		lobby.UserInfo(a);	// no money left: back to the main home
		Assert.True(Until(() => Scene() == "SCMainHome"));
	}

	[Fact]
	public void AdminDisconnectSendsToMainHome()
	{
		EnterLobby();
		srv.game.lobby.Admin(3002, "tester", "You were disconnected");
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == "You were disconnected"));
		Play.Exec("click PANMsgBox.OnOk");
		Assert.True(Until(() => Scene() == "SCMainHome"));
	}

	[Fact]
	public void PingFillsTheBarsAndASilentServerIsReported()
	{
		EnterLobby();
		Assert.True(Until(() => GameLobbyInterface.Instance.usSignals.Count(s => s.enabled) == 3, 6));
		srv.game.lobby.bSilent = true;
		Assert.True(Until(() => PANMsgBox.Instance.isEnable() && Msg() == LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), 25));
		Play.Exec("click PANMsgBox.OnOk");
		Assert.True(Until(() => Scene() == "SCLogin"));
	}

	[Fact]
	public void HelpAndBackReAskTheListThenBackToMainHome()
	{
		srv.game.lobby.NewRoom(other, 101, "", "", 0);
		EnterLobby();
		Assert.True(Until(() => Rooms().Count == 1));
		Play.Exec("click GameLobbyMenu.OnHelp");
		Assert.True(Until(() => Scene() == "SCHelp"));
		Play.Exec("key Escape");	// the new lobby screen asks the list again (1026)
		Assert.True(Until(() => Scene() == "SCGameLobby" && Rooms().Count == 1));
		Play.Exec("key Escape");
		Assert.True(Until(() => Scene() == "SCMainHome"));
	}
}
