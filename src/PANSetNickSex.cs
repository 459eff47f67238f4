/*
 * Handles the nickname and sex window. OnSelectMan/OnSelectWoman highlight a choice and set
 * bButton. The OK button is enabled only while the nickname has at least 2 characters and a sex
 * has been picked, checked every 0.1s in Update and on submit. OnOK rejects nicknames either slang
 * filter flags, then hands off to MainHomeSocketProcess.PP_SetNickName. SendInfoSetNickName builds
 * the packet from the login buffer, the input text and the selection.
 */
using UnityEngine;

public class PANSetNickSex : MonoBehaviour 
{
    public static PANSetNickSex Instance;
    
    public UILabel ulID;
    public UILabel ulNick;
    public UILabel ulNickInfo;
    public UILabel ulID_DATA;
    public UIInput ulNick_DATA;
    public UILabel ulOK;
    public UIButton ubOK;
    public UISprite[] usFocus;
    public UISprite sprWScreen;
    
    private int focusIndex;
    private float[] orgPos;

    private float frameTick;
    private bool bButton;
    
    void Awake() 
    {
        Instance = this;
    }
    
    // Use this for initialization
    void Start () 
    {
        // orgPos must be captured before the EnableWindow call below, because EnableWindow
        // positions the panel from it.
        orgPos = LogicHelper.ConvertToFloatArray(transform.localPosition);
    
        ulID.text = LTEXTUI.get (LTEXTUIIDX.COMMON_T_ID) + " :";
        ulNick.text = LTEXTUI.get (LTEXTUIIDX.COMMON_T_NICKNAME) + " :";
        ulNickInfo.text = LTEXTUI.get (LTEXTUIIDX.INPUT_NICKNAME_INFO);
        ulOK.text = LTEXTUI.get (LTEXTUIIDX.COMMON_B_OK);
        
        usFocus[0].enabled = false;
        usFocus[1].enabled = false;
        
        EnableWindow(false);
    }

    void Update() 
    {
        frameTick += Time.deltaTime;
        if ( frameTick < 0.1f ) return; 
        frameTick = 0;
        
        // Polling also disables OK whenever the nickname drops below 2 characters after a sex was
        // chosen.
        if ( ulNick_DATA.value.Length >= 2 && bButton == true )
        {
            ubOK.isEnabled = true;
        }
        else
        {
            ubOK.isEnabled = false;
        }
        
    }

    private void SetFocus(int index)
    {
        focusIndex = index;
        
        // Index 0 highlights the first focus sprite. Any other value highlights the second.
        if ( focusIndex == 0 )
        {
            usFocus[0].enabled = true;
            usFocus[1].enabled = false;
        }
        else
        {
            usFocus[0].enabled = false;
            usFocus[1].enabled = true;
        }
    }
    
    void OnSelectMan() 
    {
        SetFocus(0);
        
        bButton = true;
        
        // Selecting only enables OK. Disabling for a short nickname is left to Update and
        // OnNickSubmit.
        if ( ulNick_DATA.value.Length >= 2 )
        {
            ubOK.isEnabled = true;
        }
        
    }

    void OnSelectWoman() 
    {
        SetFocus(1);
        
        bButton = true;
        
        if ( ulNick_DATA.value.Length >= 2 )
        {
            ubOK.isEnabled = true;
        }
        
    }
    
    private void OnNickSubmit()
    {
        if ( ulNick_DATA.value.Length >= 2 && bButton == true )
        {
            ubOK.isEnabled = true;
        }
        else
        {
            ubOK.isEnabled = false;
        }
    }
    
    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1f, 1f, 1f, blend);
    }
    

   
	/// <summary>
	/// Returns true at the first ' ' character. Tabs and other whitespace are not counted, and an
	/// empty string gives false.
	/// </summary>
	private bool isCheckSpace(string str)
	{
		for ( int i = 0; i < str.Length; i++ )
		{
			if ( str[i] == ' ' ) return true;
		}

		return false;
	}   
    

    public void SendInfoSetNickName()
    {
        S_INFO_SETNICKNAME info = new S_INFO_SETNICKNAME();
        
        info.szID = gPTBuffer.szLoginID;
        info.szSID = gPTBuffer.szLoginPW;
        info.nLANG = (int)gPTBuffer.curLanguage;
        info.szNICK = ulNick_DATA.value;
        info.szGAMECODE = gPTBuffer.GetGameCode();
        // Maps focusIndex 0 to sex 1 and 1 to 2. Both select handlers set focusIndex together with
        // bButton, so OK is enabled only after one of them runs.
        info.nSEX = focusIndex + 1;
        
        info.send();
        
        Debug.Log("Send SET Nick = " + info.szNICK);
    }
     
    
    private void OnOK()
    {
        // slang check
        if ( CSlangFilter.Instance.hasSlang(ulNick_DATA.value) == true ||
             CSlangFilterName.Instance.hasSlang(ulNick_DATA.value) == true 			 
             )
        {
        PANMsgBox.Instance.SetMsgBox(string.Empty
                                    , LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR));             
             
             return;
        }
        
        MainHomeSocketProcess.Instance.PP_SetNickName();
    }
    
    public void EnableWindow(bool onOff)
    {
        if ( onOff )
        {
            transform.localPosition = new Vector3(orgPos[0], orgPos[1], -20f);
            gameObject.GetComponent<UIPanel>().depth = 300;
            
            SetBlendWallScreen(0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
            
            // Both the input value and its label text are cleared, so no earlier nickname shows
            // when the window reopens.
            ulNick_DATA.value = string.Empty;
            ulNick_DATA.label.text = string.Empty; 
           
        }
        else
        {
            transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
            gameObject.GetComponent<UIPanel>().depth = -300;
        }
        
        gameObject.SetActive(onOff);
        
        // Runs after SetActive, so each opening starts with OK disabled and a sex choice required.
        // The focus sprites themselves are not reset here.
        if ( onOff )
        {
            ubOK.isEnabled = false;
            bButton = false;

        }
    }
    
    public void SetID(string id)
    {
        ulID_DATA.text = id;
    }
    
}
