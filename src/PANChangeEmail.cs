/*
 * Drives a popup where the player enters a password and a new email address. OnOK first checks the
 * address format locally; if it fails, a warning is shown for two seconds, and if it passes, a
 * webChangeEmail request starts and OK is disabled. Update polls that request each frame and, once
 * it is done, re-enables OK, shows the returned message and closes the window unless the result
 * code is 0. EnableWindow opens or closes the popup, clearing the fields and fading in a backdrop
 * when opening.
 */
using UnityEngine;

public class PANChangeEmail : MonoBehaviour
{
	//SINGLETON
	public static PANChangeEmail Instance;
	
	//inspector value..
	public UILabel ulTitle;
	public UILabel ulPW;
	public UILabel ulEmail;
	public UISprite usEmailInfo;
	public UILabel ulEmailInfo;
	public UIInput uiPassword;
	public UIInput uiEmail;
	public UILabel ulOK;
	public UILabel ulCancel;
	public UIButton ubOK;
	public UISprite sprWScreen;

	/// <summary>
	/// Captured in Start from the local position; EnableWindow uses it to place the window at z -20
	/// when open and restore it when closed, so EnableWindow cannot run before Start.
	/// </summary>
	private float[] orgPos;
	private string saveNewEmail = string.Empty;

	// OVERRIDE
	void Awake() { Instance = this; }

	void Start()
	{
		orgPos = LogicHelper.ConvertToFloatArray(this.transform.localPosition);
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGEM_TITLE);
		ulPW.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWD);
		ulEmail.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGEM_EMAIL);
		ulEmailInfo.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGEM_E_INFO);
		ulOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ubOK.isEnabled = true;

		EnableWindow(false);
	}

	void Update ()
	{
		// Reset runs first so the same completed request is not handled again next frame.
		if( webChangeEmail.Instance.isDone() ) {
			webChangeEmail.Instance.Reset();
			ubOK.isEnabled = true;

			PANMsgBox.Instance.MessageBox("", webChangeEmail.Instance.sReturnMsg);
			if(webChangeEmail.Instance.iResultCode == 0) {}
			else {
				EnableWindow(false);
			}
		}
	}

	// FUNCTIONS..
	private void SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if(onOff) {
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], -20f);
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject , false);
			// Fades the backdrop from alpha 0 to 0.7.
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			//clear ..
			uiPassword.value = string.Empty;
			// Both value and label text are cleared so no earlier entry remains visible.
			uiPassword.label.text = string.Empty;
			uiEmail.value = string.Empty;
			uiEmail.label.text = string.Empty;
			OnCheckEmailInfo(0);
		}
		else {
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
		}

		this.gameObject.SetActive(onOff);
	}

	void OnCheckEmailInfo( int ID )
	{
		// Only ID 0 hides the warning; OnOK's timed callback passes 0.
		if(ID == 0)
		{
			usEmailInfo.enabled = false;
			ulEmailInfo.enabled = false;
		}
	}

	void OnOK()
	{
		if(!CheckEmailString(uiEmail.value)) {
			usEmailInfo.enabled = true;
			ulEmailInfo.enabled = true;
			// The warning hides itself through OnCheckEmailInfo(0) after two seconds.
			AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "OnCheckEmailInfo", 0, 2f);
			return ;
		}

		webChangeEmail.Instance.Reset();
		saveNewEmail = uiEmail.value;
		webChangeEmail.Instance.ReqChangeEmail(gPTBuffer.szLoginID, uiPassword.value, saveNewEmail);
		// OK stays disabled until Update sees the request finish, which blocks a second submit.
		ubOK.isEnabled = false;
	}

	void OnCANCEL() {
		EnableWindow(false);
	}

	bool CheckEmailString(string email) {

		if (email == null)
			return false;

		if (email.Length == 0)
			return false;

		int atCount = 0;
		int dotCount = 0;

		for (int i=0; i<email.Length; i++) {
			// A-Z, a-z, '@', '.' 와 숫자만 저장
			int convert = email[i];
			if( (convert >= 97 && convert <= 122)  ||		// 영어 소문자
				(convert >= 48 && convert <= 57)   ||		// 숫자
				(convert == 64 || convert == 46 )  ||		// @ or .
				(convert >= 65 && convert <= 90 ) )			// 영어 대문자
			{
				if(convert == 64) atCount++;
				if(convert == 46) dotCount++;
			}
			else {
				return false;
			}
		}

		if(atCount != 1 || dotCount < 1) return false;

		return true;
	}
}
