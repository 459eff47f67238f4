using System;
using System.Linq;
using System.Net.Sockets;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The friends scene's jobs, each from the start: log in, main home, SCFriends. The other accounts are the server's state.
public class FriendsTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);
	TcpClient peer;

	public void Dispose() { Stage.Reset(); peer?.Close(); srv.Stop(); }

	Account User(string szID, string szNick)
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@x.com");
		a.szNICK = szNick;
		return a;
	}

	static void Befriend(Account a, Account b) { a.friends.Add(b.szID); b.friends.Add(a.szID); }

	// the user logs in from the start and opens the friends scene; true once its first list is in
	void Login(string szID)
	{
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin" && webServerSet.Instance.serverState == 0, 5));
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 0.5f);
		Play.Exec("click MainHomeMenu.OnBtnFriends");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCFriends", 5));
		Idle();
	}

	// waits until the info transaction is over (the scene refuses tab changes while a socket is open)
	static void Idle() { Play.RunUntil(null, 0.3f); Play.RunUntil(() => !GameSocket.isActive, 5); Play.RunUntil(null, 0.2f); }

	static bool Shows(string szScript, string szText, float s = 5) { return Play.RunUntil(() => Play.Exec("show " + szScript).Contains(szText), s); }

	// a game-server session holding the account on a channel: the friend is online there
	void Online(Account a, int nCh)
	{
		peer = new TcpClient("127.0.0.1", srv.st.nGamePort);
		Assert.True(Play.RunUntil(() => srv.game.net.sessions.Count > 0, 2));
		srv.game.net.sessions.Last().acc = a;
		a.nCURCH = nCh;
	}

	[Fact]
	public void FriendsListPutsOnlineFriendsFirst()
	{
		Account cat = User("cathy1", "Cathy"), bob = User("bobby1", "Bobby");
		Online(bob, 101);
		Account me = User("amyamy1", "Amy");
		Befriend(me, cat);
		Befriend(me, bob);
		Login("amyamy1");
		Assert.True(Shows("FriendsCatalogOfFriends", "Cathy"));
		string szList = Play.Exec("show FriendsCatalogOfFriends");
		Assert.Contains("ulChannelInfo: Server 1 / ", szList);
		Assert.True(szList.IndexOf("Bobby") < szList.IndexOf("Cathy"));
	}
}
