/*
 * Sends a typed password through webLoginBox and waits for the answer. OnOk starts the web request
 * and disables OK, and Update polls the request every frame. When it finishes, the loading
 * indicator is hidden and OK is re-enabled. A zero result code then shows an error scroll message,
 * and any other code closes the window and calls gPTBuffer.SceneSafe. On every call, EnableWindow
 * also sets the find-password button state and the label layout for the current language.
 */
using UnityEngine;

public class PANEL_LOGINBOX : MonoBehaviour {
	public static PANEL_LOGINBOX Instance;

	public UIInput _scPass;
	public UISprite sprWScreen;

	public UILabel ulTitle;
	public UILabel ulMsg1;
	public UILabel ulOk;
	public UILabel ulCancel;
    public UILabel ulPass;
    public UILabel ulFind;
    public UISprite uFindbtn;
    public GameObject B_FIND;

	public UIButton ubOK;
	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
        EnableWindow(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Unity runs Update only while this object is active, so a finished request is handled
		// only while the window is open. Reset is called straight after the result is seen.
		if(webLoginBox.Instance.isDone() == true)
		{
			PANLoading.Instance.EnableWindow(false);

			webLoginBox.Instance.Reset();

			ubOK.isEnabled = true;

			// A result code of zero is the failure case; every other code counts as success.
			if(webLoginBox.Instance.iResultCode == 0)
			{
				string contBuffer = LTEXTMSG.get(LTEXTMSGIDX.LOGINBOX_ERRMSG);

				PANEL_ScrollMessage.Instance.ShowMessage(contBuffer,false);
			}
			else
			{

				OnSuccess();
			}
		}
	}
	
	public void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.LOGINBOX_TITLE);
		ulMsg1.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_MSG1);
        ulPass.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_PASS);
        
        ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        ulFind.text = LTEXTUI.get(LTEXTUIIDX.LOGIN_T_FORGOT_INFO);

        ubOK.isEnabled = true;
	}


	public void EnableWindow(bool onOff)
	{
        // With a Facebook login, the find button shows the off sprite and its collider is
        // disabled, so it takes no clicks.
        if (gPTBuffer.bFacebookLogin == true)
        {
            uFindbtn.spriteName = "b_blue_off";
            B_FIND.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            uFindbtn.spriteName = "b_blue";
            B_FIND.GetComponent<BoxCollider>().enabled = true;
        }

        // English uses a layout shifted 14 units left on each of the three elements: −143 against
        // −129, 285 against 299, and 88 against 102.
        if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
        {
			ulPass.transform.localPosition = new Vector3(-143, ulPass.transform.localPosition.y);
            ulMsg1.transform.localPosition = new Vector3(285, ulMsg1.transform.localPosition.y);
			_scPass.transform.localPosition = new Vector3(88, _scPass.transform.localPosition.y);
        }
        else
        {
        	ulPass.transform.localPosition = new Vector3(-129, ulPass.transform.localPosition.y);
        	ulMsg1.transform.localPosition = new Vector3(299, ulMsg1.transform.localPosition.y);
			_scPass.transform.localPosition = new Vector3(102, _scPass.transform.localPosition.y);
        }

        // On
        if (onOff == true)
        {
            // Clears any password left over from the last open.
            _scPass.value = string.Empty;
            this.transform.localPosition = new Vector3(0.0f, 0.0f, (-10.0f));
            this.gameObject.GetComponent<UIPanel>().depth = 300;
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, (int)60, 0.00f, 0.70f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
            // Reapplies the texts and re-enables OK, which an earlier request may have left
            // disabled.
            SetUIText();
            
        }
        // OFF
        else
        {
            this.transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
            this.gameObject.GetComponent<UIPanel>().depth = -100;
        }

        this.gameObject.SetActive(onOff);
    }

    // Wall 스크린 조절....
    void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }

    //---------------------------------------------------------------------------------------------
    // CallBack
    //---------------------------------------------------------------------------------------------
    void OnClose()
    {
        EnableWindow(false);
    }

	void OnOk()
	{
		// Shows a circle-only loading indicator, which Update hides when the request finishes.
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		webLoginBox.Instance.Reset();
		webLoginBox.Instance.ReqLoginBox(_scPass.value);
		// OK stays disabled until Update sees the request finish, so the password can't be sent
		// again in the meantime.
		ubOK.isEnabled = false;
	}

    public void OnSuccess()
    {
        EnableWindow(false);
        gPTBuffer.SceneSafe();
    }

    public void OnFind()
    {
        // Opens the find-password dialog on top, leaving this window open.
        PANFindPwd.Instance.EnableWindow(true);

    }
}
