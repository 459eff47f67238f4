/*
 * A timed popup for match requests: draw, return, give-up and option-change prompts. Set fills the
 * labels for one request type and starts an absolute deadline. Update fades in a black backdrop,
 * and when the deadline passes it resolves the prompt itself: an option change is accepted and
 * every other type is cancelled. OnOK and OnCANCEL send the matching reply through FUNCTION, then
 * hide the object and reset the backdrop. Set never activates the object, so the caller must do
 * that.
 */
using UnityEngine;

public class REC_DLG_REPORT : MonoBehaviour
{
    public UISprite _sprWallScreen;
    private float _fWallScreenAlpha;
    public UILabel _lbOk;
    public UILabel _lbCancel;
    public UILabel _lbMsg;
    public UILabel _lbTitle;
    public UILabel _lbAnte;
    public UILabel _lbTime;
    public UILabel _lbReturn;
    public UILabel _lbAnteValue;
    public UILabel _lbTimeValue;
    public UILabel _lbReturnValue;
    public UISprite _sprMark;

    /// <summary>
    /// Assigned in Awake, so other code can reach the most recently awakened dialog.
    /// </summary>
    static public REC_DLG_REPORT Instance = null;
    private DLG_REPORT_TYPE _Type;
    /// <summary>
    /// Absolute deadline on the GameMain._fSysTime clock; 0 means no pending timeout.
    /// </summary>
    private float _fHideTime = 0.0f;
    public bool _bInit;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resetting the backdrop on each enable and disable makes every showing fade in from
    /// transparent.
    /// </summary>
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

    /// <summary>
    /// Runs lazily from the first Update rather than Awake, and afterwards only while _bInit is
    /// false.
    /// </summary>
    bool Init()
    {
        _lbOk.text = GTEXT.get(GTEXTIDX.T_D_YES);
        _lbCancel.text = GTEXT.get(GTEXTIDX.T_D_NO);
        return true;
    }

    void Update()
    {
        if (!_bInit)
        {
            _bInit = Init();
        }

        // Adds 0.01 per frame, so the fade depends on frame rate and stops after passing 0.5, at
        // about 0.51 after 51 frames.
        if (_fWallScreenAlpha <= 0.5f)
        {
            if (true == gameObject.activeSelf)
            {
                _fWallScreenAlpha += 0.01f;
                SetWallScreenAlpha(_fWallScreenAlpha);
            }
        }

        if (_fHideTime != 0.0f)
        {
            // On timeout an option change counts as agreed, and any other type takes the cancel
            // path, so a draw or return request from the opponent is refused.
            if (_fHideTime < GameMain._fSysTime)
            {
                _fHideTime = 0.0f;
                if (_Type == DLG_REPORT_TYPE.DLG_OPTION_CHEANGE)
                {
                    OnOK();
                }
                else
                {
                    OnCANCEL();

                }
                gameObject.SetActive(false);
                SetWallScreenAlpha(0.0f);
                _fWallScreenAlpha = 0.0f;
            }
        }
    }
    /// <summary>
    /// The fHideTime parameter is relative; it is stored as an absolute time, so Set(..., 10f, ...)
    /// at system time 100 expires once the clock passes 110.
    /// </summary>
    public void Set(DLG_REPORT_TYPE nType, string strID, float fHideTime, stOPTION option = null)
    {
        // Hides the value rows first, so only an option change with a non-null option shows them.
        SetValueEnable(false);
        _Type = nType;
        _fHideTime = fHideTime + GameMain._fSysTime;

        switch (_Type)
        {
            case DLG_REPORT_TYPE.DLG_DRAW:
                {

                    _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_DRAW);
                    _lbMsg.text = "[" + strID + "] " + GTEXT.get(GTEXTIDX.T_CTMSG_DRAW_REQ);

                }
                break;
            // Sets no text here, so the labels keep whatever an earlier call left.
            case DLG_REPORT_TYPE.DLG_GIVEUP:
                {
                }
                break;
            case DLG_REPORT_TYPE.DLG_RETURN:
                {

                    _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_RETURN);
                    _lbMsg.text = "[" + strID + "] " + GTEXT.get(GTEXTIDX.T_CTMSG_RETURN_REQ);
                }
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_DRAW:
                {
                    _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_DRAW);
                    _lbMsg.text = GTEXT.get(GTEXTIDX.T_CTMSG_DRAW_MY_REQ);
                }
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_GIVEUP:
                {
                    _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_GIVEUP);
                    _lbMsg.text = GTEXT.get(GTEXTIDX.T_CTMSG_GIVEUP_MY_REQ);
                }
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_RETURN:
                {
                    _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_RETURN);
                    _lbMsg.text = GTEXT.get(GTEXTIDX.T_CTMSG_RETURN_MY_REQ);

                }
                break;
            case DLG_REPORT_TYPE.DLG_OPTION_CHEANGE:
                {
                    if (option != null)
                    {
                        int nReturn = option.nREWIND;
                        int nTime = option.nTIME;
                        long nGold = 0;
                        long nAnte = FUNCTION.__INT64(option.nMONEY_H, option.nMONEY_L);

                        // An ante of 250 shows 2 with the gold mark through integer division; an
                        // ante of 75 shows 75 with the silver mark, since 75 % 100 is 75.
                        if (nAnte >= 100)
                        {
                            nGold = nAnte / 100;
                            _lbAnteValue.color = new Color(1.0759493f, 1.3421053f, 0f, 1f);

                            _sprMark.spriteName = "S_GOLD";
                        }
                        else
                        {
                            nGold = nAnte % 100;
                            _lbAnteValue.color = new Color(1f, 1f, 1f, 1f);
                            _sprMark.spriteName = "S_SILVER";
                        }

                        _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_OPTION);
                        _lbMsg.text = GTEXT.get(GTEXTIDX.T_CTMSG_OPTION_CHANGE);
                        _lbAnte.text = "[ " + GTEXT.get(GTEXTIDX.T_D_ANTE) + " ]";
                        _lbReturn.text = "[ " + GTEXT.get(GTEXTIDX.T_D_RETURN_CNT) + " ]";
                        _lbTime.text = "[ " + GTEXT.get(GTEXTIDX.T_D_GAME_TIME) + " ]";

                        _lbAnteValue.text = nGold.ToString();
                        _lbReturnValue.text = nReturn.ToString();
                        _lbTimeValue.text = nTime.ToString();
                        // Resizing first makes the width below match the new digits before the
                        // mark is placed.
                        _lbAnteValue.AssumeNaturalSize();
                        // Moves the mark along x by the label's width times its local x scale,
                        // keeping the label's y and z.
                        _sprMark.transform.localPosition = new Vector3(_lbAnteValue.transform.localPosition.x + (_lbAnteValue.width * _lbAnteValue.transform.localScale.x), _lbAnteValue.transform.localPosition.y, _lbAnteValue.transform.localPosition.z);
                        SetValueEnable(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Replies to the opponent's draw and return requests with result 1 and to an option change
    /// with agreement 1; the MYSELF types send the player's own request instead.
    /// </summary>
    public void OnOK()
    {
        switch (_Type)
        {
            case DLG_REPORT_TYPE.DLG_DRAW:

                FUNCTION.send_DrawResult(1);

                break;
            case DLG_REPORT_TYPE.DLG_GIVEUP:
                {
                }
                break;
            case DLG_REPORT_TYPE.DLG_RETURN:

                FUNCTION.send_ReturnResult(1);
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_DRAW:

                FUNCTION.send_DrawRequest();
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_GIVEUP:

                FUNCTION.send_GiveupMatch();
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_RETURN:
                FUNCTION.send_ReturnRequest();
                break;
            case DLG_REPORT_TYPE.DLG_OPTION_CHEANGE:
                {
                    FUNCTION.send_ChangeAgree(1);
                }
                break;
        }

        gameObject.SetActive(false);
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }
    /// <summary>
    /// Draw and return replies send 0 and an option change sends 2; the MYSELF types send nothing,
    /// so cancelling there only closes the dialog.
    /// </summary>
    public void OnCANCEL()
    {
        switch (_Type)
        {
            case DLG_REPORT_TYPE.DLG_DRAW:
                FUNCTION.send_DrawResult(0);

                break;
            case DLG_REPORT_TYPE.DLG_GIVEUP:
                {

                }
                break;
            case DLG_REPORT_TYPE.DLG_RETURN:
                FUNCTION.send_ReturnResult(0);
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_DRAW:
                {

                }
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_GIVEUP:
                {

                }
                break;
            case DLG_REPORT_TYPE.DLG_MYSELF_RETURN:
                {

                }
                break;
            case DLG_REPORT_TYPE.DLG_OPTION_CHEANGE:
                {
                    FUNCTION.send_ChangeAgree(2);
                }
                break;
        }

        gameObject.SetActive(false);
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    /// <summary>
    /// Switches the mark and the ante, return and time label pairs together, and leaves the title
    /// and message as they are.
    /// </summary>
    public void SetValueEnable(bool bEanble)
    {
        _sprMark.enabled = bEanble;
        _lbAnte.enabled = bEanble;
        _lbAnteValue.enabled = bEanble;
        _lbReturn.enabled = bEanble;
        _lbReturnValue.enabled = bEanble;
        _lbTime.enabled = bEanble;
        _lbTimeValue.enabled = bEanble;
    }

    /// <summary>
    /// The backdrop is always pure black; only its alpha changes.
    /// </summary>
    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }
}
