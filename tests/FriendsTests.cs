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

	// the last transaction ends in its scene (a packet left in the client's queue would end the next test's first connection)
	public void Dispose() { Idle(); Stage.Reset(); GameSocket.End(); peer?.Close(); srv.Stop(); FB.Logout(); FB.SentRequests.Clear(); FB.StandInFriendIds = new string[0]; Application.platform = RuntimePlatform.WindowsPlayer; }

	Account User(string szID, string szNick)
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@x.com");
		a.szNICK = szNick;
		return a;
	}

	// a message waiting in the receiver's box
	stINFO_MESSAGE Message(Account from, Account to, int nType, string szMsg)
	{
		stINFO_MESSAGE m = new stINFO_MESSAGE { stFROMPROFILE = FriendsInfo.Profile(from), szDATE = "2026-12-13 10:00", nLMSGIDX = ++srv.st.nMsgIdx, nMSGTYPE = nType, szMSG = szMsg };
		to.messages.Add(m);
		return m;
	}

	static int Count(string szText, string szPart) { return (szText.Length - szText.Replace(szPart, "").Length) / szPart.Length; }

	static void Befriend(Account a, Account b) { a.friends.Add(b.szID); b.friends.Add(a.szID); }

	// the user logs in from the start and opens the friends scene; true once its first list is in
	void Login(string szID, string szFbUser = null, string szPlatform = null)
	{
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, szFbUser, szPlatform);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin" && webServerSet.Instance.serverState == 0, 5));
		if (szFbUser != null) { Play.RunUntil(null, 1.5f); Play.Exec("click PANLogin.OnFacebook"); }	// once the start's web checks are over
		else
		{
			Play.Exec("type PANLogin._scEditID " + szID);
			Play.Exec("type PANLogin._scEditPWD secret11");
			Play.Exec("click PANLogin.OnOK");
		}
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 0.5f);
		Play.Exec("click MainHomeMenu.OnBtnFriends");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCFriends", 5));
		Idle();
	}

	// waits until the info transaction is over (the scene refuses tab changes while a socket is open)
	static void Idle() { Play.RunUntil(null, 0.3f); Play.RunUntil(() => !GameSocket.isActive, 5); Play.RunUntil(null, 0.2f); }

	// the script shows the text (then the transaction that brought it ends)
	static bool Shows(string szScript, string szText, float s = 5) { bool b = Play.RunUntil(() => Play.Exec("show " + szScript).Contains(szText), s); Idle(); return b; }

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

	[Fact]
	public void MessagesComePageByPage()
	{
		Account bob = User("bobby1", "Bobby"), me = User("amyamy1", "Amy");
		for (int i = 1; i <= 12; i++) Message(bob, me, 0, "note " + i);
		Login("amyamy1");
		Assert.True(Shows("FriendsInterface", "(12/100)"));
		string szList = Play.Exec("show FriendsCatalogOfMessage");
		Assert.Equal(12, Count(szList, "ulMessage: note "));
		Assert.True(szList.IndexOf("note 12") < szList.IndexOf("note 11"));
	}

	[Fact]
	public void AcceptReplyAddAndDeleteFromTheMessages()
	{
		Account bob = User("bobby1", "Bobby"), cat = User("cathy1", "Cathy"), me = User("amyamy1", "Amy");
		Message(bob, me, 1, "");
		Message(cat, me, 0, "hello");
		Login("amyamy1");
		Assert.True(Shows("FriendsCatalogOfMessage", "hello"));
		// newest first: [0] Cathy's text, [1] Bobby's friend request
		Play.Exec("click FriendsInfoMessageItem[1].OnAddFriend");
		Idle();
		Assert.Contains("bobby1", me.friends);
		Assert.Contains("amyamy1", bob.friends);
		Assert.Single(me.messages);
		Assert.Single(Stage.Scripts("FriendsInfoMessageItem"));

		Play.Exec("click FriendsInfoMessageItem[0].OnMessageBody");
		Assert.Contains("ulMessage: hello", Play.Exec("show PANEL_MessageView"));
		Play.Exec("click PANEL_MessageView.OnReply");
		Play.Exec("type PANEL_MessageReply.uiMessage hi back");
		Play.Exec("click PANEL_MessageReply.OnSend");
		Idle();
		Assert.Contains(cat.messages, m => m.nMSGTYPE == 0 && m.szMSG == "hi back" && m.stFROMPROFILE.szID == "amyamy1");

		Play.Exec("click FriendsInfoMessageItem[0].OnMessageBody");
		Play.Exec("click PANEL_MessageView.OnAddFriend");
		Idle();
		Assert.Contains(cat.messages, m => m.nMSGTYPE == 1 && m.stFROMPROFILE.szID == "amyamy1");

		Play.Exec("click FriendsInfoMessageItem[0].OnMessageDelete");
		Idle();
		Assert.Empty(me.messages);
		Assert.Empty(Stage.Scripts("FriendsInfoMessageItem"));
	}

	[Fact]
	public void BlockAndUnblockAFriend()
	{
		Account bob = User("bobby1", "Bobby"), me = User("amyamy1", "Amy");
		Befriend(me, bob);
		Login("amyamy1");
		Assert.True(Shows("FriendsCatalogOfFriends", "Bobby"));
		Play.Exec("click FriendsInfoFriendItem[0].OnAddBlock");
		Play.Exec("click PANEL_QA_PHOTO.OnYES");
		Idle();
		Assert.True(me.blocked.ContainsKey("bobby1"));
		Assert.Empty(bob.friends);
		Assert.DoesNotContain("Bobby", Play.Exec("show FriendsCatalogOfFriends"));

		Play.Exec("click FriendsInterface.OnMenuBlockList");
		Assert.True(Shows("FriendsCatalogOfBlock", "ulID: Bobby"));
		Play.Exec("click FriendsInfoBlockItem[0].OnUnblock");
		Idle();
		Assert.Empty(me.blocked);
		Assert.Contains("amyamy1", bob.friends);
		Assert.DoesNotContain("Bobby", Play.Exec("show FriendsCatalogOfBlock"));
	}

	[Fact]
	public void FindAFriendByNickname()
	{
		User("bobby1", "Bobby");
		User("amyamy1", "Amy");
		Login("amyamy1");
		Play.Exec("click FriendsInterface.OnFind");
		Play.Exec("click PANEL_FindFriend.OnFind");	// an empty name sends nothing
		Assert.False(GameSocket.isActive);
		Play.Exec("type PANEL_FindFriend.uiNickName bob");
		Play.Exec("click PANEL_FindFriend.OnFind");
		Assert.True(Shows("PANEL_FindFriend", "ulID: Bobby"));
		Assert.Single(Stage.Scripts("FindFriendItem"));
	}

	[Fact]
	public void ProfileLikeAndGoldGift()
	{
		Account bob = User("bobby1", "Bobby"), me = User("amyamy1", "Amy");
		Befriend(me, bob);
		Login("amyamy1");
		Assert.True(Shows("FriendsCatalogOfFriends", "Bobby"));
		Play.Exec("click FriendsInfoFriendItem[0].OnPhoto");
		Assert.True(Shows("PANEL_UserProfile", "ulID: Bobby"));
		Idle();
		Play.Exec("click PANEL_UserProfile.OnLike");
		Idle();
		Assert.Contains("amyamy1", bob.likedBy);
		Play.Exec("click PANEL_UserProfile.OnGift");
		Play.RunUntil(null, 0.3f);
		Play.Exec("click PANEL_SetGiftGold.OnBtn1");	// + the first amount of the list: 100 gold
		Play.Exec("click PANEL_SetGiftGold.OnOk");
		Play.Exec("click PANEL_GiftGoldConfirm.OnOk");
		Idle();
		Assert.Equal(10000, bob.goldbox.Single().nRECGOLD);
		Assert.Equal(100000000 - 10000, me.nGOLD);
	}

	[Fact]
	public void JoinAFriendsChannel()
	{
		Account bob = User("bobby1", "Bobby"), me = User("amyamy1", "Amy");
		Befriend(me, bob);
		Online(bob, 102);
		Login("amyamy1");
		Assert.True(Shows("FriendsCatalogOfFriends", "Server 2 / "));
		Play.Exec("click FriendsInfoFriendItem[0].CydaZo");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCGameLobby", 5));
		Assert.Equal(102, gPTBuffer.stMyInfo.nChannel);
	}

	[Fact]
	public void BackToTheMainHome()
	{
		User("amyamy1", "Amy");
		Login("amyamy1");
		Play.Exec("key Escape");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 5));
	}

	[Fact]
	public void RecommendAndFacebookInvite()
	{
		Account me = User("fb777", "Amy");
		me.szFBID = "777";
		FB.StandInFriendIds = new[] { "501", "502" };
		Login("fb777", "777");
		Play.Exec("click FriendsInterface.OnRecommend");
		Idle();
		Assert.Equal(3, Stage.Scripts("FBInviteStatItem").Count);
		Play.Exec("click PANEL_Recommend.OnFacebook");
		Idle();
		Play.RunUntil(null, 1.5f);
		Assert.Contains("ulInviteCnt: 2", Play.Exec("show PANEL_Recommend"));
		Play.Exec("click PANEL_Recommend.OnCancel");
		Assert.True(Play.RunUntil(() => me.nFBINVITES == 2, 5));
	}

	[Fact]
	public void ShareAMessageOnFacebook()
	{
		Account me = User("fb777", "Amy");
		me.szFBID = "777";
		stINFO_MESSAGE m = Message(me, me, 6, "Amy won with a queen sacrifice!");
		Login("fb777", "777", "Android");
		Assert.True(Shows("FriendsCatalogOfMessage", "queen sacrifice"));
		Play.Exec("click FriendsInfoMessageItem[0].OnShare");
		Assert.True(Shows("PANEL_ScrollMessage", "for sharing"));
		Assert.Equal(100000000 + FriendsInfo.CASEGOLD, me.nGOLD);
		Assert.Contains(FB.SentRequests, r => r.StartsWith("POST /me/feed") && r.Contains("queen sacrifice"));
		Assert.Empty(me.messages);
	}

	[Fact]
	public void ShareAScreenshotOnFacebook()
	{
		User("fb777", "Amy").szFBID = "777";
		Login("fb777", "777");
		Play.Exec("click FBShareManager.OnSCREENSHOT");
		Assert.True(FBShareManager.Instance.upSharePop.gameObject.activeSelf);
		Play.Exec("click FBShareManager.OnSCREENSHOT_SHARE");
		Assert.False(FBShareManager.Instance.upSharePop.gameObject.activeSelf);	// closed before the picture is taken
		Assert.True(Play.RunUntil(() => FB.SentRequests.Contains("POST me/photos"), 3));
		Play.RunUntil(null, 1f);	// Facebook's answer ends the first share, so a second one can start
		Play.Exec("click FBShareManager.OnSCREENSHOT");
		Assert.True(FBShareManager.Instance.upSharePop.gameObject.activeSelf);
	}
}
