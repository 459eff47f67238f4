/*
 * Shows a received stINFO_MESSAGE with the sender's nickname, avatar and slang-filtered text, and
 * offers actions on that sender. The actions are reply, add friend, block, gift and gift request.
 * SetEnviroment stores the message in INFO and decides which buttons are shown or enabled. Reply
 * and gift request both open PANEL_MessageReply: reply passes the received message plus a flag
 * that also closes this view on cancel; gift request passes a new type-5 message without that
 * flag.
 */
using UnityEngine;

public class PANEL_MessageView : MonoBehaviour {
	public static PANEL_MessageView		Instance;
	
	public UITexture 	utPhoto = null;
	public UILabel 		ulIDNick = null;
	public UILabel 		ulTitle = null;
	public UILabel		ulMessage = null;
	public UILabel 		ulBtnReply = null;
	public UILabel 		ulBtnCancel = null;
	public UIButton		ubAddFriend = null;
	public UIButton		ubGift = null;
	public UIButton		ubGiftReq = null;
	public UIButton 	ubBlockFriend = null;
	public UISprite 	sprWScreen = null;
	
	private stINFO_MESSAGE	INFO;
	private bool	isVisiable = false;
	
	
	void Awake(){ 
		Instance = this;
	}

	void Start(){ 
		SetUIText();
		EnableWindow(false);	
	}
	
	void SetUIText(){
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE);
		ulBtnReply.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_REPLY);
		ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}
	
	void Update () {
	}
	
	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void EnableWindow( bool onOff ){
		if(onOff == true){
			this.transform.localPosition = new Vector3(0,0,-40);
			this.gameObject.GetComponent<UIPanel>().depth = 110;
			
			// The backdrop alpha is set to 0 first, so the blend handed to AniTickMgrMain starts
			// from transparent.
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,30, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else{
			this.transform.localPosition = new Vector3(0,0, 10);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
			// Every action handler reads INFO, so each one needs a SetEnviroment call made since
			// the window was last hidden.
			INFO	= null;
		}
				
		this.gameObject.SetActive( onOff );
		isVisiable = onOff;
	}
	
	public bool isEnable(){ return this.isVisiable; }
	
	public void SetEnviroment( stINFO_MESSAGE info, bool isFriend = false  ){
		// A null message is logged and ignored, leaving INFO and the display unchanged.
		if(info == null){
			Debug.Log("PANEL_MessageView:SetEnviroment, #ERROR info == null");
			return;	
		}
		INFO = info;
		// Both gift buttons are shown or hidden together according to
		// gPTBuffer.bUserGiftGoldUsing.
		if(gPTBuffer.bUserGiftGoldUsing == false){
			ubGift.gameObject.SetActive(false);
			ubGiftReq.gameObject.SetActive(false);
		}else{
			ubGift.gameObject.SetActive(true);
			ubGiftReq.gameObject.SetActive(true);
		}
		
		ulIDNick.text = INFO.stFROMPROFILE.szNICK;
		ulMessage.text = CSlangFilter.Instance.filterSlang(INFO.szMSG);
		// Add friend is available only when the caller does not flag the sender as a friend;
		// isFriend defaults to false.
		ubAddFriend.isEnabled = ( isFriend == false )? true : false;
		// Type 5 is the type OnGiftReq sends, and the gift-request button is disabled for such a
		// message.
		if(info.nMSGTYPE == 5){
			ubGiftReq.isEnabled = false;
		}else{
			ubGiftReq.isEnabled = true;
		}
		
		ubBlockFriend.isEnabled = true;

		AvtDownloader.Instance.reqAvatar(
			false,
			(INFO.stFROMPROFILE.szPHOTO.Length > 0) ? true : false,
			false,
			INFO.stFROMPROFILE.szPHOTO,
			null,
			utPhoto,
			160, 160, false, false, INFO.stFROMPROFILE.nSEX, false );
	}

	void OnReply(){
		PANEL_MessageReply.Instance.EnableWindow( true );
		PANEL_MessageReply.Instance.SetEnviroment(INFO , true);
	}
	
	void OnCancel(){
		EnableWindow( false );
	}
	
	void OnBlock(){
		// The button is disabled before sending, so further clicks do nothing until SetEnviroment
		// enables it for the next message.
		ubBlockFriend.isEnabled = false;
		  FriendsSocketProcess.Instance.PP_BlockFriend( 1 , new stINFO_LISTPROFILE(){szID = INFO.stFROMPROFILE.szID,szNICK = INFO.stFROMPROFILE.szNICK,szPHOTO = INFO.stFROMPROFILE.szPHOTO, nSEX = INFO.stFROMPROFILE.nSEX, 
		                nAUTHPHONE = INFO.stFROMPROFILE.nAUTHPHONE}, new stINFO_FRIENDTYPE(){nISPHONE = 0, nISFACEBOOK = 0, nISONGAME = 0} , 0 ,0 ,0 ); 
	}
	
	public void OnAddFriend(){
		// Sends message type 1 with empty text and zero indices, then locks the button until the
		// next SetEnviroment.
		FriendsSocketProcess.Instance.PP_SendMessage( INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, 1, string.Empty, 0, 0);
		ubAddFriend.isEnabled = false;
	}
	
	public void OnGift(){
		PANEL_SetGiftGold.Instance.Set_Info(INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY);
		PANEL_SetGiftGold.Instance.EnableWindow(true);
	}
	
	public void OnGiftReq(){
		// The new message copies only the sender's ID, nick, photo and sex from INFO.
		stINFO_MESSAGE req = new stINFO_MESSAGE();
		req.stFROMPROFILE.szID 		= INFO.stFROMPROFILE.szID;
		req.stFROMPROFILE.szNICK	= INFO.stFROMPROFILE.szNICK;
		req.stFROMPROFILE.szPHOTO	= INFO.stFROMPROFILE.szPHOTO;
		req.stFROMPROFILE.nSEX		= INFO.stFROMPROFILE.nSEX;
		req.szMSG = string.Empty;
		req.nHMSGIDX = 0;
		req.nLMSGIDX = 0;
		req.nMSGTYPE = 5;
		PANEL_MessageReply.Instance.EnableWindow( true );
		PANEL_MessageReply.Instance.SetEnviroment(req, false);
	}	
}
