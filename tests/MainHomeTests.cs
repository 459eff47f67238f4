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

	public void Dispose() { Stage.Reset(); srv.Stop(); Application.platform = RuntimePlatform.WindowsPlayer; }

	// a user the server holds, logged in from the start; true once the main home shows
	Account Login(string szID, string szNick = "Tester", string szPlatform = null, string szFbUser = null)
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@x.com");
		a.szNICK = szNick;
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, szFbUser, szPlatform);
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin", 5));
		Play.RunUntil(null, 0.5f);
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 0.5f);
		return a;
	}

	static bool Until(Func<bool> f, float s = 5) { return Play.RunUntil(f, s); }
	static bool Shows(string szScript, string szText, float s = 5) { return Until(() => Play.Exec("show " + szScript).Contains(szText), s); }

	[Fact]
	public void Probe()
	{
		Account a = Login("tester1");
		a.nGOLD = 123456700;
		foreach (string s in new[]{"MainHomeInterface","MainHomeMenu","PANSetNickSex","PANEL_ScrollMessage","MainHomeChannelInfo","MainHomeRankingInfo", "MainHomeServerInfoItem", "MainHomeRankingInfoItem"})
			Console.WriteLine("== " + s + "\n" + Play.Exec("show " + s));
	}
}
