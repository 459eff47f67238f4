/*
 * Drives the friends scene header. It manages three tabs that move focus between the friends,
 * message and block catalogs, plus the title sprite, the labels and the message counter. Its
 * buttons open the recommend and find panels or go back home. Instance is published in Awake so
 * other code can update the counter, Start picks the opening tab, and Update calls OnBack when
 * Escape is released.
 */
using UnityEngine;

public class FriendsInterface : MonoBehaviour 
{
	// -------------------------------------------------------------------------------------------
	public static FriendsInterface Instance;

	// UI
	public UILabel 		ulMessageInfo;
	public UISprite[] 	FieldFocus;
	public UILabel[] 	FieldTitle;
	public UIButton 	ubRecommend;
	public UISprite 	usSceneTitle;

    private int nSaveMessageCount;
	// -------------------------------------------------------------------------------------------
    void Awake()
    {
        Instance = this;
    }

	void Start()
	{
		// Sound is muted when the SOUND config value is 0 and unmuted for any other value.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true:false);

		SetUIText();
		ubRecommend.gameObject.SetActive(true);
		
		// Opens on the message tab (1) when nNEWMSGCNT reports new messages, otherwise on the
		// friends tab (0).
		if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nNEWMSGCNT>0)
			SetFieldFocus(1);
		else 
			SetFieldFocus(0);
	}

	private void SetUIText()
	{
		// Indonesian uses its own title sprite; in either case MakePixelPerfect resizes the sprite
		// to the newly set image.
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
		{
			usSceneTitle.spriteName = "t_friends_i";
			usSceneTitle.MakePixelPerfect();
		}
		else
		{
			usSceneTitle.spriteName = "t_friends";
			usSceneTitle.MakePixelPerfect();
		}
		ulMessageInfo.text 	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_M_MESSAGE_INFO);
		FieldTitle[0].text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_FRIENDS);
		FieldTitle[1].text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE);
		FieldTitle[2].text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_BLOCKLIST);
	}
	// -------------------------------------------------------------------------------------------
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape)){ 
			OnBack(); 
		}
	}
	// -------------------------------------------------------------------------------------------
	private void SetFieldFocus(int focus) 
	{
		// While isReadyConnection is true the call is ignored, so the tabs, labels and catalogs
		// keep their current state.
		if(FriendsSocketProcess.Instance.isReadyConnection()) {
			Debug.Log("FriendsSocketProcess.Instance.isReadyConnection() !!!");
			return;
		}

		// The message count label is visible only on the message tab.
		if(focus==1)
			ulMessageInfo.enabled = true;
		else 
			ulMessageInfo.enabled = false;


		// button
		for(int i=0; i<3; i++) 
		{
			// FieldFocus and FieldTitle must each hold at least three entries; the chosen tab is
			// drawn opaque and the other two at 40% alpha.
			if(i == focus) {
				FieldFocus[i].enabled = true;
				FieldTitle[i].color = new Color(1f, 1f, 1f, 1f);
			} else {
				FieldFocus[i].enabled = false;
				FieldTitle[i].color = new Color(1f, 1f, 1f, 0.4f);
			}
		}

		// set focus
		switch(focus) {
		// Exactly one catalog gets focus. A value outside 0 to 2 still dims every tab but leaves
		// the focus of all catalogs unchanged.
		case 0:
			FriendsCatalogOfFriends.Instance.EnableFocus(true);
			FriendsCatalogOfMessage.Instance.EnableFocus(false);
			FriendsCatalogOfBlock.Instance.EnableFocus(false);
			break;
		case 1:
			FriendsCatalogOfFriends.Instance.EnableFocus(false);
			FriendsCatalogOfMessage.Instance.EnableFocus(true);
			FriendsCatalogOfBlock.Instance.EnableFocus(false);
			break;
		case 2:
			FriendsCatalogOfFriends.Instance.EnableFocus(false);
			FriendsCatalogOfMessage.Instance.EnableFocus(false);
			FriendsCatalogOfBlock.Instance.EnableFocus(true);
			break;
		}
	}
	// -------------------------------------------------------------------------------------------
	private void OnBack()
	{
		FriendsSocketProcess.Instance.GotoSceneMainHome();
	}

	// -------------------------------------------------------------------------------------------
	private void OnMenuFriends()
	{
		SetFieldFocus(0);
	}
	
	private void OnMenuMessage()
	{
		SetFieldFocus(1);
	}

	private void OnMenuBlockList()
	{
		SetFieldFocus(2);
	}

	private void OnRecommend()
	{
		PANEL_Recommend.Instance.EnableWindow(true);
		// The recommend panel is shown first, then the invite info request is sent.
		FriendsSocketProcess.Instance.PP_FBInviteInfo();
	}

	private void OnFind()
	{
		PANEL_FindFriend.Instance.EnableWindow(true);
	}

    public void SetMessageCount(int count)
    {
        nSaveMessageCount	= count;
        // Shows the count out of a fixed 100 and caches it so DecMessageCount can work from the
        // last value set.
        ulMessageInfo.text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_M_MESSAGE_INFO) + "(" + count.ToString() + "/100)";
    }

    public void DecMessageCount()
    {
        // The count never drops below zero.
        if(nSaveMessageCount>0) {
            SetMessageCount(nSaveMessageCount - 1);
        }
    }
}
