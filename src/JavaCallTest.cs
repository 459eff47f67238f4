/*
 * Connects Unity code to the Android activity: on Android, Awake fetches the current activity and
 * the public Java* methods call named methods on it with string arguments. Single-string handlers
 * such as PickedCamera, CallFromJS, PushRegistered and RecMyPhoneNumber turn incoming text into
 * shared state (static buffers, gPTBuffer, store event enums) or forward it to the panel for the
 * loaded scene, picked by Application.loadedLevelName. Web view state lives in isWebViewClient and
 * webViewOpenCount, and launching another app records openAppCode and marketAppURL, which
 * callAppOpenResult later uses for its store fallback.
 */
using UnityEngine;
using System;
using Prime31;

public class JavaCallTest : MonoBehaviour {
	
	public static JavaCallTest Instance;
	
	System.Action<string> callback;
	
	public string checkLog = "No Log";

	public string picturePath = string.Empty;
	public string pictureLocalPath = string.Empty;

	public string fromJavaMsg = string.Empty;
	public string actionStateMsg = string.Empty;
	public string openAppCode = string.Empty;
	public string marketAppURL = string.Empty;
	/// <summary>
	/// Filled in Awake from UnityPlayer.currentActivity on Android only; left null elsewhere.
	/// </summary>
	public UnityEngine.AndroidJavaObject activity;
	/// <summary>
	/// Set only after the activity is fetched; wrappers that test it return without calling Java
	/// when it is false, as on other platforms.
	/// </summary>
	bool activeInitialize = false;
	
	/// <summary>
	/// Static so the one-time callTest message in Awake runs once per process even if this object
	/// is recreated.
	/// </summary>
	public static bool _g_bScreenSet = false;
	public static bool _g_bIsReadyRemoteNotification = false;
	
	public float fIOSDeviceIdReqTime = 0f;
	public int nIOSDeviceIdReqCnt = 0;
	
	public static string _szMyPhoneNumber = string.Empty;
	
	public static float accelerationX = 0;
	public static float accelerationY = 0;
	/// <summary>
	/// Counts JavaOpenWeb calls across the process; JavaCookieReset acts only when it is above
	/// zero.
	/// </summary>
	public static int webViewOpenCount = 0;
	public bool isWebViewClient = false;
	void Awake() {
		Instance = this;
		
		// Get a reference to the current activity
		if( gPTBuffer.isPlatformAndroid() ) {
			AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			activeInitialize = true;
			
			if( !_g_bScreenSet ) {
				if(gPTBuffer.isPlatformAndroid()) activity.Call("callTest", "Please wait..");
				_g_bScreenSet = true;
			}
			
			AndroidKeyboardManager.Install();
		}
	}
	
	void Start () {
		_g_bIsReadyRemoteNotification = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy()
	{
		// Closes a web view still open when this object is destroyed.
		if( isWebViewClient == true ) WebPageClose(string.Empty);
	}
	
	void AndroidLog(string newAndroidLog) {
		checkLog = newAndroidLog;
	}
	
	void PickedCamera(string newAndroidLog) {
		actionStateMsg = "Camera Capture";
		string[] lines = newAndroidLog.Split(new string[] {"/"}, StringSplitOptions.RemoveEmptyEntries);
		picturePath = "file://";
		for (int i = 0; i < lines.Length; i++) {
			if( i > 0 ) {
				picturePath = picturePath + "/" + lines[i];
			}
		}
	}

	void SetPicturePath(string newAndroidLog) {
		string[] lines = newAndroidLog.Split(new string[] {"/"}, StringSplitOptions.RemoveEmptyEntries);
		
		picturePath = "file://";
		pictureLocalPath = string.Empty;
		for (int i = 0; i < lines.Length; i++) 
		{
			if( i > 0 ) 
			{
				picturePath = picturePath + "/" + lines[i];
				if( i == 1 )
				{
					// pictureLocalPath gets the same segments without the scheme or leading slash:
					// for "/a/b/c.jpg" it becomes b/c.jpg.
					pictureLocalPath = lines[i];
				}
				else
				{
					pictureLocalPath = pictureLocalPath + "/" + lines[i];
				}
			}
		}
		// PicPlane and MyInfoInterface instances are used directly, so both must be present in the
		// scene.
		PicPlane.Instance.SetTexImage(picturePath);
		MyInfoInterface.Instance.EnableUploadButton(true);
	}
	
	void CallFromJS(string msg) {
		Debug.Log("CallFromJS : " +msg);



		// Purchase checks take priority. While either store step waits on receipt validation, "0",
		// "1", "2" and "99" map to steps one to three and retry, and anything else maps to step
		// two. The method then returns after closing the web view.
		if( StoreInterface.eIAPStep == IAP_STEP.EVTANIA_RECEIPT_VALID_WAIT  ) 
		{
			Debug.Log("::::::::::::::::CALL FROM EVTANIA WEB : " + msg);
			if( msg.Equals("0") ) StoreKitEventListener.IAPEvent = IAP_EVENT.EVTANIA_STEP_01;
			else if( msg.Equals("1") ) StoreKitEventListener.IAPEvent = IAP_EVENT.EVTANIA_STEP_02;
			else if( msg.Equals("2") ) StoreKitEventListener.IAPEvent = IAP_EVENT.EVTANIA_STEP_03;
			else if( msg.Equals("99") ) StoreKitEventListener.IAPEvent = IAP_EVENT.EVTANIA_RETRY;
			else StoreKitEventListener.IAPEvent = IAP_EVENT.EVTANIA_STEP_02;
			JavaWebPageClose(string.Empty);
			return;
		}
		if( StoreInterface.eIABStep == IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT  ) 
		{
			Debug.Log("::::::::::::::::CALL FROM EVTANIA WEB : " + msg);
			if( msg.Equals("0") ) GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_STEP_01;
			else if( msg.Equals("1") ) GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_STEP_02;
			else if( msg.Equals("2") ) GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_STEP_03;
			else if( msg.Equals("99") ) GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RETRY;
			else GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_STEP_02;
			JavaWebPageClose(string.Empty);
			return;
		}

		// Otherwise the message is kept and the web view closed; on the login scene it is passed
		// on as the Facebook id connection.
		fromJavaMsg = msg;
		JavaWebPageClose(string.Empty);
		
		if( Application.loadedLevelName.Equals("SCLogin") ) {
			PANLogin.Instance.FacebookIdConnection(msg);
		}
	}
	
	void WebPageClose(string webUrl) {
		// On the store scene the cash balance is refreshed before the web client closes;
		// isWebViewClient is reset so OnDestroy does not close it again.
		if( Application.loadedLevelName.Equals( "SCStore" ) ) {
			webShop.Instance.Get_OnCash();
		}
		activity.Call("closeWebClient", "close");
		isWebViewClient = false;
		actionStateMsg = "closeWebClient : " + webUrl;
	}
	void callCloseFromWeb(string msg) {
		if( Application.loadedLevelName.Equals( "SCStore" ) ) {
			webShop.Instance.Get_OnCash();
		}
		JavaWebPageClose(string.Empty);
	}
	
	public void JavaWebPageClose(string webUrl) {
		activity.Call("closeWebClient", "close");
		isWebViewClient = false;
	}
	
	public void JavaMessageBox(string msg) {
		if( activeInitialize == false ) return;
		activity.Call("callTest", msg);
	}
	
	public void JavaSelectPicture(string id) {
		
		if( activeInitialize == false ) {
			Debug.Log("<< Java class not Initialize >>");
			return;
		}
		activity.Call("GetPictureUri", id);
	}
	
	public void JavaOpenWeb(string url) {
		if( activeInitialize == false ) return;
		activity.Call("openWebClient", url);
		isWebViewClient = true;
		webViewOpenCount ++;
	}
	public void JavaOpenWebIntent(string url) {
		if( activeInitialize == false ) return;
		activity.Call("openWeb", url);
	}
	public void JavaTakePhotoAction(string id) {
		if( activeInitialize == false ) return;
		activity.Call("doTakePhotoAction", id);
	}
	
	public void JavaCookieReset() {
		if( activeInitialize == false ) return;
		// Resets cookies only if a web view has been opened in this process.
		if( webViewOpenCount > 0 ) activity.Call("cookieReset", "reset");
	}
	
	public void JavaSMS(string msg) {
		if( activeInitialize == false ) return;
		activity.Call("runSMS", msg);
	}
	
	public void JavaEMAIL(string msg) {
		if( activeInitialize == false ) return;
		activity.Call("runEMAIL", msg);
	}
	
	public void JavaCALL(string msg) {
		if( activeInitialize == false ) return;
		
		string tmpStr = msg;
		string ctTmp = string.Empty;
		// Spaces are removed before dialing: "12 34 56" becomes "123456".
		string[] tmpArr = tmpStr.Split(' ');
		for(int i=0; i<tmpArr.Length; i++) {
			ctTmp += tmpArr[i];
		}
		activity.Call("runCALLING", ctTmp);
	}
	
	public void JavaWebShow(bool bShow) {
		if( activeInitialize == false ) return;
		
		if( bShow == true ) {
			activity.Call("ShowWeb", "on");
		}
		else {
			activity.Call("ShowWeb", "qwfe");
		}
	}
	void RunError(string msg) {
		// Unknown error codes are ignored.
		if( msg.Equals("CALL") ) PANMsgBox.Instance.MessageBox(string.Empty, "Calling App doesn't exist");
		else if( msg.Equals("SMS") ) PANMsgBox.Instance.MessageBox(string.Empty, "SMS App doesn't exist" );
		else if( msg.Equals("EMAIL") ) PANMsgBox.Instance.MessageBox(string.Empty, "EMAIL App doesn't exist");
	}
	
	void callAppOpenResult(string msg) {
		// "N" falls back to a store page: marketAppURL when one was given, otherwise the fixed
		// search for openAppCode, or an error message for unknown codes. "Y" on the other-games or
		// friends scene returns to login; any other reply shows the error message.
		if(  msg.Equals("N") ) {
			if(marketAppURL.Length <= 0)
			{
				if( openAppCode.Equals("01") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Phom");
				else if( openAppCode.Equals("02") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Tulokho");
				else if( openAppCode.Equals("13") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Maubinh");
				else if( openAppCode.Equals("15") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Vellalin");
				else if( openAppCode.Equals("04") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Cotuong");
				else if( openAppCode.Equals("06") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Covua");
				else if( openAppCode.Equals("32") ) Application.OpenURL("market://search?q=pname:com.Ixrinor.Domino");
				else PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
			}
			else {
				Application.OpenURL(marketAppURL);
			}
		}
		else if(  msg.Equals("Y") ) {
			if( Application.loadedLevelName.Equals("SCOtherGames") ) {
				gPTBuffer.SceneLogin();
			}
			else if( Application.loadedLevelName.Equals("SCFriends") ) {
				gPTBuffer.SceneLogin();
			}
		}
		else {
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
		}
	}
	
	public void OpenOtherApp(string szGameCode)
	{
		openAppCode = szGameCode;
		// Cleared so a later "N" reply uses the fixed per-code table rather than an earlier app's
		// url.
		marketAppURL = string.Empty;
		// Convert.ToInt32 throws FormatException for non-numeric codes; "01" becomes 1, so it
		// matches a GAMECODE of 1 and the current game is not relaunched.
		int objectCode = Convert.ToInt32(szGameCode);
		if( gPTBuffer.GAMECODE == objectCode)
		{
			return;
		}
		
		if( openAppCode.Equals("01") ) {
			activity.Call("startApplication", "com.Ixrinor.Phom" );
		}
		else if( openAppCode.Equals("02") ) {
			activity.Call("startApplication", "com.Ixrinor.Tulokho" );
		}
		else if( openAppCode.Equals("13") ) {
			activity.Call("startApplication", "com.Ixrinor.Maubinh" );
		}
		else if( openAppCode.Equals("15") ) {
			activity.Call("startApplication", "com.Ixrinor.Vellalin" );
		}
		else if( openAppCode.Equals("04") ) {
			activity.Call("startApplication", "com.Ixrinor.Cotuong" );
		}
		else if( openAppCode.Equals("06") ) {
			activity.Call("startApplication", "com.Ixrinor.Covua" );
		}
		else if( openAppCode.Equals("32") ) {
			activity.Call("startApplication", "com.Ixrinor.Domino" );
		}
		else PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
	}
	
	public void OpenOtherAppFromGameCode(string gameCode, string linkShareApp1, string iTuneURL, string identifier, string marketURL)
	{
		openAppCode = gameCode;
		int objectCode = Convert.ToInt32(openAppCode);
		if( gPTBuffer.GAMECODE == objectCode)
		{
			return;
		}
		marketAppURL = marketURL;
		// An empty identifier skips the launch and goes straight to the store fallback using
		// marketURL.
		if( identifier.Length > 0 ) {
			activity.Call("startApplication", identifier );
		}
		else {
			callAppOpenResult("N");
		}
	}
	void OpenOtherAppFromGameCode( APPInfoIcon appInfo )
	{
		openAppCode = appInfo.gameCode;
		int objectCode = Convert.ToInt32(openAppCode);
		if( gPTBuffer.GAMECODE == objectCode)
		{
			return;
		}
		marketAppURL = appInfo.marketURL;
		if( appInfo.identifier.Length > 0 ) {
			activity.Call("startApplication", appInfo.identifier );
		}
		else {
			callAppOpenResult("N");
		}
	}
	public void OpenOtherApp(APPInfoIcon appInfo)
	{
		OpenOtherAppFromGameCode( appInfo );
	}
	
	public delegate void CallBackPhoneBookDB( string fieldData );
	public event CallBackPhoneBookDB OnCallBackPhoneBookDB;
	
	void SetPhoneBookDB(string strData)
	{
		if( OnCallBackPhoneBookDB != null)
		{
			OnCallBackPhoneBookDB(strData);
		}
	}
	
	public void GetPhoneBookList()
	{
		if( activeInitialize == false ) return;
		// The name passed is that of SetPhoneBookDB, which relays data to OnCallBackPhoneBookDB
		// subscribers.
		activity.Call("GetContactDatas", "SetPhoneBookDB");
	}
	
	public void RegPushMsg(bool bActivate)
	{
		if( activeInitialize == false ) return;
		if(bActivate) {
			activity.Call("registGCM", "on");
		}
		else {
			activity.Call("unregistGCM", "off");
		}
	}
	
	void PushRegistered(string regid)
	{
		// Stored first; only the home and option scenes forward it to their socket process right
		// away.
		gPTBuffer.szPushDeviceId = regid;
		if(Application.loadedLevelName.Equals("SCMainHome")) {
			MainHomeSocketProcess.Instance.PP_SetPushMessage();
		}
		else if(Application.loadedLevelName.Equals("SCOption")) {
			OptionSocketProcess.Instance.PP_SetPushMessage();
		}
	}
	void PushUnRegistered(string regid)
	{
	}
	void PushRegError(string regid)
	{
		PANLoading.Instance.EnableWindow(false);
	}
	void PushMessage(string msg)
	{
	}
	
	public void SetAccelerationX( string accX )
	{
		// Convert.ToSingle parses with the current culture and throws on text that is not a
		// number.
		accelerationX = Convert.ToSingle(accX);
	}
	public void SetAccelerationY( string accY )
	{
		accelerationY = Convert.ToSingle(accY);
	}
	
	public void GetMyPhoneNumber()
	{
		// A cached number is answered at once through RecMyPhoneNumber without calling Java.
		if( _szMyPhoneNumber.Length > 0 ) 
		{
			RecMyPhoneNumber( _szMyPhoneNumber );
			return;
		}
		if( activeInitialize == false ) return;
		activity.Call("GetMyPhoneNumber", "get");
	}
	
	public void RecMyPhoneNumber( string szMyPhoneNumber ) {
		_szMyPhoneNumber = szMyPhoneNumber;
		// Dashes and plus signs are removed: "+1-234-567" becomes "1234567", and this cleaned
		// value is what gets cached.
		_szMyPhoneNumber = _szMyPhoneNumber.Replace("-", string.Empty);
		_szMyPhoneNumber = _szMyPhoneNumber.Replace("+", string.Empty);
		if(PANEL_PhoneConfirm.Instance != null) {
			PANEL_PhoneConfirm.Instance.SetPhoneNumber( _szMyPhoneNumber );
		}
	}
	
	public void CallPayTest( string strOrderId, string strName, string strUserId, double dPrice)
	{
		activity.Call("CYPayment", strOrderId, strName, strUserId, dPrice, "ID", "IDR");
	}
	
	public void ResultCypay(string resultcode)
	{
		if( Application.loadedLevelName.Equals("SCStore")) {
			// Only result "1" on the store scene schedules a money refresh, with a 5.0f argument.
			if( resultcode.Equals("1")) {
				StoreInterface.Instance.lateMoneyRefresh(5.0f);
			}
		}
	}
	
	public void GetANDVersion()
	{
		if( activeInitialize == false ) return;
		activity.Call("GetOsVersion");
	}
	
	private void GetOSVersion(string msg)
	{
		int msgInt = Convert.ToInt32(msg);
		// Non-numeric text throws; FB.ActivateApp runs only when the value exceeds 15.
		if( msgInt > 15)
		{
			FB.ActivateApp();
		}
	}
	
}
