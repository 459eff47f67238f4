/*
 * Runs a modal for sending a text message to one user. Show fills in the target ID, avatar and
 * input hint, then activates the panel. While the panel is up, Update fades a black backdrop in.
 * OnSend or OnClose clear the input, hide the panel and reset the backdrop. Start finds the panel
 * by name, stores it in the shared static _obj and hides it, so Show and Update both need Start to
 * have run first.
 */
using UnityEngine;

public class REC_DLG_SEND_MESSAGE : MonoBehaviour
{ 
    public UISprite _sprWallScreen;
    /// <summary>
    /// Backdrop alpha, raised by 0.01 each frame in Update. OnEnable, OnDisable, OnSend and OnClose
    /// all reset it to 0.
    /// </summary>
    private float _fWallScreenAlpha;
    public UILabel _lbHelp;
    public UILabel _lbWebHelp;
    public UILabel _lbID;
    public UIInput _input;
    public UILabel _lbSend;
    public UILabel _lbClose;
    public UIButton _btnSend;
    public UITexture _texPhoto;
    static public GameObject _obj = null;

    void Start ()
    {
        _obj = GameObject.Find("PANEL_SEND_MESSAGE");

        _lbHelp.text = GTEXT.get(GTEXTIDX.SENDMSG_HELP);
        _lbSend.text = GTEXT.get(GTEXTIDX.T_W_SEND);
        _lbClose.text = GTEXT.get(GTEXTIDX.T_W_CLOSE);

        _obj.SetActive(false);
    }

    void OnEnable()
    {
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void OnDisable()
    {
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void Update () {
	    // The limit is checked before the add, so the fade stops near 0.5 after about 50 frames
	    // from 0, at a pace tied to frame rate.
	    if(_fWallScreenAlpha <= 0.5f && _obj.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;

            SetWallScreenAlpha(_fWallScreenAlpha);
        }
    }

    public void Show(string strID, string strPhoto, int nSex)
    {
        // The second argument is true only when strPhoto is non-empty, and a 90x90 size is
        // requested for _texPhoto.
        AvtDownloader.Instance.reqAvatar(false, strPhoto.Length > 0, false, strPhoto, null, _texPhoto, 90, 90, false, false, nSex);
        _lbID.text = strID;
        _input.value = string.Empty;
        // The Enter hint is shown only on desktop and web-player platforms. Everywhere else the
        // label is disabled.
        if(Application.platform == RuntimePlatform.OSXWebPlayer ||
           Application.platform == RuntimePlatform.WindowsWebPlayer || 
           Application.platform == RuntimePlatform.OSXPlayer ||
           Application.platform == RuntimePlatform.WindowsPlayer)
        {
            _lbWebHelp.text = GTEXT.get(GTEXTIDX.SENDMSG_ENTER);
            _lbWebHelp.enabled = true;
        }
        else
        {
            _lbWebHelp.enabled = false;
        }
        
        _obj.SetActive(true);
    }

    void OnSend()
    {
        FUNCTION.req_SendMessage(_lbID.text, _input.value);
        _input.value = string.Empty;
        _obj.SetActive(false);
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void OnClose ()
    {
        _input.value = string.Empty;
        _obj.SetActive(false);
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void OnSubmit ()
    {
        // Called on submit: Send is enabled only when at least one character was typed, so empty
        // text leaves it disabled.
        if(_input.value.Length > 0)
        {
            _btnSend.isEnabled = true;
        }
        else 
        {
            _btnSend.isEnabled = false;    
        }
    }
    
    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }
}
