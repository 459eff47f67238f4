using System;
using System.IO;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The news, option and other-games scenes' jobs, each from the start (on an Android device) after logging in.
public class NewsOptionTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public NewsOptionTests()
	{
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		webAppInfos.appList.Clear();	// as at a fresh start: an earlier test's list (icons set) would pass the login's wait for this one's
		srv.st.Add("reader1", "secret1", "r1@mail.example");
	}

	public void Dispose()
	{
		Stage.Reset();
		srv.Stop();
		Application.platform = RuntimePlatform.WindowsPlayer;
		PlayerPrefs.DeleteAll();
		LTEXTUI.Reset();
		LTEXTMSG.Reset();
	}

	static bool Until(Func<bool> f) => Play.RunUntil(f, 10);
	static bool InScene(string szScene) => Until(() => Play.Exec("scene") == szScene);
	static void Idle() { Play.RunUntil(null, 1); Play.RunUntil(() => !GameSocket.isActive, 5); }

	// the start, logging in, then the main home's button for the scene
	void Enter(string szButton, string szScene, bool bLogin = true)
	{
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, null, "Android");
		Assert.True(InScene("SCLogin") && Until(() => webServerSet.urlList.Count == 40 && webServerSet.urlList[0].Contains(":" + srv.st.nHttpPort + "/")));
		if (bLogin)
		{
			Assert.True(Until(() => webAppInfos.appList.Count == 3 && webAppInfos.appList.All(a => a.iconTexture != null)));	// the login screen's game icons
			Play.Exec("type PANLogin._scEditID reader1");
			Play.Exec("type PANLogin._scEditPWD secret1");
			Play.Exec("click PANLogin.OnOK");
		}
		Assert.True(InScene("SCMainHome"));
		Idle();
		Play.Exec("click MainHomeMenu." + szButton);
		Assert.True(InScene(szScene));
		Idle();
	}

	static string Title() => NewsInterface.Instance.ulTitle.text;

	[Fact]
	public void NewsPagesBothWaysOpensItsLinkAndGoesBack()
	{
		Enter("OnBtnNotice", "SCNews");
		Assert.True(Until(() => Title() == "News 1"));
		Play.Exec("click NewsInterface.OnRight");
		Assert.Equal("News 2", Title());
		Play.Exec("click NewsInterface.OnLeft");
		Play.Exec("click NewsInterface.OnLeft");
		Assert.Equal("News 3", Title());
		Assert.Equal("2026-12-03", NewsInterface.Instance.ulDate.text);
		Play.Exec("click NewsInterface.OnPicture");
		Assert.Contains("OpenURL http://127.0.0.1:" + srv.st.nHttpPort + "/NEWS?no=3", Stage.Requests);
		Play.Exec("click NewsInterface.OnBack");
		Assert.True(InScene("SCMainHome"));
	}

	[Fact]
	public void NoNewsSwitchesToTheEvents()
	{
		srv.st.news = new System.Collections.Generic.List<stINFO_NEWS>();
		Enter("OnBtnNotice", "SCNews");
		Assert.True(Until(() => Title() == "Event 1"));
		Assert.Equal("2026-12-01 ~ 2026-12-31", NewsInterface.Instance.ulDate.text);
		Assert.Equal(LTEXTUI.get(LTEXTUIIDX.NEWS_T_NOTICE), NewsInterface.Instance.ulBtnEvent.text);
	}

	[Fact]
	public void NewVersionIsMarkedAndOpensTheStoreAndSupportPagesOpen()
	{
		srv.st.szLatestVersion = "S06.1.3.8";
		Enter("OnBtnOption", "SCOption");
		Assert.True(Until(() => OptionInterface.Instance.usVersionNew.enabled));
		Play.Exec("click OptionInterface.OnVersion");
		Play.Exec("click OptionInterface.OnSupportWeb");
		Play.Exec("click OptionInterface.OnPolicy");
		Play.Exec("click OptionInterface.OnSupportTel");
		Assert.Contains("OpenURL http://127.0.0.1:" + srv.st.nHttpPort + "/REQ_SUPPORT_URL?app=06", Stage.Requests);
		Assert.Contains("OpenURL http://www.support-center.example", Stage.Requests);
		Assert.Contains(Stage.Requests, r => r.EndsWith("openWebClient(http://www.member-portal.example/id_member/member_eula.asp)"));
		Assert.Contains(Stage.Requests, r => r.EndsWith("runCALLING(" + OptionInterface.Instance.ulSupportTel.text + ")"));	// the number is the scene's label
	}

	[Fact]
	public void PushTurnsOffAndOnThroughTheServer()
	{
		Enter("OnBtnOption", "SCOption");
		Play.Exec("click OptionInterface.OnPushAlertOFF");
		Assert.True(Until(() => srv.st.push.TryGetValue("reader1", out int n) && n == 0 && OptionInterface.Instance.ussPushOFF.spriteName == "b_blue_on"));
		Assert.Contains(Stage.Requests, r => r.EndsWith("unregistGCM(off)"));
		Idle();
		Play.Exec("click OptionInterface.OnPushAlertON");
		Assert.Contains(Stage.Requests, r => r.EndsWith("registGCM(on)"));
		Play.Exec("click JavaCallTest.PushRegistered REG1");	// the device's answer
		Assert.True(Until(() => srv.st.push["reader1"] == 1 && OptionInterface.Instance.ussPushON.spriteName == "b_blue_on"));
		Assert.Equal(1, Config.getInt(CONFIGIDX.OPTION_PUSH));
	}

	[Fact]
	public void OptionsAreKeptAndAppliedOnTheNextStart()
	{
		Enter("OnBtnOption", "SCOption");
		Play.Exec("type OptionInterface.uslSound 0.25");
		foreach (string c in new[] { "OnSliderChange", "OnVibrationOFF", "OnInviteOFF", "OnHighResON", "On3GDownON", "OnLanguage" })
			Play.Exec("click OptionInterface." + c);
		Play.Exec("click OptionInterface.OnBack");
		Assert.True(InScene("SCMainHome"));
		Assert.Contains("OPTION_VOLUME\t250", File.ReadAllLines("PlayerPrefs.txt"));

		Stage.Reset();
		Enter("OnBtnOption", "SCOption", false);	// logs in by itself with the saved id
		Assert.Equal(LANGUAGE.INDONESIA, gPTBuffer.curLanguage);
		Assert.Equal(960, Screen.width);
		OptionInterface o = OptionInterface.Instance;
		Assert.Equal(0.25f, o.uslSound.value);
		Assert.Equal(new[] { "b_blue_on", "b_blue_on", "b_blue_on", "b_blue_on" },
			new[] { o.ussVibrationOFF.spriteName, o.ussInviteOFF.spriteName, o.ussHighResON.spriteName, o.uss3GDownON.spriteName });
		Assert.Equal(LTEXTUI.get(LTEXTUIIDX.OPTION_T_BAR_VERSION), o.ulVersion.text);
	}

	[Fact]
	public void OtherGamesListsTheAppsAndPlaysOneThroughTheDevice()
	{
		Enter("OnOtherGames", "SCOtherGames");
		OtherGamesItem[] items = Stage.Scripts(typeof(OtherGamesItem)).Cast<OtherGamesItem>().ToArray();
		Assert.Equal(new[] { "Chess", "Cards", "Domino" }, items.Select(i => i.ulAppInfo.text));
		Assert.Equal(new[] { LTEXTUI.get(LTEXTUIIDX.OTHER_T_CURRENT), LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_YET_SERVICE), LTEXTUI.get(LTEXTUIIDX.OTHER_T_PLAY) },
			items.Select(i => i.ulAppPlay.text));
		Assert.True(Until(() => items[2].utAppIcon.material != null && items[2].utAppIcon.material.mainTexture != null));	// the icon's download
		Play.Exec("click OtherGamesItem[1].OnPlay");	// not yet in service: nothing opens
		Play.Exec("click OtherGamesItem[2].OnPlay");
		Assert.Equal(new[] { "Android com.unity3d.player.UnityPlayer.currentActivity.startApplication(com.example.domino)" },
			Stage.Requests.Where(r => r.Contains("startApplication")));
		Play.Exec("click OtherGamesInterface.OnBack");
		Assert.True(InScene("SCMainHome"));
	}
}
