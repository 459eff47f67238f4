// Stands in for the Prime31 Google Play billing plug-in (GoogleIAB): it answers unpaid; only a test's own call sets a purchase.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string orderId { get; set; }
	public string productId { get; set; }
	public string packageName { get; set; }
	public string purchaseToken { get; set; }
}

public static class GoogleIAB
{
	static GooglePurchase testPurchase;
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	// For tests only: the next purchase succeeds with this purchase.
	public static void SetPurchaseForTest(GooglePurchase purchase) { testPurchase = purchase; }

	public static void init(string key) { GoogleIABManager.BillingSupported(); }

	// Answers the purchases bought and not yet consumed.
	public static void queryInventory(string[] skus) { GoogleIABManager.InventorySucceeded(new List<GooglePurchase>(owned)); }

	public static void purchaseProduct(string sku)
	{
		GooglePurchase p = testPurchase;
		testPurchase = null;
		if (p == null) { GoogleIABManager.PurchaseFailed("unpaid"); return; }
		if (p.productId == null) p.productId = sku;
		owned.Add(p);
		GoogleIABManager.PurchaseSucceeded(p);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase p = owned.Find(x => x.productId == sku);
		if (p == null) { GoogleIABManager.ConsumeFailed("not owned: " + sku); return; }
		owned.Remove(p);
		GoogleIABManager.ConsumeSucceeded(p);
	}
}

// The plug-in's events, raised at once by GoogleIAB's calls.
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void InventorySucceeded(List<GooglePurchase> l) { queryInventorySucceededEvent?.Invoke(l); }
	internal static void PurchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
	internal static void PurchaseFailed(string szError) { purchaseFailedEvent?.Invoke(szError); }
	internal static void ConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
	internal static void ConsumeFailed(string szError) { consumePurchaseFailedEvent?.Invoke(szError); }
}
