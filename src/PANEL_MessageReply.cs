/*
 * Shows a reply composer for one stINFO_MESSAGE. SetEnviroment fills in the sender's nickname and
 * avatar and clears or prefills the input. OnSend routes the typed text according to the loaded
 * scene. The bCloseMessageView flag decides whether cancelling also hides PANEL_MessageView.
 */
using UnityEngine;

public class PANEL_MessageReply : MonoBehaviour {
	public static PANEL_MessageReply		Instance;
	
	public UITexture 	utPhoto = null;
	public UILabel 		ulIDNick = null;
	public UILabel		ulInfoMessage = null;
	public UIInput 		uiMessage = null;
	public UILabel 		ulTitle = null;
	public UILabel 		ulBtnSend = null;
	public UILabel 		ulBtnCancel = null;
	public UIButton		ubSend = null;
	public UILabel  	ulWebInfo = null;
	public UISprite 	sprWScreen = null;
	
	private stINFO_MESSAGE	INFO;
	private bool	isVisiable = false;
	/// <summary>
	/// SetEnviroment sets this flag; OnCancel clears it after using it.
	/// </summary>
	private bool	bCloseMessageView = false;
	
	void Awake(){ 
		Instance = this;
	}

	void Start(){ 
		SetUIText();
		EnableWindow(false);	
	}
	
	void SetUIText(){
		ulWebInfo.enabled = false;
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE);
		ulBtnSend.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_SEND);
		ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulInfoMessage.text = LTEXTUI.get(LTEXTUIIDX.REPLY_INPUT_INFO);
	}
	
	void Update () {
	}
	
	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void EnableWindow( bool onOff ){
		if(onOff == true){			
			// Inside the game scene the depth depends on GAMECODE: 6 gets 90; 2 gets 110 and is
			// moved to (480,-320,0); 13 and any other code get 110. Outside the game scene the
			// depth is 330.
			if(Application.loadedLevelName.Equals( gPTBuffer.GameSceneName)){
				switch(gPTBuffer.GAMECODE){
					case 13:
						this.gameObject.GetComponent<UIPanel>().depth = 110;
						break;
					
					case 2:
						this.gameObject.GetComponent<UIPanel>().depth = 110;
						this.gameObject.transform.localPosition = new Vector3(480,-320,0);
						break;
					
					case 6:
						this.gameObject.GetComponent<UIPanel>().depth = 90;
						break;
							
					default:
						this.gameObject.GetComponent<UIPanel>().depth = 110;
						break;
				}
			}else{
				this.gameObject.GetComponent<UIPanel>().depth = 330;
			}
						
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,30, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else{
			this.gameObject.GetComponent<UIPanel>().depth = -300;
			// Hiding clears INFO, so SetEnviroment must be called after EnableWindow(true), which
			// is the order the message view uses.
			INFO	= null;
		}		
		this.gameObject.SetActive( onOff );
		isVisiable = onOff;
	}
	
	public bool isEnable(){ return this.isVisiable; }
	
	public void SetEnviroment( stINFO_MESSAGE info, bool bCloseMsgView ){
		
		INFO = info;
		bCloseMessageView = bCloseMsgView;

		// info is dereferenced here without a null check, so callers must pass a filled message.
		ulIDNick.text = INFO.stFROMPROFILE.szNICK;
		uiMessage.value = string.Empty;
		uiMessage.label.text = string.Empty;
		// Type 5 is the type PANEL_MessageView.OnGiftReq builds; for it the input is prefilled
		// with the gift-request text.
		if(info.nMSGTYPE == 5){
			uiMessage.value = LTEXTUI.get(LTEXTUIIDX.USERMESSAGE_GIFTREQ_MSG);
		}
		
		// The second flag is true only when the sender has a non-empty photo path; the avatar is
		// requested at 64 by 64.
		AvtDownloader.Instance.reqAvatar(
			false,
			(INFO.stFROMPROFILE.szPHOTO.Length > 0) ? true : false,
			false,
			INFO.stFROMPROFILE.szPHOTO,
			null,
			utPhoto,
			64, 64, false, false, INFO.stFROMPROFILE.nSEX, false );
	}
		
	/// <summary>
	/// In SCFriends and SCMainHome the text goes through that scene's socket process along with the
	/// original message indices. In the game scene an S_REQ_SENDMESSAGE addressed by nickname is
	/// sent. The window stays open either way.
	/// </summary>
	void OnSend(){
		if(Application.loadedLevelName.Equals("SCFriends") == true ){
			FriendsSocketProcess.Instance.PP_SendMessage( INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, INFO.nMSGTYPE, uiMessage.value, INFO.nHMSGIDX, INFO.nLMSGIDX);
		}else if(Application.loadedLevelName.Equals("SCMainHome") == true ){
			MainHomeSocketProcess.Instance.PP_SendMessage( INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, INFO.nMSGTYPE, uiMessage.value, INFO.nHMSGIDX, INFO.nLMSGIDX);
		}
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) == true){
			( new S_REQ_SENDMESSAGE(){szTOID = INFO.stFROMPROFILE.szNICK, nMSGTYPE = INFO.nMSGTYPE, szMSG = uiMessage.value }).send();
		}		
	}

	void OnCancel(){
		EnableWindow( false );
		// In the game scene the message view is left untouched even when the flag was set.
		if(bCloseMessageView != false){
			bCloseMessageView = false;
			if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) == true){
				return;
			}
			PANEL_MessageView.Instance.EnableWindow( false );
		}

	}
	
	void OnSubmit(){
		// The send button is enabled only while the input holds text.
		if(uiMessage.value.Length > 0){
			ubSend.isEnabled = true;	
		}else{
			ubSend.isEnabled = false;	
		}
	}
}
