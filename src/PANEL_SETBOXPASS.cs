/*
 * Shows a form that sets a box password. The user enters it twice. While the panel is visible,
 * Update keeps the OK button disabled until both fields hold at least 6 characters. OnOk checks
 * that the two entries match, shows a loading circle and starts the webSetBoxPass request. Update
 * then polls that request every frame; when it is done, Update hides the loading circle and either
 * shows an error or calls OnSuccess.
 */
using UnityEngine;

public class PANEL_SETBOXPASS : MonoBehaviour
{
	public static PANEL_SETBOXPASS Instance;
	public UIInput _scPass;
	public UIInput _scRePass;
	public UISprite sprWScreen;
	public UILabel ulTitle;
	public UILabel ulMsg1;
	public UILabel ulMsg2;
	public UILabel ulOk;
	public UILabel ulCancel;
	public UILabel ulPass;
	public UILabel ulRePass;
	public UIButton ubOK;

	/// <summary>
	/// Mirrors the shown state. It gates the length check in Update.
	/// </summary>
	private bool bEnable;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		EnableWindow(false);
	}

	/// <summary>
	/// Unity does not call Update on an inactive object, so polling and validation run only while
	/// the panel is shown.
	/// </summary>
	void Update()
	{
		if(webSetBoxPass.Instance.isDone())
		{
			PANLoading.Instance.EnableWindow(false);
			// Resetting clears the done state, so each result is handled only once.
			webSetBoxPass.Instance.Reset();
			ubOK.isEnabled = true;

			// A result code of 0 is treated as failure. Any other code counts as success.
			if (webSetBoxPass.Instance.iResultCode == 0)
			{			
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
			}
			else
			{
				OnSuccess();
			}
		}
		
		if (bEnable) 
		{
			// Both fields need at least 6 characters. For example, 5 and 8 characters keep OK
			// disabled and show the "b_cancel" sprite.
			if (_scPass.value.Length < 6 || _scRePass.value.Length < 6) 
			{
				ubOK.collider.enabled = false;
				ubOK.enabled = false;
				ubOK.GetComponentInChildren<UISprite>().spriteName = "b_cancel";
			} 
			else 
			{
				ubOK.collider.enabled = true;
				ubOK.enabled = true;
				ubOK.GetComponentInChildren<UISprite>().spriteName = "b_ok";
			}
		}
	}

	public void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_TITLE);
		ulMsg1.text		= LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_MSG1);
		ulMsg2.text		= LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_MSG2);
		ulPass.text		= LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_PASS);
		ulRePass.text	= LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_REPASS);
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

		ubOK.isEnabled = true;
	}

	public void EnableWindow(bool onOff)
	{
		bEnable = onOff;
		if(onOff) 
		{
			transform.localPosition = new Vector3(0, 0,-10);
			gameObject.GetComponent<UIPanel>().depth = 300;
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			SetUIText();
		}
		else
		{
			transform.localPosition = new Vector3(0,0,10);
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		gameObject.SetActive(onOff);
	}

	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	void OnClose()
	{
		EnableWindow(false);
	}

	void OnOk()
	{
		// The two entries must match exactly, otherwise no request is sent.
		if(!_scPass.value.Equals(_scRePass.value))
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
		    return;
		}
			
		PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);
		webSetBoxPass.Instance.Reset();
	    webSetBoxPass.Instance.ReqSetPassword(_scPass.value);
		// OK stays disabled until Update sees the request finish.
		ubOK.isEnabled = false;
	}

	/// <summary>
	/// Closes the form, then shows a notice message box tagged with the SETBOX message type.
	/// </summary>
	public void OnSuccess()
	{
		EnableWindow(false);

		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.SETBOX);
		PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE), LTEXTMSG.get(LTEXTMSGIDX.SETBOXPASS_SUCCESS));
	}
}
