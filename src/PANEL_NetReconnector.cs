/*
 * A modal dialog that asks Yes/No or shows OK, and delivers the answer as a QA_ACK to a single
 * callback. MessageYesNo and MessageOK set the text and callback, show the window, then switch on
 * the matching buttons. Each button handler hides the window before invoking the callback.
 */
using UnityEngine;

public class PANEL_NetReconnector : MonoBehaviour {
	public static PANEL_NetReconnector 	Instance;
	
	public UILabel 		_scMsg = null;
	public UILabel		ulInfo = null;
	public UIButton[] 	ubYesNoOK = null;
	public UISprite		sprWScreen = null;
	
	public delegate void OnQA_Ack( QA_ACK ack );
	public OnQA_Ack 	OnAck	= null;
	public object 		argValue;

	public UILabel 	ulYesLabel = null;
	public UILabel 	ulNoLabel = null;
	public UILabel 	ulOKLabel = null;
	public UISprite	uslGnd = null;
	public UIPanel	upButtons;
	
	private bool isVisiable = false;

	void Awake(){ 
		Instance = this;
	}

	void Start(){
		this.EnableWindow( false );
		SetUIText();
	}
	
	void SetUIText(){
		ulYesLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulNoLabel.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void SetMessage( string msg ){
		_scMsg.text = msg;
	}
		
	public void EnableWindow( bool onOff ){
		if(onOff == true){
			this.transform.localPosition = new Vector3(0,0,-55);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			
			// The backdrop starts at alpha 0 before AniTickMgrMain blends it.
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,60, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else{
			this.transform.localPosition = new Vector3(0,0, 10);
			this.gameObject.GetComponent<UIPanel>().depth = -300;
			// Hiding drops the callback and the info label, so each MessageYesNo or MessageOK call
			// must supply its own.
			OnAck = null;
			ulInfo.enabled = false;
		}
		
		this.gameObject.SetActive( onOff );
		isVisiable = onOff;
		
	}
	
	public bool isEnable(){ return this.isVisiable; }
	
	/// <summary>
	/// The extra info line stays visible until the window is next hidden.
	/// </summary>
	public void SetInfoMessage( string infoMsg ){
		ulInfo.text = infoMsg;	
		ulInfo.enabled = true;
	}

	public void MessageYesNo( string msg, OnQA_Ack eventAck ){
		SetMessage( msg );
		OnAck = eventAck;
		EnableWindow(true);
		// Buttons 0 and 1 form the yes/no pair and button 2 is the lone OK. They are switched only
		// after EnableWindow(true) has activated the panel.
		ubYesNoOK[0].gameObject.SetActive(true);
		ubYesNoOK[1].gameObject.SetActive(true);
		ubYesNoOK[2].gameObject.SetActive(false);
	}

	public void MessageOK( string msg, OnQA_Ack eventAck ){
		SetMessage( msg );
		OnAck = eventAck;
		EnableWindow(true);
		ubYesNoOK[0].gameObject.SetActive(false);
		ubYesNoOK[1].gameObject.SetActive(false);
		ubYesNoOK[2].gameObject.SetActive(true);
	}
	
	
	void OnYES(){
		// The callback is copied first because EnableWindow(false) sets OnAck to null. This also
		// lets the callback open a new dialog without it being cleared afterwards.
		OnQA_Ack 	eventFunc = OnAck;
		EnableWindow(false);
		if(eventFunc != null){
			eventFunc(QA_ACK.YES);
		}
	}
	
	void OnNO(){
		OnQA_Ack 	eventFunc = OnAck;
		EnableWindow(false);
		if(eventFunc != null){
			eventFunc(QA_ACK.NO);
		}
	}
	
	void OnOK(){
		OnQA_Ack 	eventFunc = OnAck;
		EnableWindow(false);
		if(eventFunc != null){
			eventFunc(QA_ACK.OK);
		}
	}
}
