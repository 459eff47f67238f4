/*
 * Tracks the Facebook session for a scene object and turns login, dialog and request outcomes into
 * game state. Start loads the app id and, when FB_isValid reports a session, calls FB_me a second
 * later. AutoCheckForLogin runs a similar check through two timed steps. Profile and friend
 * results go to mgrResultLoggerToUILabel.logObject after callbackEventID is set.
 * CallBackFromResultLogger then reads each key/value pair in that mode, filling
 * FBUserManager.myInfo (mode 1) or adding friends (mode 2). A follow-up action queued by
 * Req_LoginAndCaseShare is sent once by facebookLogin and then cleared.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;
public class FacebookAddressManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake; if several of these objects exist, the last one to wake replaces it.
	/// </summary>
	public static FacebookAddressManager Instance;
	
	/// <summary>
	/// Name last passed to CallBackFromResultLoggerHashtable; empty means top-level profile fields.
	/// Only that method writes it, so a name stays in force until another one arrives.
	/// </summary>
	string hashTableName = string.Empty;
	public UILabel ulDebugMessage;
	public string completeUrl;
	
	string facebook_APP_ID = "YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// Chooses how CallBackFromResultLogger reads pairs: 1 after a profile result, 2 after a
	/// friends result, and 0 after a post result, which it ignores.
	/// </summary>
	int callbackEventID;
	/// <summary>
	/// Together with friend_id, friend_name and friend_picture_url this builds one friend at a time
	/// from separate callbacks; the count numbers friends from 1 and is reset with them in
	/// friendsCompletionHandler.
	/// </summary>
	int friend_count;
	string friend_id;
	string friend_name;
	string friend_picture_url;
	/// <summary>
	/// One-shot follow-up: facebookLogin sends this method name to objAfterLoginFunc, then clears
	/// both, so it runs at most once per request.
	/// </summary>
	string szAfterLoginFunc = string.Empty;
	/// <summary>
	/// Set only by Req_OnlyFacebookLogin; cleared after the success message is handled and by the
	/// failure and dialog handlers, so later logins stay silent.
	/// </summary>
	bool bShowSuccessMessage;
	GameObject objAfterLoginFunc = null;
	void Awake() {
		Instance = this;
	}
	// Use this for initialization
	void Start() 
	{
		// Gives the logger this object's debug label before anything is logged.
		mgrResultLoggerToUILabel.ulMsg = ulDebugMessage;

		friend_count = 0;
		friend_id = string.Empty;
		friend_name = string.Empty;	
		friend_picture_url = string.Empty;
		facebook_APP_ID = gPTBuffer.FacebookAppId;
		FB_initialize();
		if ( FB_isValid() ) {
			// Invoke looks FB_me up by name with a one-second delay, so renaming FB_me breaks this
			// call without a compile error.
			Invoke("FB_me", 1);
		}
	}
	void OnEnable() {
	}
	
	void OnDisable() {
	}
	private void facebookLogin()
	{
		Debug.Log( "Successfully logged in to Facebook" );
		
		// at this point the session will be valid so fetch info on the user
		FB_me();
		// On the home scene the login button is hidden because the session is now valid.
		if( Application.loadedLevelName.Equals("SCMainHome") )
		{
			MainHomeMenu.Instance.ubFacebookLogin.gameObject.SetActive(false);
		}
		// Runs only when both target and method name are set; SendMessage uses Unity's default of
		// requiring a receiver on the target.
		if( objAfterLoginFunc != null && szAfterLoginFunc.Length > 0 )
		{
			objAfterLoginFunc.SendMessage( szAfterLoginFunc );
			objAfterLoginFunc = null;
			szAfterLoginFunc = string.Empty;
		}
		if( bShowSuccessMessage )
		{
			// The panel may not exist in the current scene, so the message is skipped when it is
			// null, while the flag is still reset.
			if( PANEL_ScrollMessage.Instance != null )
			{
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.ALL_SUCCESS_LOGIN_FACEBOOK), false );
			}
			bShowSuccessMessage = false;
		}
	}
	
	// NOTE: you won't always get a full error message so check the codes as well and use the dev site for reference
	private void facebookLoginFailed( string error )
	{
		
		Debug.Log( "Facebook login failed: " + error );
		bShowSuccessMessage = false;
		
	}
	
	
	// This code applies to both iOS and Android. It will be called any time the session is invalidated.
	// If it was invalidate by the user logging out we won't be given any error info (error will be null). If the
	// session was invalidated by a server-side error from the API you will at least receive error code 190
	private void facebookDidLogoutEvent()
	{
		Debug.Log( "facebookDidLogoutEvent" );
	}
	
	
	private void facebookDidExtendTokenEvent( DateTime newExpiry )
	{
		Debug.Log( "facebookDidExtendTokenEvent: " + newExpiry );
	}
	
	
	// This event only applies to Android and will be fired when the session is invalidated by a server-side error from the API.
	// You will receive error code 190.
	private void facebookSessionInvalidatedEvent()
	{
		Debug.Log( "facebookSessionInvalidatedEvent" );
	}
	
	
	private void facebokDialogCompleted()
	{
		Debug.Log( "facebokDialogCompleted" );
		bShowSuccessMessage = false;
	}
	private void facebookDialogCompletedWithUrl( string url )
	{
		Debug.Log( "facebookDialogCompletedWithUrl: " + url );
		bool IsError = false;
		// Any url containing error_code counts as a failure: the invite list is cleared and
		// onApprequestFriends is not raised.
		if( url.Contains("error_code") )
		{
			IsError = true;
			if( PANEL_Recommend.Instance != null )
				PANEL_Recommend.Instance.szInviteFBIDarray = string.Empty;
		}
		
		Dictionary<string,string> dict = new Dictionary<string, string>();
		dict = url.parseQueryString();
		// With no PANEL_Recommend the count is 0, so the loop never touches the missing panel.
		// Example: count 3 and a url holding to[0]=A, to[1]=B, to[2]=C gives A,B,C; a comma
		// follows every found id except the one at index count-1.
		int nCount = PANEL_Recommend.Instance != null ? PANEL_Recommend.Instance.Get_FBInviteCnt() : 0;
		if( PANEL_Recommend.Instance != null ) PANEL_Recommend.Instance.szInviteFBIDarray = string.Empty;
		for(int i=0; i<nCount; i++)
		{
			string keyStr = "to[" + i.ToString() + "]";
			string tmpID = string.Empty;
			if( dict.TryGetValue(keyStr, out tmpID) )
			{
				PANEL_Recommend.Instance.szInviteFBIDarray += tmpID;
				if( i != (nCount-1) ) PANEL_Recommend.Instance.szInviteFBIDarray += ",";
			}
		}
		
		if( onApprequestFriends != null && IsError == false )
		{
			onApprequestFriends();
		}
		bShowSuccessMessage = false;
	}
	
	
	private void facebookDialogDidntComplete()
	{
		Debug.Log( "facebookDialogDidntComplete" );
		bShowSuccessMessage = false;
	}
	private void facebookDialogFailed( string error )
	{
		Debug.Log( "facebookDialogFailed: " + error );
	}
	
	
	private void facebookReceivedCustomRequest( object obj )
	{
		Debug.Log( "facebookReceivedCustomRequest" );
	}
	
	
	private void facebookCustomRequestFailed( string error )
	{
		Debug.Log( "facebookCustomRequestFailed failed: " + error );
	}
	
	
	// only applicable to Android where the login composer is used to allow the user to type text then a send message/tweet button
	private void facebookComposerCompletedEvent( bool didSucceed )
	{
		Debug.Log( "facebookComposerCompletedEvent did succeed: " + didSucceed );
	}
	
	
	void completionHandler( string error, object result) {
		
		if(error != null) {
			Debug.Log("completionHandler : error# " + error);
		}
		else {
			// Mode 1 is set before logging so the pairs fill the profile; ResetMyInfo empties it
			// first because CallBackFromResultLogger only writes fields that are still empty.
			callbackEventID = 1;
			FBUserManager.Instance.ResetMyInfo();
			mgrResultLoggerToUILabel.logObject(result);
			// The friends request follows only a successful profile result.
			FB_friends();
		}
	}
	void friendsCompletionHandler( string error, object result) {
		
		if(error != null) {
			Debug.Log("completionHandler : error# " + error);
		}
		else {
			// Clears the partial friend and the stored list before logging, so a repeat request
			// rebuilds the list from 1; subscribers are told only after logObject returns.
			callbackEventID = 2;
			friend_count = 0;
			friend_id = string.Empty;
			friend_name = string.Empty;	
			friend_picture_url = string.Empty;
			ResetFriends();
			mgrResultLoggerToUILabel.logObject(result);
			if( onReceivedFriendsInfo != null )
			{
				onReceivedFriendsInfo();
			}
		}
	}
	
	public void CallBackFromResultLoggerHashtable( string name ) {
		hashTableName = name;
	}
	
	public void CallBackFromResultLogger(string key, string Value) {
		// In mode 1 each field is taken only while still empty, so the first value wins. Pairs
		// under the hometown table go to the hometown fields, pairs with no table name go to
		// top-level fields, and pairs inside any other table are dropped.
		if( callbackEventID == 1 ) {
			if( hashTableName.Equals("hometown") ) {
				if( key.Equals("id") ) {
					if( FBUserManager.myInfo.hometown_id.Length == 0 ) {
						FBUserManager.myInfo.hometown_id = Value;
					}
				}
				else if( key.Equals("name") ) {
					if( FBUserManager.myInfo.hometown_name.Length == 0 ) {
						FBUserManager.myInfo.hometown_name = Value;
					}
				}
			}
			else if( hashTableName.Length == 0 ) {
				if( key.Equals("last_name") ) {
					if( FBUserManager.myInfo.last_name.Length == 0 ) {
						FBUserManager.myInfo.last_name = Value;
					}
				}
				else if( key.Equals("username") ) {
					if( FBUserManager.myInfo.username.Length == 0 ) {
						FBUserManager.myInfo.username = Value;
					}
				}
				else if( key.Equals("verified") ) {
					
					if( FBUserManager.myInfo.verified.Length == 0 ) {
						FBUserManager.myInfo.verified = Value;
					}
					
				}
				else if( key.Equals("name") ) {
					if( FBUserManager.myInfo.name.Length == 0 ) {
						FBUserManager.myInfo.name = Value;
					}
				}
				else if( key.Equals("timezone") ) {
					if( FBUserManager.myInfo.timezone.Length == 0 ) {
						FBUserManager.myInfo.timezone = Value;
					}
				}
				else if( key.Equals("birthday") ) {
					if( FBUserManager.myInfo.birthday.Length == 0 ) {
						FBUserManager.myInfo.birthday = Value;
					}
				}
				else if( key.Equals("locale") ) {
					if( FBUserManager.myInfo.locale.Length == 0 ) {
						FBUserManager.myInfo.locale = Value;
					}
				}
				else if( key.Equals("update_time") ) {
					if( FBUserManager.myInfo.update_time.Length == 0 ) {
						FBUserManager.myInfo.update_time = Value;
					}
				}
				else if( key.Equals("id") ) {
					
					if( FBUserManager.myInfo.id.Length == 0 ) {
						FBUserManager.myInfo.id = Value;
						// Storing the id also sets actionMode to 1.
						FBUserManager.myInfo.actionMode = 1;
					}
				}
				else if( key.Equals("link") ) {
					if( FBUserManager.myInfo.link.Length == 0 ) {
						FBUserManager.myInfo.link = Value;
					}
				}
				else if( key.Equals("email") ) {
					if( FBUserManager.myInfo.email.Length == 0 ) {
						FBUserManager.myInfo.email = Value;
					}
				}
				else if( key.Equals("gender") ) {
					if( FBUserManager.myInfo.gender.Length == 0 ) {
						FBUserManager.myInfo.gender = Value;
					}
				}
			}
			// Copied after every mode-1 pair, whatever its key.
			gPTBuffer.szFacebookIdNoOnAsset = FBUserManager.myInfo.id;
		}
		else if( callbackEventID == 2 ) {
			
			if( key.Equals("id") ) {
				friend_id = Value;
			}
			else if( key.Equals("name") ) {
				friend_name = Value;
			}
			else if( key.Equals("url") ) {
				friend_picture_url = Value;
			}
			// A friend is added once both id and name are non-empty, then all three fields are
			// cleared. Example: name=A, url=U, id=7 arriving in that order adds friend 1 as (7, A,
			// U); a url arriving after both id and name is held for the next friend.
			if( friend_id.Length > 0 && friend_name.Length > 0 ) {
				friend_count++;
				FBUserManager.Instance.AddFriend(friend_count, friend_id, friend_name, friend_picture_url);
				friend_id = string.Empty;
				friend_name = string.Empty;	
				friend_picture_url = string.Empty;
			}
		}
	}
	void ResetFriends() {
		FBUserManager.Instance.ResetFriends();
	}
	void postMessageHandler( string error, object result)
	{
		
		if( error != null ) {
			SetDebugMessage("postMessageHandler : error# " + error);
		}
		else {
			// Mode 0 makes CallBackFromResultLogger ignore the pairs logged from the post result.
			callbackEventID = 0;
			SetDebugMessage("postMessageHandler : OK");
			mgrResultLoggerToUILabel.logObject(result);
		}
	}
	
	public delegate void OnApprequestFriends();
	public event OnApprequestFriends onApprequestFriends;
	
	public delegate void OnReceivedFriendsInfo();
	public event OnReceivedFriendsInfo onReceivedFriendsInfo;
	
	void FB_me() {
		
		if( FB_isValid() == false ) {
			FB_login();
			return;
		}
		Debug.Log("request me info...");
	}
	
	void FB_friends() {
		Debug.Log("request friends info...");
	}
	
	void FB_initialize() {
	}
	
	
	void FB_login() {
		Debug.Log("connect for login ...");
		if( FB_isValid() == true ) {
			Debug.Log("Already login ...");
			return;
		}
	}
	
	void FB_logout() {
	}
	void FB_GetSessioToken() {
	}
	bool FB_isValid() {
		bool tmpBool = FB.IsLoggedIn;
		
		// Every check is logged, including those made from Start, Start_Step_1 and the request
		// helpers.
		SetDebugMessage("Is session valid?: " + tmpBool);
		return tmpBool;
	}
	
	void FB_post_message(string msg) {
		
		if( FB_isValid() == false ) {
			SetDebugMessage("Please login...");
			return;
		}
		if(msg == null) return;
		if(msg.Length <= 0) return;
		
		SetDebugMessage("send message...");
	}
	
	void FB_invite_message(string toID, string msg) {
		
		if( FB_isValid() == false ) {
			SetDebugMessage("Please login...");
			return;
		}
		if(msg == null) return;
		if(msg.Length <= 0) return;
		
		if(toID.Length <= 0) {
			SetDebugMessage("Please choice friend...");
			return;
		}
		
		SetDebugMessage("send message...");
		Dictionary<string, string> fields = new Dictionary<string, string>();
		fields.Add("to", toID);
		fields.Add("message", msg);
		
	}
	
	#region Check FB Login
	public void AutoCheckForLogin()
	{
		// The step is scheduled by method name through AniTickMgrMain, so Start_Step_1 must keep
		// its name.
		AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "Start_Step_1", 0, 0.1f);
	}
	#region Contents Command Event Handler
	public void Req_OnlyFacebookLogin()
	{
		// If a session exists, only the already-logged-in message is shown; otherwise the success
		// flag is set before FB_login so facebookLogin can announce the login.
		if( FB_isValid() )
		{
			//AlreadyIsLoggedMessageShow
			if( PANEL_ScrollMessage.Instance != null )
			{
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.ALL_ALREADY_LOGIN_FACEBOOK), false );
			}
		}
		else 
		{
			bShowSuccessMessage = true;
			FB_login();
		}
	}
	#endregion
	public void Req_LoginAndCaseShare()
	{
		// Queues FBShareManager's OnCASE_SHARE_infoserver to run the next time facebookLogin runs.
		objAfterLoginFunc = FBShareManager.Instance.gameObject;
		szAfterLoginFunc = "OnCASE_SHARE_infoserver";
		FB_login();
	}
	
	public bool isFBLoggedIn()
	{
		return FB_isValid();
	}
	
	void Start_Step_1( int id ) {
		Debug.Log("Start_Step_1:" + id);
		// Logged in with a visible profile: friends are requested only if none are loaded. Logged
		// in without one: the profile is requested. Not logged in: Start_Step_2 is scheduled,
		// which starts a login.
		if(FB_isValid()) {
			if( FBUserManager.Instance.isVisiableMyInfo() == true ) {
				if( FBUserManager.Instance.GetFriendCount() == 0 ) {
					FB_friends();
				}
			}
			else {
				FB_me();
			}
		}
		else {
			AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "Start_Step_2", 0, 0.1f);
		}
	}
	void Start_Step_2( int id ) {
		Debug.Log("Start_Step_2:" + id);
		FB_login();
	}
	
	#endregion
	#region Process for Facebook Related Contents Command
	public void SetDebugMessage( string msg) {
		Debug.Log(msg);
	}
	void SendPostMessage(string msg) {
		if( msg != null && msg.Length > 0 ) {
			FB_post_message(msg);
		}
		else SetDebugMessage("SendPostMessage, #ERROR msg != null && msg.Length > 0 ");
	}
	/// <summary>
	/// Only null is rejected here; empty strings reach FB_invite_message, which returns on an empty
	/// message and logs a prompt on an empty recipient list.
	/// </summary>
	public void SendInviteMessage(string toIDs, string msg) {
		if( toIDs == null || msg == null ) {
			SetDebugMessage("SendInviteMessage, #ERROR toIDs == null || msg == null");
			return;
		}
		
		FB_invite_message(toIDs, msg);
	}
	#endregion
}
