using System;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

// The store's jobs, each from the start: log in, open the store from the main home, act on SCStore.
public class StoreTests : IDisposable
{
	Server srv = Server.Start(0, 0, 0);

	public void Dispose() { Stage.Reset(); srv.Stop(); Application.platform = RuntimePlatform.WindowsPlayer; gPTBuffer.countryCode = string.Empty; }

	// a user the server holds, logged in from the start, then in the store with its list shown
	Account Store(string szID, string szPlatform = null, string szCountry = "ID")
	{
		Account a = srv.st.Add(szID, "secret11", szID + "@x.com");
		a.szNICK = "Tester";
		a.nCASH = 10000;
		srv.st.szCOUNTRY = szCountry;
		GameSocket.End();	// the client's socket outlives a test
		Stage.Reset();
		PlayerPrefs.DeleteAll();
		Play.Start("http://127.0.0.1:" + srv.st.nHttpPort, null, szPlatform);
		Assert.True(Until(() => Play.Exec("scene") == "SCLogin" && webServerSet.Instance.serverSetEnd));
		Play.Exec("type PANLogin._scEditID " + szID);
		Play.Exec("type PANLogin._scEditPWD secret11");
		Play.Exec("click PANLogin.OnOK");
		Assert.True(Until(() => Play.Exec("scene") == "SCMainHome", 10));
		Play.RunUntil(null, 2f);
		Assert.True(Until(() => !GameSocket.isActive));
		Play.Exec("click MainHomeMenu.OnBtnShop");
		Assert.True(Until(() => Play.Exec("scene") == "SCStore" && Stage.Scripts("ITEM_ITEM").Count == 2));
		return a;
	}

	static bool Until(Func<bool> f, float s = 5) { return Play.RunUntil(f, s); }
	static bool Shows(string szScript, string szText, float s = 5) { return Until(() => Play.Exec("show " + szScript).Contains(szText), s); }

	// the shop list (4086/4087) and the web cash (REQ_USER_ONCASH); gold bought with cash (REQ_GOLDITEM_BUY, then 4034/4035); too little cash
	[Fact]
	public void BuyGoldWithCash()
	{
		Account a = Store("shopper1");
		Assert.Equal(new[] { "W1", "W2" }, Stage.Scripts("ITEM_ITEM").Select(m => ((ITEM_ITEM)m)._szCode));
		Assert.True(Shows("StoreInterface", "ulOncash: 10,000"));
		Assert.Contains("ulSilver: 1,000,000", Play.Exec("show StoreInterface"));
		Play.Exec("click StoreInterface.OnITEM ITEM_ITEM[0]");
		Play.Exec("click PANConfirm.OnOK");
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYSUCCESS)));
		Assert.True(Shows("StoreInterface", "ulSilver: 1,010,000"));
		Assert.True(Shows("StoreInterface", "ulOncash: 9,000"));
		a.nCASH = 500;	// spent on the web meanwhile
		Play.Exec("click StoreInterface.OnITEM ITEM_ITEM[0]");
		Play.Exec("click PANConfirm.OnOK");
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_104)));
		Assert.Equal(1010000 * 100L, a.nGOLD);
	}

	// Google Play (Android, a user abroad): unpaid by the billing stand-in the purchase fails; a purchase the test sets is logged (4088/4089),
	// its receipt page opened in the device's web view, whose answer (JavaCallTest.CallFromJS) has it consumed and credited ("0"),
	// or shown as a failed check and kept pending ("1")
	[Fact]
	public void GooglePlayPurchase()
	{
		Account a = Store("shopper2", "Android", "US");
		Assert.Equal(new[] { "A1", "A2" }, Stage.Scripts("ITEM_ITEM").Select(m => ((ITEM_ITEM)m)._szCode));
		Play.RunUntil(null, 0.5f);
		Play.Exec("click StoreInterface.OnITEM ITEM_ITEM[0]");
		Play.Exec("click PANConfirm.OnOK");
		Assert.True(Shows("PANEL_BuyProgress", LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_PURCHASE)));
		GoogleIAB.SetPurchaseForTest(new GooglePurchase { orderId = "GPA.1234-5678", packageName = "com.example.chess", purchaseToken = "tok-1" });
		Play.Exec("click StoreInterface.OnITEM ITEM_ITEM[0]");
		Play.Exec("click PANConfirm.OnOK");
		Assert.True(Until(() => Stage.Requests.Any(r => r.Contains("openWebClient") && r.Contains("REQ_IAB_CONFIRM"))));
		string szUrl = Stage.Requests.Last(r => r.Contains("REQ_IAB_CONFIRM"));
		szUrl = szUrl.Substring(szUrl.IndexOf("http")).TrimEnd(')');
		string szAnswer = new System.Net.Http.HttpClient().GetStringAsync(szUrl).Result.Replace("<html><body>", "").Replace("</body></html>", "");	// the web view loads it
		Assert.Equal("0", szAnswer);
		Play.Exec("click JavaCallTest.CallFromJS " + szAnswer);	// and hands its answer back
		Assert.True(Shows("StoreInterface", "ulSilver: 1,010,000"));	// consumed, and the credited gold refreshed
		Assert.True(Until(() => GoogleIABEventListener.purchasesList.Count == 0 && StoreInterface.eIABStep == IAB_STEP.NONE));
		Assert.True(a.iab.Single().bCredited);
		Assert.DoesNotContain(LTEXTMSG.get(LTEXTMSGIDX.IAP_CONFIRM_REQTIME_DELAYED), Play.Exec("show PANEL_BuyProgress"));
		GoogleIAB.SetPurchaseForTest(new GooglePurchase { orderId = "GPA.1234-5679", packageName = "com.example.chess", purchaseToken = "tok-2" });
		Play.Exec("click StoreInterface.OnITEM ITEM_ITEM[0]");
		Play.Exec("click PANConfirm.OnOK");
		Assert.True(Until(() => StoreInterface.eIABStep == IAB_STEP.ONSMART_RECEIPT_VALID_WAIT));
		Play.Exec("click JavaCallTest.CallFromJS 1");
		Assert.True(Shows("PANEL_BuyProgress", LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_CONFIRM_RECEIPT)));
		Assert.Equal("GPA.1234-5679", GoogleIABEventListener.purchasesList.Single().orderId);	// pending for the next visit
		Assert.False(a.iab.Single(o => o.szORDERID == "1234-5679").bCredited);
	}

	// SMS charge on Android: PANStoreSMS lists the server's packages, a package sends its SMS through the device; OK refreshes the cash
	[Fact]
	public void SmsCharge()
	{
		Account a = Store("shopper3", "Android");
		Assert.True(Shows("StoreInterface", "ulOncash: 10,000"));
		Play.Exec("click StoreInterface.OnSMSPay");
		Assert.Contains("ulBig[1]: 5000", Play.Exec("show PANStoreSMS"));
		Play.Exec("click PANStoreSMS.OnITEM0");
		Assert.Contains(Stage.Requests, r => r.EndsWith("runSMS(#D:8123#B:NAP shopper3)"));
		a.nCASH += 1000;	// the carrier's charge for that SMS
		Play.Exec("click PANStoreSMS.OnOk");
		Assert.True(Shows("StoreInterface", "ulOncash: 11,000"));
	}

	// a prepaid card in the store's card form (PANEL_PPCard -> webPPCard, REQ_PPCARD_MULTI): 1 wrong code, 0 charged, 2 already used
	[Fact]
	public void PrepaidCard()
	{
		Store("shopper4");
		Play.Exec("click StoreInterface.OnPPCard");
		Play.Exec("type PANEL_PPCard.uplCard ONCASH");
		Play.Exec("type PANEL_PPCard.uiCardNumber 11112222");
		Play.Exec("type PANEL_PPCard.uiCardCode 1111");
		Play.Exec("click PANEL_PPCard.OnOk");
		Assert.True(Shows("PANEL_ScrollMessage", LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_1)));
		Play.Exec("type PANEL_PPCard.uiCardCode 9876");
		Play.Exec("click PANEL_PPCard.OnOk");
		Assert.True(Shows("PANMsgBox", LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_PURCHASE)));
		Assert.True(Shows("StoreInterface", "ulOncash: 15,000"));
		Play.Exec("click StoreInterface.OnPPCard");
		Play.Exec("type PANEL_PPCard.uiCardNumber 11112222");
		Play.Exec("type PANEL_PPCard.uiCardCode 9876");
		Play.Exec("click PANEL_PPCard.OnOk");
		Assert.True(Shows("PANEL_ScrollMessage", LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_2)));
	}
}
