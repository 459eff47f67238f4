/// <summary>
/// State of the iOS purchase: the last StoreKit event, read and cleared by StoreInterface.
/// </summary>
public class StoreKitEventListener
{
	public static IAP_EVENT IAPEvent = IAP_EVENT.NONE;
}
