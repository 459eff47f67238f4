using System;
using System.Collections.Concurrent;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The my-info scene's jobs, each from the start: log in through PANLogin, open my info from the main home, act on SCMyInfo.
public class MyInfoTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public void Dispose() { Play.RunUntil(() => !GameSocket.isActive, 5); Stage.Reset(); srv.Stop(); Application.platform = RuntimePlatform.WindowsPlayer; }

	Account Open(string szPlatform = null)
	{
		Account a = srv.st.Find("miauser") ?? srv.st.Add("miauser", "secret11", "miauser@x.com");
		a.szNICK = "Mia";
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, null, szPlatform);
		Assert.True(Until(() => Play.Exec("scene") == "SCLogin" && webServerSet.Instance.getStateOK == 1, 10));
		Play.RunUntil(null, 0.5f);
		Play.Exec("type PANLogin._scEditID miauser");
		Play.Exec("type PANLogin._scEditPWD " + a.szPWD);
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome", 10));
		OpenAgain();
		return a;
	}

	static void OpenAgain()
	{
		Play.RunUntil(null, 1.5f);
		Assert.True(Until(() => !GameSocket.isActive));	// the main home's own requests are over
		Play.Exec("click MainHomeMenu.OnMyPhoto");
		Assert.True(Until(() => Play.Exec("scene") == "SCMyInfo"));
		Play.RunUntil(null, 0.5f);
	}

	static bool Until(Func<bool> f, float s = 5) { return Play.RunUntil(f, s); }
	static bool Shows(string szScript, string szText) { return Until(() => Play.Exec("show " + szScript).Contains(szText)); }

	// the page: nickname, money, status message and switches from 4017; the cash balance from REQ_USER_ONCASH
	[Fact]
	public void PageShowsServerDataAndCash()
	{
		Account a = srv.st.Add("miauser", "secret11", "miauser@x.com");
		a.nGOLD = 123456700; a.szSTATUS = "ready to play"; a.nRECMSG = 2; a.nCASH = 4200;
		Open();
		Assert.True(Shows("MyInfoInterface", "ulMyCash: 4,200"));
		string s = Play.Exec("show MyInfoInterface");
		Assert.Contains("ulMyID: Mia", s);
		Assert.Contains("ulMyGold: 1,234,567", s);
		Assert.Contains("uiMyMsg: ready to play", s);
		Assert.Contains("ulMsgStatus: " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_FRIEND), s);
	}

	// a slang status is refused; a clean one and the switches are saved on leaving (4018/4019) and shown on the next visit
	[Fact]
	public void StatusAndSwitchesSavedOnBack()
	{
		Account a = Open();
		Play.Exec("type MyInfoInterface.uiMyMsg you idiot");
		Play.Exec("click MyInfoInterface.OnBack");
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR)));
		Assert.Equal("SCMyInfo", Play.Exec("scene"));
		Play.Exec("type MyInfoInterface.uiMyMsg hello chess");
		Play.Exec("click MyInfoInterface.OnInviteSwitch");
		Play.Exec("click MyInfoInterface.OnBack");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"));
		Assert.Equal(("hello chess", 0), (a.szSTATUS, a.nRECINVITE));
		OpenAgain();
		Assert.True(Shows("MyInfoInterface", "uiMyMsg: hello chess"));
		Assert.Contains("ulInviteStatus: " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF), Play.Exec("show MyInfoInterface"));
	}

	// on a phone: the album's photo goes up as <id>.png (REQ_UPLOAD_PHOTO), then 4020/4021 shows it waiting for approval
	[Fact]
	public void PhotoFromTheDeviceUploaded()
	{
		Account a = Open("Android");
		Play.Exec("click MyInfoInterface.OnRegistration");
		Play.Exec("click MyInfoInterface.OnCallAlbum");
		Assert.True(Shows("MyInfoInterface", "ulStatus: " + LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED)));
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.AVATAR_MSG_UPLOADOK)));
		Assert.Equal(AndroidJavaObject.Photo, a.photo[..AndroidJavaObject.Photo.Length]);	// the client sends its whole read buffer
		Assert.Equal("miauser.png", a.szWAITPHOTO);
	}

	// a wrong current password is refused; the new one works at the next login, after logging out
	[Fact]
	public void NewPasswordWorksAtNextLogin()
	{
		ConcurrentQueue<string> lAddress = srv.web.Addresses();
		Open();
		string ChangePW(string szCur)
		{
			Play.Exec("click MyInfoInterface.OnEditPassword");
			Play.Exec("type PANChangePW.uiCur " + szCur);
			Play.Exec("type PANChangePW.uiNew newpass22");
			Play.Exec("type PANChangePW.uiNewConfirm newpass22");
			Play.Exec("click PANChangePW.OnOK");
			Assert.True(Until(() => PANChangePW.Instance.ubOK.isEnabled));
			return Play.Exec("show PANEL_ScrollMessage");
		}
		Assert.Contains(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), ChangePW("wrong11"));
		Assert.Contains(LTEXTMSG.get(LTEXTMSGIDX.SAFEBOX_CHANGEPWD), ChangePW("secret11"));
		Play.Exec("click MyInfoInterface.OnLogout");
		Assert.True(Until(() => Play.Exec("scene") == "SCLogin"));
		Play.RunUntil(null, 0.5f);
		Play.Exec("type PANLogin._scEditID miauser");
		Play.Exec("type PANLogin._scEditPWD newpass22");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome", 10));
		Assert.DoesNotContain(lAddress, u => u.Contains("secret11") || u.Contains("newpass22"));	// passwords go in the body
	}

	// on a phone: change e-mail opens PANChangeEmail, OK sends REQ_CHANGE_EMAIL and shows its answer
	[Fact]
	public void EmailChanged()
	{
		ConcurrentQueue<string> lAddress = srv.web.Addresses();
		Account a = Open("Android");
		void Change(string szEmail)
		{
			Play.Exec("click MyInfoInterface.OnEditEmail");
			Play.Exec("type PANChangeEmail.uiPassword secret11");
			Play.Exec("type PANChangeEmail.uiEmail " + szEmail);
			Play.Exec("click PANChangeEmail.OnOK");
			Assert.True(Shows("PANMsgBox", szEmail));
			Assert.Equal(szEmail, a.szEMAIL);
		}
		Change("mia@new.com");
		Play.Exec("click PANMsgBox.OnOk");
		Change("mia.lee@mail.co.id");	// a dot before the @ and a two-level domain, as the register takes
		Assert.DoesNotContain(lAddress, u => u.Contains("secret11"));
	}

	// on a phone: the link window's phone book (4024-4027) and phone number (4066, 4068/4069) rows
	[Fact]
	public void LinkPhoneBookAndPhone()
	{
		Account a = Open("Android");
		Play.Exec("click MyInfoInterface.OnLinkage");
		Play.Exec("click PANEL_Linkage.OnLink2");
		Assert.True(Until(() => a.nSYNCADDRESS == 1 && !GameSocket.isActive));
		Play.Exec("click PANEL_Linkage.OnLink1");
		Play.Exec("type PANEL_PhoneConfirm.uInNumber 0812345678");
		Play.Exec("click PANEL_PhoneConfirm.OnRequest");
		Assert.True(Until(() => a.szAUTHNUM.Length == 6 && PANEL_PhoneConfirm.Instance.ubBtnAccredition.isEnabled));
		Play.Exec("type PANEL_PhoneConfirm.uInCode " + a.szAUTHNUM);
		Play.Exec("click PANEL_PhoneConfirm.OnAccreditation");
		Assert.True(Until(() => a.nPHONEAUTH == 1 && !PANEL_PhoneConfirm.Instance.isEnable()));
		Assert.True(Shows("PANEL_ScrollMessage", LTEXTUI.get(LTEXTUIIDX.LINKAGE_COMPLETE)));
	}

	// on a phone: the Facebook link opens the sign-in page (REQ_FACEBOOK_LOGIN) in the device's web view; its "0|facebook id" answer, then yes, links it (4022/4023)
	// (no row of the link window calls OnFacebook: AutoOpenWindow adds the phone and phone-book rows only)
	[Fact]
	public void LinkFacebook()
	{
		Account a = Open("Android");
		Play.Exec("click MyInfoInterface.OnLinkage");
		Play.Exec("click PANEL_Linkage.OnFacebook");
		Assert.Contains(Stage.Requests, r => r.Contains("openWebClient(http://127.0.0.1:" + srv.st.nHttpPort + "/REQ_FACEBOOK_LOGIN?C&gcode=06"));
		Play.Exec("click PANEL_Linkage.FacebookIdConnection 0|fb22");
		Assert.True(Shows("PANEL_QA", "[Mia]"));
		Play.Exec("click PANEL_QA.OnYES");
		Assert.True(Shows("PANMsgBox", "Your account is linked to fb22."));
		Assert.Equal("fb22", a.szFBID);
	}
}
