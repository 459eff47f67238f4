using System;
using System.Collections.Concurrent;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The safe box's jobs, each from the start: the user logs in through PANLogin and opens the safe from the main home.
public class SafeTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public void Dispose() { Stage.Reset(); srv.Stop(); }

	static bool Until(Func<bool> f) => Play.RunUntil(f, 10);
	static bool Shows(string szScript, string szText) => Until(() => Play.Exec("show " + szScript).Contains(szText));
	static string Msg(LTEXTMSGIDX i) => LTEXTMSG.get(i);

	// a user the server holds, logged in from the start up to the main home
	Account Login(string szID, string szSafePwd = "")
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@mail.example");
		a.szNICK = "Tester";
		a.szSAFEPWD = szSafePwd;
		int[] d = new int[2];
		while (GameSocket.GetPacket(d, new[] { new ByteBuffer() })) { }	// the client's socket and queue outlive a test
		GameSocket.End();
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
		Assert.True(Until(() => Play.Exec("scene") == "SCLogin" && webVersion.Instance.versionConfirm == "Y" && !webVersion.Instance.versionStart));
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome" && !GameSocket.isActive));
		Play.RunUntil(null, 0.5f);
		return a;
	}

	// main home -> 4111/4112 -> the password box -> SCSafe, once the 4111 transaction's 4001 has closed the socket
	static void OpenSafe(string szPwd)
	{
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_LOGINBOX.Instance.gameObject.activeSelf));
		Play.Exec("type PANEL_LOGINBOX._scPass " + szPwd);
		Play.Exec("click PANEL_LOGINBOX.OnOk");
		Assert.True(Until(() => Play.Exec("scene") == "SCSafe" && P_GOLDBOX.Instance != null && !GameSocket.isActive));
	}

	[Fact]
	public void OpenSafeAsksForANewPasswordOrTheOneSetAndShowsTheLimits()
	{
		Account a = Login("safe01");
		Assert.True(MainHomeInterface.Instance.btnSafe.isEnabled);
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_SETBOXPASS.Instance.gameObject.activeSelf));
		Play.Exec("click PANEL_SETBOXPASS.OnClose");
		a.szSAFEPWD = "safe11";
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_LOGINBOX.Instance.gameObject.activeSelf));
		Play.Exec("click PANEL_LOGINBOX.OnClose");
		a.nLEVEL = 0;
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Shows("PANMsgBox", Msg(LTEXTMSGIDX.SAFE_MSG_LIMITLEVEL).Replace("@level", "1")));
		Play.Exec("click PANMsgBox.OnOk");
		a.nLEVEL = 1;
		a.nSAFECOUNT = 0;
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Shows("PANMsgBox", Msg(LTEXTMSGIDX.SAFE_MSG_LIMITCOUNT)));
	}

	[Fact]
	public void SetThePasswordThenLogInToTheSafeAWrongOneRefused()
	{
		ConcurrentQueue<string> lAddress = srv.web.Addresses();
		Account a = Login("safe02");
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_SETBOXPASS.Instance.gameObject.activeSelf));
		Play.Exec("type PANEL_SETBOXPASS._scPass safe22");
		Play.Exec("type PANEL_SETBOXPASS._scRePass safe22");
		Play.Exec("click PANEL_SETBOXPASS.OnOk");
		Assert.True(Shows("PANMsgBox", Msg(LTEXTMSGIDX.SETBOXPASS_SUCCESS)));
		Assert.Equal("safe22", a.szSAFEPWD);
		Play.Exec("click PANMsgBox.OnOk");
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_LOGINBOX.Instance.gameObject.activeSelf));
		Play.Exec("type PANEL_LOGINBOX._scPass wrong22");
		Play.Exec("click PANEL_LOGINBOX.OnOk");
		Assert.True(Shows("PANEL_ScrollMessage", Msg(LTEXTMSGIDX.LOGINBOX_ERRMSG)));
		Assert.Equal("SCMainHome", Play.Exec("scene"));
		Play.Exec("type PANEL_LOGINBOX._scPass safe22");
		Play.Exec("click PANEL_LOGINBOX.OnOk");
		Assert.True(Until(() => Play.Exec("scene") == "SCSafe"));
		Assert.DoesNotContain(lAddress, u => u.Contains("secret11") || u.Contains("safe22") || u.Contains("wrong22"));	// passwords go in the body
	}

	[Fact]
	public void FindAndChangeTheSafePassword()
	{
		ConcurrentQueue<string> lAddress = srv.web.Addresses();
		Account a = Login("safe03", "safe33");
		Play.Exec("click MainHomeMenu.OnSafe");
		Assert.True(Until(() => PANEL_LOGINBOX.Instance.gameObject.activeSelf));
		Play.Exec("click PANEL_LOGINBOX.OnFind");
		Play.Exec("type PANFindPwd._scEditID safe03");
		Play.Exec("type PANFindPwd._scEditEmail other@mail.example");
		Play.Exec("click PANFindPwd.OnSafeOk");
		Assert.True(Shows("PANMsgBox", Msg(LTEXTMSGIDX.FIND_ERRMSG_2)));
		Play.Exec("type PANFindPwd._scEditEmail safe03@mail.example");
		Play.Exec("click PANFindPwd.OnSafeOk");
		Assert.True(Shows("PANMsgBox", Msg(LTEXTMSGIDX.SEND_PW_TO_EMAIL)));
		Play.Exec("click PANMsgBox.OnOk");
		Play.Exec("click PANEL_LOGINBOX.OnClose");
		OpenSafe("safe33");
		Play.Exec("click P_GOLDBOX.OnChangePwd");
		Play.Exec("type PANChangePW.uiCur safe33");
		Play.Exec("type PANChangePW.uiNew newsafe3");
		Play.Exec("type PANChangePW.uiNewConfirm newsafe3");
		Play.Exec("click PANChangePW.OnSafeOK");
		Assert.True(Shows("PANEL_ScrollMessage", Msg(LTEXTMSGIDX.SAFEBOX_CHANGEPWD)));
		Assert.Equal("newsafe3", a.szSAFEPWD);
		Assert.DoesNotContain(lAddress, u => u.Contains("safe33") || u.Contains("newsafe3"));
	}

	[Fact]
	public void DepositAndWithdrawGoldAndBackToTheMainHome()
	{
		Account a = Login("safe04", "safe44");
		OpenSafe("safe44");
		Assert.Contains("lGoldPocket: [fe9a2f]1,000,000", Play.Exec("show P_GOLDBOX"));
		// deposit three presses of the 100,000 button
		for (int i = 0; i < 3; i++) Play.Exec("click B_Money.OnClick");
		Play.Exec("click P_GOLDBOX.OnTotalOK");
		Play.Exec("click P_INGOLDBOXMSG.OnOk");
		Assert.True(Shows("P_GOLDBOX", "lGoldZango: [fe9a2f]300,000"));
		Assert.Contains("lGoldPocket: [fe9a2f]700,000", Play.Exec("show P_GOLDBOX"));
		// withdraw one press; more than the safe holds is cut down to what it holds
		Play.Exec("click P_GOLDBOX.OnOutGold");
		Play.Exec("click B_Money.OnClick");
		Play.Exec("click P_GOLDBOX.OnTotalOK");
		Play.Exec("click P_OUTGOLDBOXMSG.OnOk");
		Assert.True(Shows("P_GOLDBOX", "lGoldZango: [fe9a2f]200,000"));
		Play.Exec("click P_GOLDBOX.OnOutGold");
		for (int i = 0; i < 3; i++) Play.Exec("click B_Money.OnClick");
		Assert.Contains("lbTotalMoney: [fe9a2f]200,000", Play.Exec("show P_GOLDBOX"));
		Assert.Equal(80000000, a.nGOLD);
		Assert.Equal(20000000, a.nSAFEGOLD);
		// back: the main home shows the new money, and the next visit both amounts
		Play.Exec("key Escape");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome" && Play.Exec("show MainHomeInterface").Contains("800,000") && !GameSocket.isActive));
		OpenSafe("safe44");
		Assert.Contains("lGoldPocket: [fe9a2f]800,000", Play.Exec("show P_GOLDBOX"));
		Assert.Contains("lGoldZango: [fe9a2f]200,000", Play.Exec("show P_GOLDBOX"));
	}
}

public static class WebPages
{
	// the addresses that the stand-in's pages are asked with from now on (added from the server's threads)
	public static ConcurrentQueue<string> Addresses(this WebServer web)
	{
		ConcurrentQueue<string> l = new ConcurrentQueue<string>();
		foreach (string szName in web.handlers.Keys.ToList())
		{
			WebServer.Handler h = web.handlers[szName];
			web.handlers[szName] = (q, r) => { l.Enqueue(r.Url.ToString()); return h(q, r); };
		}
		return l;
	}
}
