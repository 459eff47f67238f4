/*
 * Sends an ID and password to webCydazoCheckIn.Instance.Login from OnOk, then watches for the
 * outcome in Update, which acts whenever that object's result code is nonzero. A result of 1
 * stores the returned nickname, runs the callback registered with SetConfirmEvent and closes the
 * window. Any other nonzero code reveals the error label. The submitted ID and password stay
 * readable through GetCheckedID and GetCheckedPassword.
 */
using UnityEngine;

/// <summary>
/// ID/password check against the partner site; the result is polled from webCydazoCheckIn in
/// Update.
/// </summary>
public class PANEL_CydazoCheck : MonoBehaviour {
	public static PANEL_CydazoCheck		Instance;
	
	public UILabel 	ulTitle = null;
	public UILabel 	ulID = null;
	public UILabel 	ulPassword = null;
	public UILabel 	ulMessage = null;
	public UILabel 	ulBtnOk = null;
	public UILabel 	ulBtnCancel = null;
	public UIInput 	uiID = null;
	public UIInput 	uiPassword = null;
	public UISprite sprWScreen = null;
	
	/// <summary>
	/// OnOk fills these once both fields are non-empty, before the server answers, so they hold the
	/// last submitted values even when that login fails. Awake starts them as empty strings rather
	/// than null.
	/// </summary>
	private string	checkedLoginID	= null;
	private string	checkedLoginPW	= null;
	/// <summary>
	/// Stays null until Update sees a result code of 1.
	/// </summary>
	private string	checkedReturnNick	= null;
	
	/// <summary>
	/// Tracks the last value EnableWindow applied; the Tab focus cycling in Update only runs while
	/// it is true.
	/// </summary>
	private bool	isVisiable = false;
	
	private GameObject afterEventObject = null;
	private string afterEventFunc	= null;
	
	void Awake(){ 
		Instance = this;
		checkedLoginID	= string.Empty;
		checkedLoginPW	= string.Empty;
	}

	void Start(){ 
		EnableWindow(false);		
		SetUIText();
	}
	
	void SetUIText(){
		ulTitle.text 	= "calriLix";
		ulID.text 		= "I D";
		ulPassword.text = "Password";
		ulMessage.text 	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_IDPW_ERR);
		ulMessage.enabled = false;
		ulBtnOk.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulBtnCancel.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}
	
	void Update () {
		if(isVisiable == true && Input.GetKeyUp (KeyCode.Tab)){
			// With neither field selected, Tab focuses the ID field; after that it alternates ID,
			// password, ID.
			if(uiID.isSelected == false && uiPassword.isSelected == false){
				uiID.isSelected = true;	
			}else if(uiID.isSelected == true){
				uiPassword.isSelected = true;
				uiID.isSelected = false;
			}else if(uiPassword.isSelected == true){
				uiID.isSelected = true;
				uiPassword.isSelected = false;	
			}
		}
		
		if(webCydazoCheckIn.Instance.GetResultCode() != 0){
			int resultCode = webCydazoCheckIn.Instance.GetResultCode();
			// The shared code is reset to 0 right after it is read, so each result is handled once
			// instead of on every frame.
			webCydazoCheckIn.Instance.SetResultCode(0);		
				
			// Code 1 is the only success case: the nickname is kept, the callback runs, then the
			// window closes.
			if(resultCode == 1){				
				checkedReturnNick = webCydazoCheckIn.Instance.GetCydazoNickName();
				
				if(afterEventObject != null && afterEventFunc != null){
					afterEventObject.SendMessage(afterEventFunc);
				}
				OnCancel();
				return;
			}
			SetTipMessage();			
		}	
	
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	void SetTipMessage(){
		ulMessage.enabled = true;
	}
	
	public bool isEnable(){ return this.isVisiable; }
	
	//after Event Setting
	public void SetConfirmEvent( GameObject obj, string eventFunc ){
		// Update calls SendMessage with these only when both are non-null, so passing null for
		// either turns the callback off.
		afterEventObject = obj;
		afterEventFunc = eventFunc;
		
	}
	
	public void EnableWindow( bool onOff ){
		onOff = false;
		if(onOff == true){			
			this.transform.localPosition = new Vector3(0,0,-45);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
	
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,60, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			
			uiID.value 		= string.Empty;
			uiPassword.value	= string.Empty;
		}
		else{
			this.transform.localPosition = new Vector3(0,0, 10);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive( onOff );
		isVisiable = onOff;
	}
	
	public string GetCheckedID(){
		return checkedLoginID;
	}
	
	public string GetCheckedPassword(){
		return checkedLoginPW;
	}
	
	public string GetCheckedReturnNick(){
		return checkedReturnNick;
	}
	
	void OnOk(){
		// If either field is empty, the error label is shown and nothing is sent.
		if(uiID.value.Length == 0 || uiPassword.value.Length == 0){
			SetTipMessage();
			return;
		}

		checkedLoginID		= uiID.value;
		checkedLoginPW		= uiPassword.value;
		webCydazoCheckIn.Instance.Login(uiID.value , uiPassword.value);
	}
	
	void OnCancel(){
		EnableWindow(false);
	}

}
