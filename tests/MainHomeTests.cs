using System;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The main home's jobs, each from the start: the server holds the user, the client logs in through PANLogin and acts on SCMainHome.
public class MainHomeTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public void Dispose()
	{
		Stage.Reset();
		srv.Stop();
		Application.platform = RuntimePlatform.WindowsPlayer;
		FB.Logout();	// the sign-in stand-in keeps its state in statics
		FB.StandInFriendIds = new string[0];
	}

	// a user the server holds, logged in from the start; returned once the main home shows and its first requests are over
	Account Login(string szID, string szNick = "Tester", Action<Account> setup = null, string szPlatform = null, string szFbUser = null)
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@x.com");
		a.szNICK = szNick;
		setup?.Invoke(a);
		GameSocket.End();	// the client's socket outlives a test
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, szFbUser, szPlatform);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin" && webServerSet.Instance.serverSetEnd, 5));
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 2f);
		Idle();
		return a;
	}

	static bool Until(Func<bool> f, float s = 5) { return Play.RunUntil(f, s); }
	// the last info transaction is over (buttons ignore clicks while a socket is open)
	static void Idle() { Assert.True(Until(() => !GameSocket.isActive)); }
	static bool Shows(string szScript, string szText, float s = 5) { return Until(() => Play.Exec("show " + szScript).Contains(szText), s); }

	static T Get<T>(string szScript, int i = 0) where T : class { return Stage.Scripts(szScript)[i] as T; }
	// the ranking row of a user
	static string Row(string szID)
	{
		var l = Stage.Scripts("MainHomeRankingInfoItem");
		int i = l.FindIndex(m => ((MainHomeRankingInfoItem)m).GetRankingInfo()?.szID == szID);
		return "MainHomeRankingInfoItem[" + i + "]";
	}

	// the gold box rows shown
	static int Gifts() { return Stage.Scripts("MainHomeRankingInfoItem").Count(m => ((MainHomeRankingInfoItem)m).GetGoldBoxInfo() != null); }

	// my info after login: money, level, free gold, gift count and the welcome scroll
	[Fact]
	public void MyInfoAfterLogin()
	{
		Account b = srv.st.Add("giver1", "secret11", "g@x.com");
		b.szNICK = "Giver";
		Account a = Login("tester1", "Tester", a => { a.nLEVEL = 12; srv.st.Gift(b, a, 5000, "hello"); });
		Assert.Contains("ulSilverVar: 1,000,000", Play.Exec("show MainHomeInterface"));
		Assert.Contains("[Tester] " + LTEXTMSG.get(LTEXTMSGIDX.WELCOME_MESSAGE), Play.Exec("show PANEL_ScrollMessage"));
		Assert.Contains("ulGiftBoxCnt: 1", Play.Exec("show MainHomeMenu"));
		Assert.Equal("free_10", Get<MainHomeMenu>("MainHomeMenu").usFreeGoldBtnFreeCount.spriteName);
		Assert.Equal("LV" + gPTBuffer.Convert24LvTo11Lv(12), Get<MainHomeInterface>("MainHomeInterface").usLevelMark.spriteName);
	}

	// no nickname yet opens PANSetNickSex; its slang, length and taken checks, then 4062/4063 sets it
	[Fact]
	public void SetNicknameAndSex()
	{
		Account a = Login("tester2", "");
		Assert.Contains("ulID_DATA: tester2", Play.Exec("show PANSetNickSex"));
		Play.Exec("type PANSetNickSex.ulNick_DATA admin");
		Play.Exec("click PANSetNickSex.OnOK");
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR)));
		Play.Exec("type PANSetNickSex.ulNick_DATA Al");
		Play.Exec("click PANSetNickSex.OnOK");
		Assert.True(Shows("PANMsgBox", "3 to 10 characters"));
		Other("hangul1", "걡걤걭걩걮");	// Hangul whose low bytes spell "admin": not slang, but taken
		Play.Exec("type PANSetNickSex.ulNick_DATA 걡걤걭걩걮");
		Play.Exec("click PANSetNickSex.OnOK");
		Assert.True(Shows("PANMsgBox", "That nickname is taken."));
		Play.Exec("type PANSetNickSex.ulNick_DATA Knight");
		Play.Exec("click PANSetNickSex.OnOK");
		Assert.True(Shows("PANEL_ScrollMessage", "[Knight] "));
		Assert.Equal("Knight", a.szNICK);
	}

	Account Other(string szID, string szNick, long nGold = 500000000)
	{
		Account b = srv.st.Add(szID, "secret11", szID + "@x.com");
		b.szNICK = szNick;
		b.nGOLD = nGold;
		return b;
	}

	// the server list and entering a server: a refused check-in shows its message, an accepted one leads to the game server's lobby
	[Fact]
	public void EnterServer()
	{
		srv.st.channels[1].nCHLV = 50;
		Login("tester3");
		Assert.Contains("ulServerInfo: Server 2", Play.Exec("show MainHomeChannelInfo"));
		Play.Exec("click MainHomeChannelInfo.OnSelectedServer MainHomeServerInfoItem[1]");
		Assert.True(Shows("PANEL_ScrollMessage", "Your level is too low for that server."));
		Play.Exec("click MainHomeChannelInfo.OnSelectedServer MainHomeServerInfoItem[0]");
		Assert.True(Until(() => Play.Exec("scene") == "SCGameLobby"));
	}

	// a ranked user's profile (4054/4055), like (4064/4065), friend request, message and gold request (4073/4043)
	[Fact]
	public void RankedUserProfile()
	{
		Account b = Other("giver4", "Giver");
		Login("tester4");
		Play.Exec("click MainHomeRankingInfo.OnBtnUserInfo " + Row("giver4") + ".ubmUserInfo");
		Assert.True(Shows("PANEL_UserProfile", "Giver"));
		Play.Exec("click PANEL_UserProfile.OnLike");
		Assert.True(Shows("PANEL_ScrollMessage", "You like Giver."));
		Play.Exec("click PANEL_UserProfile.OnAddFriend");
		Assert.True(Shows("PANEL_ScrollMessage", "Friend request sent to Giver."));
		Play.Exec("click PANEL_UserProfile.OnMessage");
		Play.Exec("type PANEL_MessageReply.uiMessage hello");
		Play.Exec("click PANEL_MessageReply.OnSend");
		Assert.True(Shows("PANEL_ScrollMessage", "Message sent to Giver."));
		Idle();
		Play.Exec("click MainHomeRankingInfo.OnBtnUserInfo " + Row("giver4") + ".ubmUserInfo");
		Assert.True(Until(() => Get<PANEL_UserProfile>("PANEL_UserProfile").gameObject.activeSelf));
		Play.Exec("click PANEL_UserProfile.OnReqGift");
		Play.Exec("click PANEL_MessageReply.OnSend");
		Assert.True(Shows("PANEL_ScrollMessage", "Gold request sent to Giver."));
		Assert.Single(b.likedBy);
		Assert.Equal(new[] { 1, 0, 5 }, b.messages.Select(m => m.nMSGTYPE));
		Assert.Equal("hello", b.messages[1].szMSG);
	}

	// send gold to a ranked user (4005/4006), and gift a chosen amount to a user (PANEL_SetGiftGold -> PANEL_GiftGoldConfirm -> 4104/4105)
	[Fact]
	public void SendAndGiftGold()
	{
		Account b = Other("giver5", "Giver");
		Account a = Login("tester5", "Tester", x => x.nLEVEL = 30);
		Play.Exec("click MainHomeRankingInfo.OnBtnTake " + Row("giver5") + ".ubmTake");
		Assert.True(Shows("PANEL_ScrollMessage", "You sent gold to Giver."));
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 999,900"));
		Idle();
		Play.Exec("click MainHomeRankingInfo.OnBtnUserInfo " + Row("giver5") + ".ubmUserInfo");
		Assert.True(Shows("PANEL_UserProfile", "Giver"));
		Play.Exec("click PANEL_UserProfile.OnGift");
		Play.RunUntil(null, 0.3f);
		Play.Exec("click PANEL_SetGiftGold.OnBtn2");	// + the second amount of the server's list
		Play.Exec("click PANEL_SetGiftGold.OnOk");
		Assert.Contains("Giver", Play.Exec("show PANEL_GiftGoldConfirm"));
		Play.Exec("click PANEL_GiftGoldConfirm.OnOk");
		Assert.True(Shows("PANEL_ScrollMessage", "You gave 500 gold to Giver."));
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 999,400"));
		Assert.Equal(new[] { 10000, 50000 }, b.goldbox.Select(g => g.nRECGOLD));
	}

	// the gold box list from the server, take one (PANEL_TakeGoldAni) and take all (4058/4059)
	[Fact]
	public void GoldBox()
	{
		Account b = Other("giver6", "Giver");
		Login("tester6", "Tester", a => { a.nPHONEAUTH = 1; for (int i = 1; i <= 3; i++) srv.st.Gift(b, a, i * 10000, "gift"); });
		Play.Exec("click MainHomeMenu.OnBtnGoldBox");
		Assert.True(Until(() => Gifts() == 3));
		Play.Exec("click MainHomeGoldBox.OnBtnTake MainHomeRankingInfoItem[0].ubmTake");
		Assert.True(Until(() => Gifts() == 2));
		Idle();
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 1,000,100"));
		Play.Exec("click MainHomeGoldBox.GoldBoxReceiveAllReq");
		Assert.True(Until(() => Gifts() == 0));
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 1,000,600"));
		Assert.Contains("ulGoldBoxEmpty: ", Play.Exec("show MainHomeGoldBox"));
	}

	// free gold (4060/4061), then the 300-second wait shows instead of a request
	[Fact]
	public void FreeGold()
	{
		Account a = Login("tester7");
		Play.Exec("click MainHomeMenu.OnBtnFreeGold");
		Assert.True(Shows("PANEL_ScrollMessage", "You got 500 free gold."));
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 1,000,500"));
		Assert.Equal("free_9", Get<MainHomeMenu>("MainHomeMenu").usFreeGoldBtnFreeCount.spriteName);
		Play.Exec("click MainHomeMenu.OnBtnFreeGold");
		Assert.True(Shows("MainHomeMenu", "ulFreeGoldInfoMsg: 04 : 5"));
		Assert.Equal(9, a.nCHARGECNT);
	}

	// my info page: 4016/4017, then SCMyInfo
	[Fact]
	public void MyInfoPage()
	{
		Login("tester8");
		Play.Exec("click MainHomeMenu.OnMyPhoto");
		Assert.True(Until(() => Play.Exec("scene") == "SCMyInfo"));
		Assert.Equal("tester8", MyInfoInterface.MYINFO.stMYINFO.stPROFILE.szID);
	}

	// coming back from another scene refreshes the main info from the server (4010/4011)
	[Fact]
	public void RefreshOnReturn()
	{
		Account a = Login("tester9");
		Play.Exec("click MainHomeMenu.OnBtnOption");
		Assert.True(Until(() => Play.Exec("scene") == "SCOption"));
		a.nGOLD = 200000000;
		Play.RunUntil(null, 1);
		Assert.True(Until(() => !GameSocket.isActive));
		Play.Exec("click OptionInterface.OnBack");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"));
		Assert.True(Shows("MainHomeInterface", "ulSilverVar: 2,000,000"));
	}

	// going to Friends, Store (after the country code), News and Other games, and back
	[Fact]
	public void OtherScenesAndBack()
	{
		Login("tester10");
		foreach (var (szClick, szScene, szBack) in new[] { ("MainHomeMenu.OnBtnFriends", "SCFriends", "FriendsInterface.OnBack"), ("MainHomeMenu.OnBtnShop", "SCStore", "StoreInterface.OnBack"),
			("MainHomeMenu.OnBtnNotice", "SCNews", "NewsInterface.OnBack"), ("MainHomeMenu.OnOtherGames", "SCOtherGames", "OtherGamesInterface.OnBack") })
		{
			Assert.True(Until(() => !GameSocket.isActive));
			Play.Exec("click " + szClick);
			Assert.True(Until(() => Play.Exec("scene") == szScene), szScene);
			Play.RunUntil(null, 0.5f);
			Play.Exec("click " + szBack);
			Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"), "back from " + szScene);
			Assert.True(Until(() => GameSocket.isActive));	// the main info refresh (4010/4011)
			Idle();
		}
		Assert.Equal("ID", gPTBuffer.countryCode);
	}

	// link the account (4022/4023): the web sign-in page answers through the device with "0|facebook id", then yes links it
	// (PANEL_CydazoCheck, the partner-id way in, keeps itself hidden: EnableWindow forces it off)
	[Fact]
	public void LinkAccount()
	{
		Account a = Login("tester11");
		Play.Exec("click MainHomeRankingInfo.FacebookIdConnection 0|fb11");
		Assert.True(Shows("PANEL_QA", "[Tester]"));
		Play.Exec("click PANEL_QA.OnYES");
		Assert.True(Shows("PANMsgBox", "Your account is linked to fb11."));
		Assert.Equal("fb11", a.szFBID);
	}

	// taking a gift asks for the phone number first: the code request (4066/4067), then the code (4068/4069), then the take goes on
	[Fact]
	public void PhoneConfirmation()
	{
		Account b = Other("giver12", "Giver");
		Account a = Login("tester12", "Tester", x => srv.st.Gift(b, x, 10000, "gift"));
		Play.Exec("click MainHomeMenu.OnBtnGoldBox");
		Assert.True(Until(() => Gifts() == 1));
		Play.Exec("click MainHomeGoldBox.OnBtnTake MainHomeRankingInfoItem[0].ubmTake");
		Assert.True(Until(() => PANEL_PhoneConfirm.Instance.isEnable()));
		Play.Exec("type PANEL_PhoneConfirm.uInNumber 0812345678");
		Play.Exec("click PANEL_PhoneConfirm.OnRequest");
		Assert.True(Until(() => a.szAUTHNUM.Length == 6 && PANEL_PhoneConfirm.Instance.ubBtnAccredition.isEnabled));
		Play.Exec("type PANEL_PhoneConfirm.uInCode " + a.szAUTHNUM);	// the code the SMS brought
		Play.Exec("click PANEL_PhoneConfirm.OnAccreditation");
		Assert.True(Shows("PANMsgBox", "Your phone number is confirmed."));
		Assert.True(Until(() => Gifts() == 0));
		Assert.Equal(1, a.nPHONEAUTH);
		Assert.Empty(a.goldbox);
	}

	// on Android: the device's contacts, sent by the address book link (4024-4027, the last nine digits, a short number left out),
	// then push registration with the device's id (4071/4072)
	[Fact]
	public void AndroidAddressBookAndPush()
	{
		Account a = Login("tester13", "Tester", null, "Android");
		Assert.True(Until(() => !GameSocket.isActive));
		Assert.Contains(Stage.Requests, r => r.EndsWith("GetContactDatas(SetPhoneBookDB)"));
		Play.Exec("click JavaCallTest.SetPhoneBookDB #N:Ann#P:0812-3456-7890");	// the device answers, a contact a call
		Play.Exec("click JavaCallTest.SetPhoneBookDB #N:Budi#P:+62-813-1111-2222#E:budi@x.com");
		Play.Exec("click JavaCallTest.SetPhoneBookDB #N:Cici#P:12345");
		MainHomeSocketProcess.Instance.PP_SyncAddressReady();	// as the address-book row does
		Assert.True(Until(() => a.nSYNCADDRESS == 1 && Stage.Requests.Any(r => r.Contains("registGCM"))));
		Assert.Equal(new[] { "234567890", "311112222" }, a.phonebook);
		Play.Exec("click JavaCallTest.PushRegistered REG-13");	// the device answers
		Assert.True(Until(() => srv.st.push.TryGetValue(a.szID, out int n) && n == 1));
	}

	// a game left unfinished: the activity check brings PANEL_Reconnection (4078/4079), OK goes back to it (4080 -> 4008 -> lobby)
	[Fact]
	public void UnfinishedGame()
	{
		Login("tester14", "Tester", a => a.nUNFINISHEDCH = 101, "Android");
		Play.Exec("click JavaCallTest.PushRegistered REG-14");	// the device answers; the activity check follows the push registration
		Assert.True(Shows("PANEL_Reconnection", "100Gold"));	// the penalty for giving it up
		Play.Exec("click PANEL_Reconnection.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCGameLobby"));
	}

	// the daily event page pushed by the server (4110) opens once a day
	[Fact]
	public void DailyEventPage()
	{
		srv.st.szEventURL = "http://127.0.0.1:" + srv.st.nHttpPort + "/EVENT";
		Login("tester15", "Tester", null, "Android");
		Play.Exec("click JavaCallTest.PushRegistered REG-15");
		Assert.True(Until(() => Stage.Requests.Count(r => r.Contains("/EVENT?userid=tester15")) == 1));
		Assert.True(Until(() => !GameSocket.isActive));
		Play.Exec("click MainHomeSocketProcess.PP_ActivityCheck");
		Play.RunUntil(null, 1);
		Assert.Equal(1, Stage.Requests.Count(r => r.Contains("/EVENT?")));
	}

	// Facebook invite and reward through the sign-in stand-in: 4101/4102, the invite dialogs, REQ_FBINVITE_REWARD_MOBILE, 4103
	[Fact]
	public void FacebookInvite()
	{
		FB.StandInFriendIds = new[] { "f1", "f2" };
		Account a = Login("tester16", "Tester", null, "Android", "fb16");
		int n = Stage.Scripts("MainHomeRankingInfoItem").FindIndex(m => ((MainHomeRankingInfoItem)m).GetRankingInfo() == null && ((MainHomeRankingInfoItem)m).GetLinkageKind() == FriendLinkKind.Invite);
		Play.Exec("click MainHomeRankingInfo.OnBtnLinkFriend MainHomeRankingInfoItem[" + n + "].ubmLinkFriend");	// the invite row opens PANEL_Recommend
		Idle();
		Play.Exec("click PANEL_Recommend.OnFacebook");
		Assert.True(Until(() => GameSocket.isActive));
		Idle();
		Play.Exec("click PANEL_Recommend.CreateFacebookFriends");	// the stand-in's dialogs answer at once, before 4102: pick the friends again
		Assert.True(Shows("PANEL_Recommend", "ulInviteCnt: 2"));
		Play.Exec("click PANEL_Recommend.OnCancel");
		Assert.True(Until(() => a.nFBINVITES == 2));
	}

	// a server that does not answer brings PANEL_NetReconnector, whose yes retries
	[Fact]
	public void NetReconnector()
	{
		Account a = Login("tester17");
		Assert.True(Until(() => !GameSocket.isActive));
		int nPort = srv.info.net.nPort;
		srv.info.net.Stop();
		Play.Exec("click MainHomeMenu.OnBtnFreeGold");
		Assert.True(Shows("PANEL_NetReconnector", LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), 10));
		srv.info = new InfoServer(srv.st, nPort);
		Play.Exec("click PANEL_NetReconnector.OnYES");
		Assert.True(Shows("PANEL_ScrollMessage", "You got 500 free gold."));
	}

	// PANLoading's timeout ends a socket the server keeps silent on
	[Fact]
	public void LoadingTimeout()
	{
		float f = gPTBuffer.connectionTimeout;
		try
		{
			Login("tester18");
			Assert.True(Until(() => !GameSocket.isActive));
			srv.info.net.handlers[4060] = (s, b) => { };
			srv.info.noEnd.Add(4060);
			gPTBuffer.connectionTimeout = 1;
			Play.Exec("click MainHomeMenu.OnBtnFreeGold");
			Assert.True(Until(() => GameSocket.isActive));
			Assert.True(Shows("PANEL_ScrollMessage", LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR)));
			Assert.False(GameSocket.isActive);
		}
		finally { gPTBuffer.connectionTimeout = f; }
	}

	// quit by Escape
	[Fact]
	public void QuitByEscape()
	{
		Login("tester19");
		Play.Exec("key Escape");
		Assert.True(Until(() => Get<PANExit>("PANExit").gameObject.activeSelf));
		Play.Exec("click PANExit.OnOk");
		Assert.True(Until(() => Stage.QuitAsked));
	}
}
