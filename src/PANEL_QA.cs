/*
 * Modal question box reached through the static Instance. MessageYesNo or MessageOK sets the text,
 * stores the callback in OnAck, shows the window over a fading backdrop, and picks which buttons
 * are visible. OnYES, OnNO and OnOK take a copy of the callback, hide the window (which clears
 * OnAck), then call the copy with the answer. SetLineEnv and SetInfoMessage add optional extra
 * text. Opening the window hides the four line labels, so SetLineEnv has to be called after the
 * Message call.
 */
using UnityEngine;

public class PANEL_QA : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so only one panel's Instance is kept: the last one to wake.
	/// </summary>
	public static PANEL_QA Instance;
	
	public UILabel		_scMsg;
	public UILabel		ulInfo;
	public UILabel		ulLine1Left;
	public UILabel		ulLine1Right;
	public UILabel		ulLine2Left;
	public UILabel		ulLine2Right;
	/// <summary>
	/// MessageYesNo shows entries 0 and 1, and MessageOK shows entry 2, so the array needs at least
	/// three buttons.
	/// </summary>
	public UIButton[]	ubYesNoOK;
	public UISprite		sprWScreen;
	public UILabel		ulTitle;
	public UILabel		ulYesLabel;
	public UILabel		ulNoLabel;
	public UILabel		ulOKLabel;
	public UISprite		uslGnd;
	public UISprite		uslInframe;
	public UIPanel		upButtons;
	public object		argValue;

	private bool	isVisiable = false;

	public delegate void	OnQA_Ack(QA_ACK ack);
	/// <summary>
	/// Cleared on every hide, so a callback runs for at most one answer.
	/// </summary>
	public OnQA_Ack			OnAck = null;

	
	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		EnableWindow(false);
		SetUIText();
	}
	
	void SetUIText()
	{
		ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
		ulYesLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulNoLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}
	
	void	SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1, 1, 1, blend);
		//Fade Max 0.7f;
	}
	
	void	SetMessage(string msg) {
		_scMsg.text = msg;
		_scMsg.Update();
	}
	
	public void		EnableWindow(bool onOff) {

		if (onOff == true)
		{
			// Opening puts the panel at z -60 and depth 300; closing puts it at z 10 and depth
			// -300.
			transform.localPosition = new Vector3(0, 0, -60);
			gameObject.GetComponent<UIPanel>().depth = 300;

			// The backdrop starts fully transparent and the tick manager blends its alpha from 0
			// to 0.7, with 60 as the duration argument.
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f ,0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(0, 0, 10);
			gameObject.GetComponent<UIPanel>().depth = -300;
			
			OnAck = null;
			// Only closing disables ulInfo, so SetInfoMessage works before or after the window
			// opens.
			ulInfo.enabled = false;
		}

		// These labels are hidden on both open and close; only SetLineEnv turns them on.
		ulLine1Left.enabled = false;
		ulLine1Right.enabled = false;
		ulLine2Left.enabled = false;
		ulLine2Right.enabled = false;

		gameObject.SetActive(onOff);
		isVisiable = onOff;
	}
	
	public void		SetLineEnv(string line1_left, string line1_right, string line2_left, string line2_right) {
		ulLine1Left.text = line1_left;
		ulLine1Right.text = line1_right;
		ulLine2Left.text = line2_left;
		ulLine2Right.text = line2_right;
		
		int height = _scMsg.height / 2 + ulLine1Left.height * 2;
		
		ulLine1Left.enabled = true;
		ulLine1Right.enabled = true;
		ulLine2Left.enabled = true;
		ulLine2Right.enabled = true;
		
		LogicHelper.SetYtoLocalPosition(ulLine1Left.transform, height + ulLine2Left.height);
		LogicHelper.SetYtoLocalPosition(ulLine1Right.transform, height + ulLine2Right.height);

		LogicHelper.SetYtoLocalPosition(ulLine2Left.transform, height);
		LogicHelper.SetYtoLocalPosition(ulLine2Right.transform, height);
		
	}
	
	public bool		isEnable() {
		return isVisiable;
	}

	public void		SetInfoMessage(string infoMsg) {
		ulInfo.text = infoMsg;
		ulInfo.enabled = true;
	}
	
	public void		MessageYesNo(string msg, OnQA_Ack eventAck){

		SetMessage(msg);
		OnAck = eventAck;
		
		EnableWindow(true);
		
		ubYesNoOK[0].gameObject.SetActive(true);
		ubYesNoOK[1].gameObject.SetActive(true);
		ubYesNoOK[2].gameObject.SetActive(false);
	}

	public void		MessageOK(string msg, OnQA_Ack eventAck){
		
		SetMessage(msg);
		OnAck = eventAck;
		
		EnableWindow(true);

		ubYesNoOK[0].gameObject.SetActive(false);
		ubYesNoOK[1].gameObject.SetActive(false);
		ubYesNoOK[2].gameObject.SetActive(true);
	}

	void		OnYES() {
		// The copy is needed because EnableWindow(false) nulls OnAck. Calling the copy after
		// hiding also lets the callback reopen this box without its new callback being cleared.
		OnQA_Ack temp = OnAck;
		EnableWindow(false);
		if (temp != null) temp(QA_ACK.YES);
	}
	
	void		OnNO() {
		OnQA_Ack temp = OnAck;
		EnableWindow(false);
		if (temp != null) temp(QA_ACK.NO);
	}
	
	void		OnOK() {
		OnQA_Ack temp = OnAck;
		EnableWindow(false);
		if (temp != null) temp(QA_ACK.OK);
	}
	
}
