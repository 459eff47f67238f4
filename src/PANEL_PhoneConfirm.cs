/*
 * Runs phone-number verification by SMS code. OnRequest checks the number and asks the scene's
 * socket process to send a code. OnWebAuthPhoneSMSResult receives the outcome and unlocks code
 * entry, and OnAccreditation submits the typed code. AuthCompleted marks the number confirmed in
 * the connect info, runs the callback set through SetAfterEvent and closes the panel. Requests go
 * through MainHomeSocketProcess in SCMainHome and MyInfoSocketProcess in SCMyInfo.
 */
using UnityEngine;

public class PANEL_PhoneConfirm : MonoBehaviour {
	public static PANEL_PhoneConfirm		Instance;
	
	public UILabel	ulTitle = null;
	public UIInput 	uInNumber = null;
	
	public UILabel 	ulInfo1 = null;
	public UILabel 	ulBtnRequest = null;
	public UIInput 	uInCode = null;
	public UILabel 	ulInfo2 = null;
	public UILabel	ulBtnAccreditation = null;
	public UILabel 	ulInfo3 = null;
	public UILabel 	ulBtnRepeat = null;
	public UIButton	ubBtnAccredition = null;
	public UIButton	ubBtnRepeat = null;
	public UILabel 	ulBtnCancel = null;
	public UILabel	ulGiftInfo = null;
	public UISprite sprWScreen = null;
	
	
	private bool	isVisiable = false;
	
	private GameObject afterEventObject = null;
	private string afterEventFunc	= null;
	
	void Awake(){ 
		Instance = this;
	}
	
	void Start(){
		EnableWindow(false);	
		SetUIText();
	}
	
	void SetUIText(){
		ulTitle.text 		= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_TITLE);
		
		ulInfo1.text 		= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_IN_MSG);
		ulBtnRequest.text 	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_REQ);
		
		ulInfo2.text 		= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_IN_CODE);
		ulBtnAccreditation.text = LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_AUTH);
		
		ulInfo3.text 		= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_NOT_REC_1);
		ulBtnRepeat.text 	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_RE_REQ);
		
		ulBtnCancel.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	
		ulGiftInfo.text		= LTEXTUI.get(LTEXTUIIDX.PHONE_GIFT_INFO);
	}
	
	//after Event Setting
	public void SetAfterEvent( GameObject obj, string eventFunc ){
		afterEventObject = obj;
		afterEventFunc = eventFunc;
	}

	public void EnableWindow( bool onOff ){
		this.gameObject.SetActive( onOff );
		if(onOff == true){			
			this.transform.localPosition = new Vector3(0,0,-30);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,60, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			uInNumber.value = string.Empty;
			uInCode.value = string.Empty;
			// Both the authenticate and resend buttons stay disabled until an SMS result of 0
			// enables them.
			ubBtnRepeat.isEnabled = false;
			ubBtnAccredition.isEnabled = false;
			// The gift notice appears only in SCMainHome.
			if(Application.loadedLevelName.Equals("SCMainHome")){
				ulGiftInfo.enabled = true;
			}else{
				ulGiftInfo.enabled = false;
			}
			
			// On Android the panel asks JavaCallTest for the device's own number.
			if(gPTBuffer.isPlatformAndroid()){
				JavaCallTest.Instance.GetMyPhoneNumber();	
			}
		}
		else{
			this.transform.localPosition = new Vector3(0,0, 10);
			this.gameObject.GetComponent<UIPanel>().depth = -200;
		}
		
		isVisiable = onOff;
	}
	
	public bool isEnable(){ return this.isVisiable; }
	
	public void EnableRepeateButton( bool onOff ){
		ubBtnRepeat.isEnabled = onOff;
		ubBtnAccredition.isEnabled = onOff;
	}

	public void SetPhoneNumber(string szNumber){
		// The literal text "null" is ignored, leaving the field as it was.
		if(szNumber.Equals("null") != true){
			uInNumber.value = szNumber;
		}
	}
	
	public void AuthCompleted(){
		// The stored flag is updated before the callback runs, so the callback already sees the
		// confirmed state.
		gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM = (byte)PHONE_NUM_AUTH.OK;
		
		if(afterEventObject != null && afterEventFunc != null){
			afterEventObject.SendMessage(afterEventFunc);
		}
		
		OnCancel();
	}

	/// <summary>
	/// Builds six digits, each from 1 to 8. Bytes of 248 or more are redrawn, so the remaining
	/// 0..247 split evenly into 31 groups of 8. For example, byte 13 gives 13 % 8 = 5 and the digit
	/// 6.
	/// </summary>
	string GenerateCode(){
		string rCode = string.Empty;
		using(System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider()){
			byte[] buf = new byte[1];
			for(int i = 0;  i < 6; i++){
				do{
					rng.GetBytes(buf);
				}while(buf[0] >= 248);
				rCode += (1 + buf[0] % 8).ToString();
			}
		}
		return rCode;
	}
	
	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void OnRequest(){
		if(uInNumber.value.Length > 0){
			string number = uInNumber.value;
			for( int i = 0; i < number.Length ; i++){
				// A number containing '-' is rejected by turning the first instruction label red,
				// and nothing is sent.
				if(number[i] == '-'){
					ulInfo1.color = new Color( 1 , 0 , 0 , 1 );
					return;	
				}
			}
			
			// A fresh code is generated for each request and passed along with the number.
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true );
			if(Application.loadedLevelName.Equals("SCMainHome")) MainHomeSocketProcess.Instance.PP_ReqAuthPhoneReady(number, GenerateCode());
			else if(Application.loadedLevelName.Equals("SCMyInfo")) MyInfoSocketProcess.Instance.PP_ReqAuthPhoneReady(number, GenerateCode());
		}else{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PHONE));
		}
	}
	
	/// <summary>
	/// Hides the loading circle started by OnRequest, then shows the scrolling message for each
	/// listed result code; a code not listed shows no message.
	/// </summary>
	void OnWebAuthPhoneSMSResult(int nResult){
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, false);
		
		switch(nResult){
			case 0:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_SMS_OK),false);
			break;

			case 2:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_ONE_DAY),false);
			break;
				
			case 1:	
			case 3:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_SMS_SAVE_FAIL),false);
			break;
			
			case 4:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_PWD_2TIMES),false);
			break;
			
			case 5:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_PWD_DELAY_5MIN),false);
			break;
								
			case 6:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_ALREADY_AUTHNUMBER),false);
			break;

			case -4:
			case -3:
			case -1:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_SMS_FAIL),false);
			break;

			case -2:
				PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_SMS_NUM_FAIL),false);
			break;
		}
		
		// Only 0 unlocks code entry and resend; any other value, listed or not, locks both
		// buttons.
		if(nResult == 0){
			EnableRepeateButton( true );	
		}else{
			EnableRepeateButton( false );	
		}
	}
	
	void OnAccreditation(){
	// An empty code is ignored without any message.
	if(uInCode.value.Length == 0){
			return;
		}
		
		if(Application.loadedLevelName.Equals("SCMainHome") == true){
			MainHomeSocketProcess.Instance.PP_ReqAuthPhone(uInCode.value);
		}else if(Application.loadedLevelName.Equals("SCMyInfo") == true){
			MyInfoSocketProcess.Instance.PP_ReqAuthPhone(uInCode.value);
		}
	}
	
	void OnRepeat(){
		if(uInNumber.value.Length > 0){
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true );
		}
	}
	
	void OnCancel(){
		Instance.EnableWindow(false);	
	}
	
	void OnCodeSubmit(){
	}
	
	void OnPhoneNumSubmit(){
	}	
	
}
