/*
 * Shows a profile popup for a lobby user. Show copies an R_LOBBYUSERINFOREQUEST into labels, lays
 * out the win/loss and gold/silver labels around a centre X captured in Awake, loads the avatar
 * and picks which action buttons appear. Update retries Init every frame until the object named
 * PANEL_USERINFO is found, then fades in a black backdrop. The ID, photo and sex saved by Show are
 * reused by OnMessage, OnLike and OnInvate, so those handlers act on the last user shown.
 */
using UnityEngine;

public class REC_DLG_USERINFO : MonoBehaviour
{
    static public GameObject _ojUserInfo = null; 
    public REC_DLG_USERINFO     Instance;

    public UISprite             _sprWallScreen;
    private float               _fWallScreenAlpha;
    /// <summary>
    /// Centre X read from the gold label's starting position in Awake, before Show moves that
    /// label. All later horizontal layout is anchored to it.
    /// </summary>
    private float               _fLabelCenterX;
    private string              _strID;
    private string              _strPhoto;
    private int                 _nSex;

    public UIButton             _btnInvate;
    public UIButton             _btnLike;
    public UIButton             _btnMassage;
    /// <summary>
    /// Original X of the message button, read in Start. SetButtons always offsets from this base,
    /// so repeated Show calls do not pile up shifts.
    /// </summary>
    private float               _fMessageBtnPosX;

    public UILabel              _lbClose;
    public UILabel              _lbId;
    public UILabel              _lbStatus;
    public UILabel              _lbWins;
    public UILabel              _lbLoses;
    public UILabel              _lbGold;
    public UILabel              _lbSilver;
    public UILabel              _lbLikeCount;
    public UILabel              _lbOnLine;
    public UISprite             sprGold;
    public UISprite             sprSilver;
    public UISprite             sprLevel;
    public UISprite             sprPath;
    public UITexture            _texPhoto;

    /// <summary>
    /// Becomes true once Init finds the panel. Until then Update does nothing else.
    /// </summary>
    public bool                 _bInit = false;

    void Awake()
    {
        Instance = this;
        _fLabelCenterX = _lbGold.transform.localPosition.x;
    }

	void Start () {
        _fMessageBtnPosX = _btnMassage.transform.localPosition.x;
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

    bool Init()
    {
        Debug.Log("Initializing");

        if (_ojUserInfo == null)
        {
            // GameObject.Find returns null when no active object has that name. Init then returns
            // false, and Update tries again on the next frame.
            if ((_ojUserInfo = GameObject.Find("PANEL_USERINFO")) == null)
                return false;
        }

        _lbClose.text = GTEXT.get(GTEXTIDX.T_W_CLOSE);
        _fWallScreenAlpha = 0.0f;
        return true;
    }

    void Update()
    {
        if (!_bInit)
            _bInit = Init();

        if (!_bInit)
            return;

        // The panel is only read once Init has found it.
        if (_fWallScreenAlpha <= 0.5f && _ojUserInfo.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;

            SetWallScreenAlpha(_fWallScreenAlpha);
        }
    }

	public void Show (R_LOBBYUSERINFOREQUEST Info)
    {
        SetLikeBtnEnable(true);
        _btnInvate.gameObject.SetActive(true);

        _strID = Info.szID;
        _strPhoto = Info.stPHOTO.szPHOTO;
        _nSex = Info.nSEX;

        _lbId.text = Info.szID;
        // Only an exact empty string falls back to the no-status text.
        if(Info.szSTATUSMSG == string.Empty)
            _lbStatus.text = GTEXT.get(GTEXTIDX.T_W_NO_STATUS);
        else
            _lbStatus.text = Info.szSTATUSMSG;
        // [FFD000] is an NGUI colour tag, so the W and L suffixes render in that colour after the
        // plain counts.
        _lbWins.text = Info.nWIN + "[FFD000]W";
        _lbLoses.text = Info.nLOSE + "[FFD000]L";

        // This is half the combined scaled width of the two labels. With widths 60 and 40 at scale
        // 1 it is 50, so Wins starts at centre+20-50 = centre-30 and Loses follows at centre+30.
        float fLabelWidth = (_lbWins.width * _lbWins.transform.localScale.x + _lbLoses.width * _lbLoses.transform.localScale.x) / 2;

        _lbWins.transform.localPosition = new Vector3(_fLabelCenterX + 20.0f - fLabelWidth, _lbWins.transform.localPosition.y, _lbWins.transform.localPosition.z);
        _lbLoses.transform.localPosition = new Vector3(_lbWins.transform.localPosition.x + _lbWins.width * _lbWins.transform.localScale.x , _lbLoses.transform.localPosition.y, _lbLoses.transform.localPosition.z);

        _lbLikeCount.text = Info.nLIKECNT.ToString();
        string strGameName = gPTBuffer.GetUIGameName((int)gPTBuffer.GAMEINDEX.HILOW);
        _lbOnLine.text = strGameName + " / " + GameMain.Instance.GetMyChannelName() + " / " + GameMain.Instance.GetMyRoomNo();

        // FUNCTION.__INT64 builds one long from nHMONEY and nLMONEY. The last two digits show as
        // silver and the rest as gold, so 12345 gives gold 123 and silver 45.
        long llMoney = FUNCTION.__INT64(Info.nHMONEY, Info.nLMONEY);
        
        _lbGold.text = FUNCTION.int_2_char( llMoney / 100, false);
        _lbSilver.text = FUNCTION.int_2_char(llMoney % 100, false);

        _lbGold.enabled = true;
        _lbSilver.enabled = true;
        sprGold.enabled = true;
        sprSilver.enabled = true;

        // From 1,000,000 up, only gold is shown, centred. Below 100 gold would be 0, so only
        // silver is shown, centred. Between those, both labels sit side by side around the centre.
        if (llMoney >= 1000000)
        {
            _lbSilver.enabled = false;
            sprSilver.enabled = false;
            _lbGold.AssumeNaturalSize();
            _lbGold.transform.localPosition = new Vector3(_fLabelCenterX, _lbGold.transform.localPosition.y, _lbGold.transform.localPosition.z);            
        }
        else if (llMoney < 100)
        {
            _lbGold.enabled = false;
            sprGold.enabled = false;
            _lbSilver.AssumeNaturalSize();
            _lbSilver.transform.localPosition = new Vector3(_fLabelCenterX, _lbSilver.transform.localPosition.y, _lbSilver.transform.localPosition.z);            
        }
        else
        {
            _lbGold.AssumeNaturalSize();
            _lbSilver.AssumeNaturalSize();

            // AssumeNaturalSize has already run, so these widths match the new text before the
            // half-width offset is computed.
            fLabelWidth = (_lbGold.width * _lbGold.transform.localScale.x + _lbSilver.width * _lbSilver.transform.localScale.x) / 2;

            _lbGold.transform.localPosition = new Vector3(_fLabelCenterX - fLabelWidth, _lbGold.transform.localPosition.y, _lbGold.transform.localPosition.z);
            _lbSilver.transform.localPosition = new Vector3(_lbGold.transform.localPosition.x + _lbGold.width * _lbGold.transform.localScale.x / 2 + 40.0f, _lbGold.transform.localPosition.y, 0);
        }

        // Each coin icon sits half a label width to the right of its label's X. This also runs for
        // a hidden label, whose icon is already disabled.
        sprGold.transform.localPosition = new Vector3(_lbGold.transform.localPosition.x + _lbGold.width * _lbGold.transform.localScale.x / 2, _lbGold.transform.localPosition.y, 0);
        sprSilver.transform.localPosition = new Vector3(_lbSilver.transform.localPosition.x + _lbSilver.width * _lbSilver.transform.localScale.x / 2, _lbSilver.transform.localPosition.y, 0);
        
        // The sprite name is Class followed by the number that gPTBuffer.Convert24LvTo11Lv
        // returns.
        sprLevel.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(Info.stLV.nLEVEL);
        
        AvtDownloader.Instance.reqAvatar(false, Info.stPHOTO.szPHOTO.Length > 0, false, Info.stPHOTO.szPHOTO, null, _texPhoto, 170, 170, false, false, Info.nSEX);
        
        // Connection codes 1 and 5 show the phone icon and 3 shows the Facebook icon. Any other
        // code hides the icon.
        if(Info.stPHOTO.nCONN == 1 || Info.stPHOTO.nCONN == 5)
        {
            sprPath.spriteName = "S_PHONE";
            sprPath.enabled = true;
        }
        else if(Info.stPHOTO.nCONN == 3)
        {
            sprPath.spriteName = "S_FACEBOOK";
            sprPath.enabled = true;
        }
        else
        {
            sprPath.enabled = false;
        }

        // On your own profile SetButtons hides both invite and message. It runs after the top of
        // Show re-activated the invite button.
        if(Info.szID == GameMain.Instance.GetMyID())
        {
            SetButtons(false, Info.nISFRIEND);
        }
        else
        {
            SetButtons(true, Info.nISFRIEND);
        }
    }

    void OnMessage()
    {
        // The send dialog is activated through GameMain before its Show fills it, and this panel
        // is hidden afterwards.
        GameMain.Instance._set_DlgShow(GameMain.Instance._scDlg_SendMsg.gameObject, true);
        GameMain.Instance._scDlg_SendMsg.Show(_strID, _strPhoto, _nSex);
        _ojUserInfo.SetActive(false);
    }

    void OnLike()
    {
        FUNCTION.req_SendLike(_strID);
        // The like button stays disabled until the next Show re-enables it, so one like can be
        // sent per display. The invite button works the same way.
        SetLikeBtnEnable(false);
    }

    void OnInvate()
    {
        FUNCTION.req_SendInvateFriend(_strID);
        _btnInvate.isEnabled = false;
    }

    void OnClose()
    {
        _ojUserInfo.SetActive(false);
        _fWallScreenAlpha = 0.0f;
        SetWallScreenAlpha(0.0f);
    }

    void SetButtons(bool bShow, int nIsFriend)
    {
        // Non-friends get the invite button only when bShow is true. Friends never get it, and
        // their message button moves 55 units left of its Start position.
        if(nIsFriend == (int)TKN.PT_USER_INFO_REQUEST_FRRIEND_TYPE.NOT_FRIEND)
        {
            _btnInvate.gameObject.SetActive(bShow);
            _btnMassage.transform.localPosition = new Vector3(_fMessageBtnPosX, _btnMassage.transform.localPosition.y, _btnMassage.transform.localPosition.z);
        }
        else
        {
            _btnInvate.gameObject.SetActive(false);
            _btnMassage.transform.localPosition = new Vector3(_fMessageBtnPosX - 55.0f, _btnMassage.transform.localPosition.y, _btnMassage.transform.localPosition.z);
        }

        _btnMassage.gameObject.SetActive(bShow);
    }

    public void LikeUp()
    {
        // Relies on the label holding the integer text that Show set. int.Parse throws on
        // non-numeric text. The count is raised by one locally only.
        int nLikeCount = int.Parse(_lbLikeCount.text);
        nLikeCount++;

        _lbLikeCount.text = nLikeCount.ToString();
    }

    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }

    public void SetLikeBtnEnable(bool bEnable)
    {
        _btnLike.isEnabled = bEnable;
    }
}
