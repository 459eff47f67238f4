using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Listens to the Google billing plug-in while enabled and keeps what it answered in statics:
/// the last event (IABEvent), the purchases not yet consumed (purchasesList) and the purchase of
/// the last purchase or consume (curPurchase). StoreInterface steps on IABEvent and puts it back
/// to NONE; a consume answers EVENT_PURCHASE_SUCCEEDED/FAILED, as its step expects.
/// </summary>
public class GoogleIABEventListener : MonoBehaviour
{
	public static IAB_EVENT IABEvent = IAB_EVENT.NONE;
	public static List<GooglePurchase> purchasesList = new List<GooglePurchase>();
	public static GooglePurchase curPurchase;

	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= purchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
		IABEvent = IAB_EVENT.EVENT_BILLING_SUPPORTED;
	}

	void queryInventorySucceededEvent(List<GooglePurchase> purchases)
	{
		purchasesList.Clear();
		purchasesList.AddRange(purchases);
		IABEvent = IAB_EVENT.EVENT_QUERY_INVENTORY_SUCCEEDED;
	}

	void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		IABEvent = IAB_EVENT.EVENT_QUERY_INVENTORY_FAILED;
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		curPurchase = purchase;
		IABEvent = IAB_EVENT.EVENT_PURCHASE_SUCCEEDED;
	}

	void purchaseFailedEvent(string error)
	{
		Debug.Log("purchaseFailedEvent: " + error);
		IABEvent = IAB_EVENT.EVENT_PURCHASE_FAILED;
	}
}
