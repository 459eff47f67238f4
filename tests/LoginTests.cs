using System;
using System.Collections.Concurrent;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The login scene's jobs, each from the start against the stand-in servers in this process.
public class LoginTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public LoginTests()
	{
		Stage.Reset();
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Stage.Reset();
		srv.Stop();
	}

	// The start, up to the login form (the state and version answers taken)
	void Start(string szFbUser = null)
	{
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, szFbUser);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin" && webVersion.Instance.versionConfirm == "Y" && !webVersion.Instance.versionStart, 10));
	}

	static bool Until(Func<bool> f) => Play.RunUntil(f, 10);
	static string Msg() => PANMsgBox.Instance._scMsg.text;
	static string Text(LTEXTMSGIDX i) => LTEXTMSG.get(i);

	void Login(string szID, string szPWD)
	{
		Until(() => !webLogin.Instance.loginStart);	// the form takes no new login while the last answer is pending
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD " + szPWD);
		Play.Exec("click PANLogin.OnOK");
	}

	[Fact]
	public void ClosedServerShowsItsMessageAndQuits()
	{
		srv.st.nServerState = 3;
		srv.st.szServerMsg = "Closed for repairs";
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => PANMsgBox.Instance != null && Msg() == "Closed for repairs"));
		Play.Exec("click PANMsgBox.OnOk");
		Assert.True(Stage.QuitAsked);
	}

	[Fact]
	public void NoAnswerShowsRetryWhichAsksAgain()
	{
		srv.st.nServerState = -1;
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => PANEL_Retry.Instance != null && PANEL_Retry.Instance.gameObject.activeSelf));
		srv.st.nServerState = 0;
		Play.Exec("click PANEL_Retry.OnTRY");
		Assert.True(Until(() => webServerSet.urlList.Count == 40 && webVersion.Instance.versionConfirm == "Y"));
	}

	[Fact]
	public void OldVersionShowsItsMessageAndOpensTheStore()
	{
		srv.st.szVersion = "N";
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => PANMsgBox.Instance != null && Msg() == Text(LTEXTMSGIDX.T_DIS_VERSION)));
		Play.Exec("click PANMsgBox.OnOk");
		Assert.Contains(Stage.Requests, r => r.Contains("REQ_SUPPORT_URL?app=06"));
		Assert.True(Stage.QuitAsked);
	}

	[Fact]
	public void RegisterWithCaptchaFillsTheLoginForm()
	{
		ConcurrentQueue<string> lAddress = srv.web.Addresses();
		Start();
		for (int n = 0; n < 2; n++)
		{
			Play.Exec("click PANLogin.OnJOIN");
			Play.Exec("type PANRegister._scEditID Tester1");
			Play.Exec("type PANRegister._scEditPWD secret1");
			Play.Exec("type PANRegister._scEditPWDConfirm secret1");
			Play.Exec("type PANRegister._scEditEMAIL t1@mail.example");
			Play.Exec("click PANRegister.OnRegister");
			Play.Exec("type PANRegister.inputCapcha " + string.Concat(PANRegister.Instance.lbCaptcha.Select(l => l.text)));
			Play.Exec("click PANRegister.OnCapcha");
			string szWant = n == 0 ? Text(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_0) + " [t1@mail.example]." : Text(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_100);
			Assert.True(Until(() => Msg() == szWant));
			Play.Exec("click PANMsgBox.OnOk");
			Play.Exec("click PANRegister.OnClose");
		}
		Assert.Equal("tester1", PANLogin.Instance._scEditID.value);
		Assert.Equal("secret1", srv.st.Find("tester1").szPWD);
		Assert.DoesNotContain(lAddress, u => u.Contains("secret1"));	// the password goes in the body
	}

	[Fact]
	public void LoginReachesMainHomeAndIsRememberedForAutoLogin()
	{
		srv.st.Add("tester2", "secret2", "t2@mail.example").nGOLD = 123456700;
		Start();
		Login("ab", "secret2");
		Assert.Equal(Text(LTEXTMSGIDX.LOGIN_ERR_INPUT_ID), Msg());
		Assert.False(webLogin.Instance.loginStart);
		Login("tester2", "wrong22");
		Assert.True(Until(() => Msg() == Text(LTEXTMSGIDX.LOGIN_ERR_RESULT_1)));
		Play.Exec("click PANMsgBox.OnOk");
		Login("tester2", "secret2");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome" && Play.Exec("show MainHomeInterface").Contains("1,234,567")));

		// the next start fills in the saved id, fetches the invite texts, and the last of them logs in by itself
		Stage.Reset();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => Play.Exec("scene") == "SCLogin" && PANLogin.Instance._scEditID.value == "tester2"));
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"));
		Assert.Equal("Invitation", gPTBuffer.EMAILtitle);
		Assert.Equal("Play chess with me on Facebook!", gPTBuffer.FACEBOOKmsg);
	}

	[Fact]
	public void ThreeFailedLoginsAskForTheCaptcha()
	{
		srv.st.Add("tester3", "secret3", "t3@mail.example");
		Start();
		for (int n = 0; n < 3; n++)
		{
			Login("tester3", "wrong33");
			Assert.True(Until(() => PANLogin.Instance.nLoginNum == n + 1));
		}
		Login("tester3", "secret3");
		Assert.Equal(101, PANLogin.Instance._pCapcha.depth);
		Play.Exec("type PANLogin.inputCapcha " + string.Concat(PANLogin.Instance.lbCaptcha.Select(l => l.text)));
		Play.Exec("click PANLogin.OnCapcha");
		Assert.Equal(0, PANLogin.Instance.nLoginNum);
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"));
	}

	[Fact]
	public void FindPasswordShowsTheServersAnswer()
	{
		srv.st.Add("tester4", "secret4", "t4@mail.example");
		Start();
		Play.Exec("type PANLogin._scEditID tester4");
		Play.Exec("click PANLogin.OnFINDPWD");
		Play.Exec("type PANFindPwd._scEditEmail other@mail.example");
		Play.Exec("click PANFindPwd.OnOk");
		Assert.True(Until(() => Msg() == Text(LTEXTMSGIDX.FIND_ERRMSG_2)));
		Play.Exec("type PANFindPwd._scEditEmail t4@mail.example");
		Play.Exec("click PANFindPwd.OnOk");
		Assert.True(Until(() => Msg() == Text(LTEXTMSGIDX.SEND_PW_TO_EMAIL)));
	}

	[Fact]
	public void LanguageSwitchRelabelsTheScreen()
	{
		Start();
		string szBefore = PANLogin.Instance.ulInfoForgot.text;
		Play.Exec("click PANLogin.OnLanguage");
		Assert.NotEqual(szBefore, PANLogin.Instance.ulInfoForgot.text);
		Assert.Equal(LTEXTUI.get(LTEXTUIIDX.LOGIN_T_FORGOT_INFO), PANLogin.Instance.ulInfoForgot.text);
	}

	[Fact]
	public void FacebookLoginReachesMainHome()
	{
		Start("777");
		Play.Exec("click PANLogin.OnFacebook");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome"));
		Assert.Equal("fb777", gPTBuffer.szLoginID);
		Assert.Equal("777", srv.st.Find("fb777").szFBID);
	}

	[Fact]
	public void EscapeAsksAndQuits()
	{
		Start();
		Play.Exec("key Escape");
		Play.Exec("click PANExit.OnOk");
		Assert.True(Stage.QuitAsked);
	}
}
