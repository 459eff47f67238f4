using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	// The start loads SCScreenSet, then SCLogin; the login screen's labels come from the text table.
	[Fact]
	public void StartReachesLoginWithItsTexts()
	{
		StandIn.Server srv = StandIn.Server.Start(0, 0, 0);
		try
		{
			Stage.Reset();
			PlayerPrefs.DeleteAll();
			Play.Start("http://127.0.0.1:" + srv.st.nHttpPort);
			Assert.True(Play.RunUntil(() => Play.Exec("scene") == "SCLogin", 5));
			Play.RunUntil(null, 0.5f);
			string szShown = Play.Exec("show PANLogin");
			Assert.NotEqual("", LTEXTUI.get(LTEXTUIIDX.LOGIN_B_LOGIN));
			Assert.Contains("ulLogin: " + LTEXTUI.get(LTEXTUIIDX.LOGIN_B_LOGIN), szShown);
			Assert.Contains("ulFieldID: " + LTEXTUI.get(LTEXTUIIDX.LOGIN_T_ID), szShown);
		}
		finally { Stage.Reset(); srv.Stop(); }
	}
}
