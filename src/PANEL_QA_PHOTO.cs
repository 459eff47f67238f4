/*
 * Question box like PANEL_QA, with an added nickname and avatar. MessageYesNo fills the nickname
 * label and asks AvtDownloader to load the photo into utPhoto. MessageOK hides the photo. Both
 * store the callback and open the window. The answer handlers copy OnAck, hide the window
 * (clearing OnAck and the info label), and then call the copy with the answer.
 */
using UnityEngine;

public class PANEL_QA_PHOTO : MonoBehaviour {

	public static PANEL_QA_PHOTO Instance;

	public	UITexture		utPhoto;
	public	UILabel			ulID;
	public	UIPanel			upPhotoAndID;
	public	UILabel			ulMessage;
	public	UILabel         ulTitle;
	public UILabel			ulInfo;
	/// <summary>
	/// Entries 0 and 1 make up the yes/no pair and entry 2 is the lone OK button, so at least three
	/// are needed.
	/// </summary>
	public	UIButton[]		ubYesNoOK;
	public UISprite			sprWScreen;
	public	UILabel         ulYesLabel;
	public	UILabel         ulNoLabel;
	public	UILabel         ulOKLabel;
	public	UISprite		uslGnd;
	public	UIPanel			upButtons;
	public object			argValue;
	

	private bool			isVisiable = false;
	
	public delegate void	OnQA_Ack(QA_ACK ack);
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
	
	public void		SetUIText()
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
		ulMessage.text = msg;
	}
	
	public void		EnableWindow(bool onOff) {
		
		if (onOff == true)
		{
			transform.localPosition = new Vector3(0, 0, -60);
			// Opens at depth 100 and closes to depth -100.
			gameObject.GetComponent<UIPanel>().depth = 100;
			
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f ,0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(0, 0, 10);
			gameObject.GetComponent<UIPanel>().depth = -100;
			
			// Every hide drops the callback and the info text, whichever button closed the box.
			OnAck = null;
			ulInfo.enabled = false;
		}
		
		gameObject.SetActive(onOff);
		isVisiable = onOff;
	}
	
	public bool		isEnable() {
		return isVisiable;
	}
	
	public void		SetInfoMessage(string infoMsg) {
		ulInfo.text = infoMsg;
		ulInfo.enabled = true;
	}
	
	public void		MessageYesNo(string szPhoto, string szID, string szNick, int nSex, string msg, OnQA_Ack eventAck){
		
		SetMessage(msg);
		OnAck = eventAck;
		// The label shows szNick; szID is not written anywhere.
		ulID.text = szNick;

		// The photo is disabled before the request is made. The second flag is true only for a
		// non-empty szPhoto, and a null szPhoto would throw on Length.
		utPhoto.enabled = false;
		AvtDownloader.Instance.reqAvatar(false, (szPhoto.Length > 0) ? true : false,
		                                 false, szPhoto, null, utPhoto,
		                                 48, 48, false, false, nSex, true);

		EnableWindow(true);
		
		ubYesNoOK[0].gameObject.SetActive(true);
		ubYesNoOK[1].gameObject.SetActive(true);
		ubYesNoOK[2].gameObject.SetActive(false);
	}
	
	public void		MessageOK(string szPhoto, string szID, int nSex, string msg, OnQA_Ack eventAck){
		SetMessage(msg);
		OnAck = eventAck;

		utPhoto.enabled = false;

		EnableWindow(true);
		
		ubYesNoOK[0].gameObject.SetActive(false);
		ubYesNoOK[1].gameObject.SetActive(false);
		ubYesNoOK[2].gameObject.SetActive(true);
	}
	
	void		OnYES() {
		// OnAck is read before EnableWindow(false) clears it. The callback then runs with the box
		// already hidden, so it can open the box again.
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
