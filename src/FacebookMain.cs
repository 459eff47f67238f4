/*
 * Runs a Facebook friends and phone-contacts screen as a scene singleton. Start points the result
 * logger at the message label, asks the Android activity for contacts, and after a 0.1 s timer
 * either requests the user's own info or logs in. Each Graph completion handler sets
 * callbackEventID and passes its result to ResultLoggerToUILabel.logObject. That walk calls back
 * into CallBackFromResultLogger, which fills FBUserManager.myInfo in mode 1 or builds friend rows
 * in mode 2. Contact rows arrive through the JavaCallTest event subscribed in OnEnable, and
 * picture downloads finish in DoneDownloadFBPicture.
 */
using UnityEngine;
using System.Collections.Generic; // for list<>
using System;// for DateTime

public class FacebookMain : MonoBehaviour {

    // components
    public static FacebookMain Instance;
	public GameObject pfFriendItem;
	public UIGrid upFriends;
	public UIGrid upPhoneBooks;
	public UITexture utMyPhoto;
    public UILabel ulMyName;
    public UILabel ulMessage;
    public UILabel ulDebug;
    public UIInput uiPostMsg;
	public UIInput uiInviteMsg;

    // vars
    string facebook_APP_ID = "YOUR_FACEBOOK_APP_ID";
    /// <summary>
    /// Mode for CallBackFromResultLogger: 1 fills my profile, 2 builds friend rows, 0 ignores
    /// pairs. It must be set before logObject runs, because the callbacks fire during that call.
    /// </summary>
    int callbackEventID = 0;
    
    /// <summary>
    /// Number of friend rows created so far; it doubles as the id passed to
    /// FBUserManager.AddFriend.
    /// </summary>
    int friend_count = 0;
    /// <summary>
    /// id, name and picture url gather the current friend's fields across separate key/value
    /// callbacks until a row can be emitted.
    /// </summary>
    string friend_id = string.Empty;
    string friend_name = string.Empty;
	string friend_picture_url = string.Empty;
	/// <summary>
	/// Key of the nested Hashtable the logger is walking now; it is empty for top-level pairs.
	/// </summary>
	string hashTableName = string.Empty;
	/// <summary>
	/// Friend an invite goes to; set to the first friend loaded or by OnSelectFriend.
	/// </summary>
	string selectFriendID = string.Empty;

    #region Init
    void Awake()
    {
        // Set in Awake so the static logger can reach this object through FacebookMain.Instance
        // before Start issues any request.
        Instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        // logObject and its helpers write their rendered text into this label.
        ResultLoggerToUILabel.ulMsg = ulMessage;
        SetDebugMessage(" ");
        friend_count = 0;
        friend_id = string.Empty;
        friend_name = string.Empty;
		friend_picture_url = string.Empty;
        // The contact list is cleared and then requested asynchronously; each contact comes back
        // through AddPhoneBook, subscribed in OnEnable, which Unity runs before Start.
        OnGetPhoneDB();
        // The real app id replaces the placeholder before FB_initialize runs.
        facebook_APP_ID = gPTBuffer.FacebookAppId;
        FB_initialize();

        // The next step is scheduled by method name after 0.1 s with id 0, so Start returns before
        // the session check.
        AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "Start_Step_1", 0, 0.1f);
    }

    void Start_Step_1(int id)
    {
        Debug.Log("Start_Step_1:" + id);
        // With a valid session this goes straight to fetching the user's info; otherwise it waits
        // another 0.1 s and logs in.
        if (FB_isValid())
        {
            FB_me();
        }
        else
        {
            AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "Start_Step_2", 0, 0.1f);
        }
    }

    void Start_Step_2(int id)
    {
        Debug.Log("Start_Step_2:" + id);
        FB_login();
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable so contact data never reaches a disabled object.
        JavaCallTest.Instance.OnCallBackPhoneBookDB += AddPhoneBook;  
    }

    void OnDisable()
    {
        JavaCallTest.Instance.OnCallBackPhoneBookDB -= AddPhoneBook;
    }

    /// <summary>
    /// These Facebook event handlers only report status in the message label; on a successful login
    /// the user's info is requested too.
    /// </summary>
    void facebookLogin()
    {
        SetMessage("Successfully logged in to Facebook");
        FB_me();
    }

    void facebookLoginFailed(string error)
    {
        SetMessage("Facebook login failed: " + error);
    }

    void facebookDidLogoutEvent()
    {
        SetMessage("facebookDidLogoutEvent");
    }

    void facebookDidExtendTokenEvent(DateTime newExpiry)
    {
        SetMessage("facebookDidExtendTokenEvent: " + newExpiry);
    }

    void facebookSessionInvalidatedEvent()
    {
        SetMessage("facebookSessionInvalidatedEvent");
    }

    void facebokDialogCompleted()
    {
        SetMessage("facebokDialogCompleted");
    }

    void facebookDialogCompletedWithUrl(string url)
    {
        SetMessage("facebookDialogCompletedWithUrl: " + url);
    }

    void facebookDialogDidntComplete()
    {
        SetMessage("facebookDialogDidntComplete");
    }

    void facebookDialogFailed(string error)
    {
        SetMessage("facebookDialogFailed: " + error);
    }

    void facebookReceivedCustomRequest(object obj)
    {
        SetMessage("facebookReceivedCustomRequest");
    }

    void facebookCustomRequestFailed(string error)
    {
        SetMessage("facebookCustomRequestFailed failed: " + error);
    }

    void facebookComposerCompletedEvent(bool didSucceed)
    {
        SetMessage("facebookComposerCompletedEvent did succeed: " + didSucceed);
    }
    #endregion

    #region Methods   
    /// <summary>
    /// SetMessage replaces the label text, while AddMessage appends on a new line; the debug pair
    /// behaves the same way.
    /// </summary>
    public void SetMessage( string msg) {
        ulMessage.text = msg;
    }
    public void AddMessage(string msg)
    {
        ulMessage.text = ulMessage.text + "\n" + msg;
    }

    public void SetDebugMessage(string msg)
    {
        ulDebug.text = msg;
    }

    public void AddDebugMessage(string msg)
    {
        ulDebug.text = ulDebug.text + "\n" + msg;
    }
    #endregion

    /// <summary>
    /// On success this switches to profile mode, clears the stored profile, and logs the result so
    /// its pairs fill myInfo. After that it requests the friends list.
    /// </summary>
    void completionHandler(string error, object result)
    {
        if (error != null)
        {
            SetMessage("completionHandler : error# " + error);
            
        }
        else
        {
            callbackEventID = 1; // set event callback point                    
            SetDebugMessage(" ");            

            // The fill-only-if-empty checks in CallBackFromResultLogger would keep the old values
            // unless the profile is reset first.
            FBUserManager.Instance.ResetMyInfo();
            ResultLoggerToUILabel.logObject(result);
            FB_friends();
        }
    }

    /// <summary>
    /// Clears half-built friend data, the selection and the existing rows before logging the
    /// result, so the list is rebuilt from scratch.
    /// </summary>
    void friendsCompletionHandler(string error, object result)
    {
        if (error != null)
        {
            SetMessage("completionHandler : error# " + error);
        }
        else
        {
            callbackEventID = 2; // set event callback point
            SetDebugMessage(" ");
            friend_count = 0;
            friend_id = string.Empty;
            friend_name = string.Empty;
            friend_picture_url = string.Empty;
            selectFriendID = string.Empty;
            ResetFriends();
            ResultLoggerToUILabel.logObject(result);
        }
    }

	/// <summary>
	/// The logger calls this with a nested table's key on the way in and with an empty string on
	/// the way out.
	/// </summary>
	public void CallBackFromResultLoggerHashtable( string name ) {
		hashTableName = name;
	}

	/// <summary>
	/// In mode 1 each field is stored only while empty, so the first value seen wins. In mode 2
	/// pairs build up until both id and name are set, and then one row is emitted. For example,
	/// name "A" then id "7" makes the row on the id pair, with friend_count becoming 1 and
	/// selectFriendID "7".
	/// </summary>
	public void CallBackFromResultLogger( string key, string Value ) {
		if( callbackEventID == 1 ) {			
			if( hashTableName.Equals( "hometown" ) ) {
				if( key.Equals( "id" ) ) {
					if( FBUserManager.myInfo.hometown_id.Length == 0 ) {
						FBUserManager.myInfo.hometown_id = Value;
					}
				}
				else if( key.Equals( "name" ) ) {
                    if (FBUserManager.myInfo.hometown_name.Length == 0)
                    {
                        FBUserManager.myInfo.hometown_name = Value;
                    }
				}
			}
            else if (hashTableName.Length <= 0 )
			{
				if( key.Equals( "last_name" ) ) {
					if( FBUserManager.myInfo.last_name.Length == 0 ) {
						FBUserManager.myInfo.last_name = Value;
					}
				}
				else if( key.Equals( "username" ) ) {
					if( FBUserManager.myInfo.username.Length == 0 ) {
						FBUserManager.myInfo.username = Value;
					}
				}
				else if( key.Equals( "verified" ) ) {
					if( FBUserManager.myInfo.verified.Length == 0 ) {
						FBUserManager.myInfo.verified = Value;
					}
				}
				else if( key.Equals( "name" ) ) {					
					if( FBUserManager.myInfo.name.Length == 0 ) {
                        FBUserManager.myInfo.name = Value;
                        // The name is also shown on screen the first time it is set.
                        ulMyName.text = Value;
                    }
				}
				else if( key.Equals( "timezone" ) ) {
					if( FBUserManager.myInfo.timezone.Length == 0 ) {
						FBUserManager.myInfo.timezone = Value;
					}
				}
				else if( key.Equals( "birthday" ) ) {
					if( FBUserManager.myInfo.birthday.Length == 0 ) {
						FBUserManager.myInfo.birthday = Value;
					}
				}	
				else if( key.Equals( "locale" ) ) {
					if( FBUserManager.myInfo.locale.Length == 0 ) {
						FBUserManager.myInfo.locale = Value;
					}
				}
				else if( key.Equals( "update_time" ) ) {
					if( FBUserManager.myInfo.update_time.Length == 0 ) {
						FBUserManager.myInfo.update_time = Value;
					}
                }
				else if( key.Equals( "id" ) ) {
					if( FBUserManager.myInfo.id.Length == 0 ) {
						FBUserManager.myInfo.id = Value;
						FBUserManager.myInfo.actionMode = 1; // for my info
				        // The profile picture is requested with whatever name is stored at this
				        // point and drawn at 50x50 into utMyPhoto.
				        FBPictureManager.Instance.reqPicture(0, true, FBUserManager.myInfo.name
				                                           , "https://graph.facebook.com/" + Value + "/picture"
					                                       , utMyPhoto, 50f, 50f);
					}
				}
				else if( key.Equals( "link" ) ) {
					if( FBUserManager.myInfo.link.Length == 0 ) {
						FBUserManager.myInfo.link = Value;
					}
				}
				else if( key.Equals( "email" ) ) {
					if( FBUserManager.myInfo.email.Length == 0 ) {
						FBUserManager.myInfo.email = Value;
					}
				}
				else if( key.Equals( "gender" ) ) {
					if( FBUserManager.myInfo.gender.Length == 0 ) {
						FBUserManager.myInfo.gender = Value;
					}
				}
				
			}
		}
		else if( callbackEventID == 2 ) {
			if( key.Equals( "id" ) ) friend_id = Value;
			else if( key.Equals( "name" ) ) friend_name = Value;
			else if( key.Equals( "url" ) ) friend_picture_url = Value;

            // The url is not required and is not cleared after a row, so it stays until a later
            // url pair overwrites it.
            if (friend_id.Length > 0 && friend_name.Length > 0)
            {
				friend_count ++;
				FBUserManager.Instance.AddFriend( friend_count, friend_id, friend_name, friend_picture_url );

                // The prefab must have a UIButton, a UIButtonMessage, children named NAME and TEL
                // with UILabels, and a UITexture. Clicks are sent to this object using the
                // function name set on the prefab.
                GameObject obj = NGUITools.AddChild( upFriends.gameObject, pfFriendItem );
				UIButton item = obj.gameObject.GetComponent<UIButton>();
				UIButtonMessage msg = obj.gameObject.GetComponent<UIButtonMessage>();
				msg.target = gameObject;
				UILabel lbName = item.transform.FindChild( "NAME" ).GetComponent<UILabel>();
				UILabel lbTel = item.transform.FindChild( "TEL" ).GetComponent<UILabel>();
				UITexture utTex = item.gameObject.GetComponentInChildren<UITexture>();
				lbName.text = friend_name;
				lbTel.text = "id : " + friend_id;
                FBPictureManager.Instance.reqPicture(0, true, friend_name
                                                         , "https://graph.facebook.com/" + friend_id + "/picture"
                                                         , utTex, 50f, 50f);
				// The grid is repositioned after each added row.
				upFriends.Reposition();

                // The first friend becomes the default invite target, so inviting works without a
                // click.
                if (friend_count == 1)
                {
                    selectFriendID = friend_id;
                }

                friend_id = string.Empty;
				friend_name = string.Empty;
			}
		}
	}

	/// <summary>
	/// DestroyImmediate removes the rows now, so the Reposition that follows already lays out the
	/// emptied grid.
	/// </summary>
	private void ResetFriends() {
		UIButton[] objs = upFriends.gameObject.GetComponentsInChildren<UIButton>();
		int len = objs.Length;
		for(int i = 0; i < len; i++ ) {
			DestroyImmediate( objs[len-1-i].gameObject );
		}
		upFriends.Reposition();
		FBUserManager.Instance.ResetFriends();
	}

    void postMessageHandler(string error, object result)
    {
        if( error != null ) {
            SetDebugMessage("postMessageHandler : error# " + error);
        }
        else
        {
            // Mode 0 makes logging the post result leave the profile and friend list untouched.
            callbackEventID = 0; // set event callback point
            SetDebugMessage("postMessageHandler : OK");
            ResultLoggerToUILabel.logObject(result);
        }        
    }

    void FB_me()
    {
        // Without a session this falls back to the login flow instead of requesting info.
        if( !FB_isValid() ) 
        {
            FB_login();
            return;
        }

        SetMessage("request me info...");
    }

    void FB_friends()
    {
        SetMessage("request friends info...");
    }    

    void FB_initialize()
	{
	}

    void FB_login() 
    {
        SetMessage("connect for login ...");
        // FB_isValid overwrites the message label, so the "connect" text is replaced at once.
        if( FB_isValid() ) {
            SetMessage("Already login ...");
            return;
        }
    }
		
	void FB_logout() {
	}

	void FB_GetSessioToken() {
	}

	private bool FB_isValid()
	{
		bool bValue = false;
        
        // As a side effect this writes to the message label, replacing whatever the caller just
        // set.
        ulMessage.text = "Is session valid?: " + bValue;

        return bValue;
    }

    void FB_post_message(string msg)
    {
        if (!FB_isValid())
        {
            SetDebugMessage("Please login...");
            return;
        }

        // Null or empty messages are ignored without any feedback; OnPostMsg checks for empty
        // input before calling.
        if (  msg == null ) return;
        if (msg.Length <= 0) return;

        SetDebugMessage("send message...");
    }

    void FB_invite_message(string msg)
    {
        if (!FB_isValid())
        {
            SetDebugMessage("Please login...");
            return;
        }

        if (msg == null) return;
        if (msg.Length <= 0) return;

        // An invite needs a target friend from the first loaded row or from OnSelectFriend.
        if( selectFriendID.Length <= 0 ) {
		   SetDebugMessage("Please choice friend...");
		   return;
		}

        SetDebugMessage("send message...");
    }
	
	//UI action event
	void OnPostMsg () {
        if (uiPostMsg.value.Length > 0)
        {
            FB_post_message(uiPostMsg.value);
        }
        else
        {
            SetDebugMessage("input message..");
        } 
	}

	void OnInviteMsg () {
        if (uiInviteMsg.value.Length > 0)
        {
		    FB_invite_message(uiInviteMsg.value);
        }
        else
        {
            SetDebugMessage("input message..");
        } 
	}
	
	/// <summary>
	/// The friend is found by the text of the first UILabel under the row, so the NAME label must
	/// come first in the hierarchy. If Find returns null, the current selection stays.
	/// </summary>
	void OnSelectFriend( GameObject obj ) {
		UIButton item = obj.gameObject.GetComponent<UIButton>();
		UILabel label = item.gameObject.GetComponentInChildren<UILabel>();
		FBUserInfo info = FBUserManager.Instance.Find( label.text );
		if( info != null ) {
			selectFriendID = info.id;
		}
	}

    void OnGetPhoneDB()
    {
        ResetPhoneBook();
        // Asks the Android activity for contacts and names the method that should receive the
        // result.
        JavaCallTest.Instance.activity.Call("GetContactDatas", "SetPhoneBookDB");
    }
    
    public void ResetPhoneBook()
    {
		UIButton[] objs = upPhoneBooks.gameObject.GetComponentsInChildren<UIButton>();
		int len = objs.Length;
		for(int i = 0; i < len; i++ ) {
			DestroyImmediate( objs[len-1-i].gameObject );
		}
		upPhoneBooks.Reposition();
    }

	public void AddPhoneBook( string szData )
	{
        // Name and phone items are pulled from one encoded string by their 'N' and 'P' markers;
        // only the first of each is shown. If either is missing, a debug message is written and no
        // row is added.
        string[] names = LogicHelper.GetItemsFormStringData('N', szData);
        string[] phones = LogicHelper.GetItemsFormStringData('P', szData);

        if (names == null || names.Length == 0)
        {
            SetDebugMessage("AddPhoneBook data ERROR# name == null, szData=" + szData);
            return;
        }
        if (phones == null || phones.Length == 0)
        {
            SetDebugMessage("AddPhoneBook data ERROR# number == null, szData=" + szData);
            return;
        }

		GameObject obj = NGUITools.AddChild( upPhoneBooks.gameObject, pfFriendItem );
		UIButton item = obj.gameObject.GetComponent<UIButton>();
		UIButtonMessage msg = obj.gameObject.GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		// Contact rows send clicks to OnPhoneBookClick instead of the prefab's default handler.
		msg.functionName = "OnPhoneBookClick";
		UILabel lbName = item.transform.FindChild( "NAME" ).GetComponent<UILabel>();
		UILabel lbTel = item.transform.FindChild( "TEL" ).GetComponent<UILabel>();
        lbName.text = names[0];
        if (phones != null && phones.Length > 0)
        {
		   lbTel.text = phones[0];
        }
		upPhoneBooks.Reposition();
	}

	/// <summary>
	/// Searches rows in order and returns the texture of the first row whose NAME label equals
	/// name, or null if none match. A row without a NAME child stops the search with an exception.
	/// </summary>
	private UITexture FindFacebookList( string name ) {
		UIButton[] objs = upFriends.gameObject.GetComponentsInChildren<UIButton>();
		int len = objs.Length;
		UILabel label;
		UITexture texData = null;
		for(int i = 0; i < len; i++ ) {
			label = objs[i].transform.FindChild( "NAME" ).GetComponent<UILabel>();
			if( label != null && name.Equals( label.text ) ) {
				texData = objs[i].gameObject.GetComponentInChildren<UITexture>();
				return texData;
			}
		}
		return null;
	}

	private UITexture FindPhonebookList( string name ) {
		UIButton[] objs = upPhoneBooks.gameObject.GetComponentsInChildren<UIButton>();
		int len = objs.Length;
		UILabel label;
		UITexture texData = null;
		for(int i = 0; i < len; i++ ) {
			label = objs[i].transform.FindChild( "NAME" ).GetComponent<UILabel>();
			if( label != null && name.Equals( label.text ) ) {
				texData = objs[i].gameObject.GetComponentInChildren<UITexture>();
				return texData;
			}
		}
		return null;
	}
	
    void OnPhoneBookClick(GameObject obj)
    {
    }

    // for FBpicture
    public void DoneDownloadFBPicture(string name, UITexture utTex )
    {
		// Only contact rows are updated, matched by name, and the downloaded texture is copied
		// onto that row.
		if( name == null || utTex == null ) return;

		UITexture _ut = FindPhonebookList( name );
		if( _ut != null ) {
			// Each row gets its own material, so setting mainTexture changes only that row.
			_ut.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			_ut.material.mainTexture = utTex.material.mainTexture;
			// Insetting by 0.01 on each side samples from 0.01 to 0.99, which trims a 1% border
			// off the picture.
			_ut.uvRect = new Rect(0.01f,0.01f,0.98f,0.98f);
			_ut.width=50;
			_ut.height=50;
		}
    }
    
    void OnCLOSE()
    {
        // Closing this screen returns to the lobby scene.
        gPTBuffer.SceneLobby();
    }
}
