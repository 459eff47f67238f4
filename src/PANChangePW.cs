/*
 * Runs a password change dialog. It checks the new password's length and its confirmation locally,
 * then starts a webChangePassword request and polls for completion in Update. On success it stores
 * the password saved at submit and closes. A length failure shows the info hint for two seconds.
 * OnOK and OnSafeOK differ only in the flag passed to the request and the mismatch message.
 */
using UnityEngine;

public class PANChangePW : MonoBehaviour {

	static public PANChangePW Instance = null;
	public UILabel	ulTitle;
	public UILabel	ulCur;
	public UILabel	ulNew;
	public UILabel	ulNewConfirm;
	
	public UISprite 	usPWInfo;
	public UILabel		ulPWInfo;
	
	public UIInput		uiCur;
	public UIInput		uiNew;
	public UIInput		uiNewConfirm;
	
	public UILabel	ulOK;
	public UILabel	ulCancel;
	
	public UIButton ubOK;
		
	public UISprite	sprWScreen;
	
	/// <summary>
	/// Captured in Start. The shown dialog uses these x and y with z -20, and the hidden one
	/// restores the original z.
	/// </summary>
	private float[] orgPos;
	private bool	bShowError;
	private float	fShowErrorTick;
	
	/// <summary>
	/// Stores the submitted value so Update can keep it on success even if the fields change
	/// afterwards.
	/// </summary>
	private string saveNewPassword = string.Empty;
	
    // Use this for initialization
    void Awake() {
		Instance = this;
    }
	
    // Use this for initialization
    void Start() {
		orgPos = LogicHelper.ConvertToFloatArray(this.transform.localPosition);
		
		ulTitle.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_TITLE);
		ulCur.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_CUR);
		ulNew.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_NEW);
		ulNewConfirm.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_NEWC);
		if (gPTBuffer.CurrentSceneName().Equals("SCSafe")) {
			ulPWInfo.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_INFO_SAFE);
		} else {
			ulPWInfo.text = LTEXTUI.get (LTEXTUIIDX.AVATAR_T_CHGPW_INFO);
		}
		ulOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		
		ubOK.isEnabled = true;
		
		EnableWindow(false);
    }
	
    // Update is called once per frame
    void Update() {
		// A result code of 0 counts as failure here. The OK button is re-enabled either way, and
		// the dialog closes only on success.
		if (webChangePassword.Instance.isDone()) {
			webChangePassword.Instance.Reset();
			ubOK.isEnabled = true;
			if (webChangePassword.Instance.iResultCode == 0) {
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get (LTEXTMSGIDX.CHANGE_ERRMSG), false);	
			} else {
				gPTBuffer.stMyInfo.szPwd = saveNewPassword;
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get (LTEXTMSGIDX.SAFEBOX_CHANGEPWD), false);	
				EnableWindow(false);
			}			
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, false);
		}
		
		if (bShowError) {
			// Counts down the two seconds set on a length failure, then hides the hint.
			fShowErrorTick -= Time.deltaTime;
			if (fShowErrorTick < 0) {
				bShowError = false;
				OnCheckPWInfo(0);
			}
		}
    }	
	
	private void SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	public void EnableWindow(bool onOff) {
		
		if (onOff) {	// Enable
			
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], -20f);
			this.gameObject.GetComponent<UIPanel>().depth = 100;
			
			// The dim overlay starts transparent and is animated to 0.7 alpha by AniTickMgrMain.
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(
					sprWScreen.gameObject,
					false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject,
					sprWScreen,
					60,
					0f,
					0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);			
			
			// Both the value and the label text are cleared so no earlier input is shown when the
			// dialog opens again.
			uiCur.value = string.Empty;
			uiCur.label.text = string.Empty;
			uiNew.value = string.Empty;
			uiNew.label.text = string.Empty;
			uiNewConfirm.value = string.Empty;
			uiNewConfirm.label.text = string.Empty;
				
			OnCheckPWInfo(0);
		} else {
			
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive(onOff);
	}
	
	private void OnCheckPWInfo(int ID) {
		// Only ID 0 is handled, and it hides the hint sprite and label.
		if (ID == 0) {
			usPWInfo.enabled = false;
			ulPWInfo.enabled = false;
		}
	}
	
	private void OnOK() {
	
		if (!CheckPWString(uiNew.value)) {
			usPWInfo.enabled = true;
			ulPWInfo.enabled = true;
			
			bShowError = true;
			fShowErrorTick = 2f;		
			return;
		}
		
		if (!uiNew.value.Equals(uiNewConfirm.value)) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get (LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD), false);
			return;
		}
		
		// The OK button stays disabled until Update sees the request done, so a second submit
		// cannot start meanwhile.
		webChangePassword.Instance.Reset();
		webChangePassword.Instance.ReqChangePassword(gPTBuffer.szLoginID, uiCur.value, uiNew.value, false);
		saveNewPassword = uiNew.value;
		
		ubOK.isEnabled = false;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
	}
	
	private void OnSafeOK() {
		if (!CheckPWString(uiNew.value)) {
			usPWInfo.enabled = true;
			ulPWInfo.enabled = true;
			bShowError = true;
			fShowErrorTick = 2f;		
			return;
		}
		
		if (!uiNew.value.Equals(uiNewConfirm.value)) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get (LTEXTMSGIDX.CHANGE_ERRMSG), false);
			return;
		}
		
		webChangePassword.Instance.Reset();
		webChangePassword.Instance.ReqChangePassword(gPTBuffer.szLoginID, uiCur.value, uiNew.value, true);
		saveNewPassword = uiNew.value;
		
		ubOK.isEnabled = false;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
	}
	
	private void OnCANCEL() {
		EnableWindow(false);
	}
	
	private bool CheckPWString(string pw) {
		if (pw == null) {
			return false;
		}
		
		// Accepts 6 to 12 characters inclusive, so 5 fails and 12 passes. Content is not checked,
		// and null fails.
		if (pw.Length < 6 || pw.Length > 12) {
			return false;
		}
		
		return true;
	}
}
