/*
 * Runs a Unity dialog for creating a domino game room, where the player picks an ante from a
 * generated grid of buttons, a rule (draw, muggins or block) and an optional numeric password.
 * Awake stores the start position and the static Instance, and Start highlights DRAW, hides the
 * window and fills the labels. A caller must pass player and room data through set_Info before
 * SetWindow or OnOK, because both read those fields. SetWindow rebuilds the ante grid and picks a
 * default ante, and clicks on items and buttons then update the selection. OnOK fills the room
 * record, sends the request through gPTBuffer, clears the record and hides the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class REC_DLG_MAKEROOM_DOMINO : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds whichever instance woke last.
    /// </summary>
    public static REC_DLG_MAKEROOM_DOMINO Instance;

    public UISprite sprWScreen;

    /// <summary>
    /// OnOK casts the selected rule to int for nRule1, so with C# default numbering DRAW is 0,
    /// MUGGINS is 1 and BLOCK is 2.
    /// </summary>
    public enum GAME_TYPE { DRAW, MUGGINS, BLOCK };

    public UILabel _lbTitle;
    public UILabel _lbExplanation;

    //방정보
    public UILabel _lbGameMoney;		//게임머니
    public UILabel _lbGameRule;			//게임 룰
    public UILabel _lbRule_Draw;
    public UILabel _lbRule_Muggins;
    public UILabel _lbRule_Block;

    public UILabel _lbMaxPlayer;
    public UILabel _lbPassword;

    public UILabel _lbOkBtn;
    public UILabel _lbCancelBtn;

    public UIInput _inputPassword;

    public UIButton _btnOk;
    public UIButton _btnCancel;

    public UISprite _sprRule_Draw;      //Sprite
    public UISprite _sprRule_Block;
    public UISprite _sprRule_Muggins;

    public UIGrid _gridRoomMoney;
    public UIPopupList _popupMaxPlayer;

    /// <summary>
    /// Given depth 110 while the dialog panel gets 100 on show, so the ante list draws above the
    /// dialog, and -110 against -100 on hide.
    /// </summary>
    public UIPanel upAntiLIst;

    /// <summary>
    /// Set by set_Info; SetWindow, _input_EntryMoney, _set_Default and OnOK all read it.
    /// </summary>
    private stMYINFO _stInfo;
    private stMAKEROOM _pR_Info;

    private List<stITEM> _lList = new List<stITEM>();

    /// <summary>
    /// Selected ante in numeric and string form, set by _set_Default or OnSELECTANTI; OnOK only
    /// uses the string form.
    /// </summary>
    private long _nCurSelAnti = 0;
    private string _szCurSelAnti = string.Empty;
    /// <summary>
    /// Starts as BLOCK even though Init highlights DRAW; ChangeGameType never writes this field,
    /// only the On-rule handlers do.
    /// </summary>
    private GAME_TYPE _CurSelRule = GAME_TYPE.BLOCK;

    /// <summary>
    /// Saved in Awake; EnableWindow keeps x and y on show but uses z -30, and restores all three on
    /// hide.
    /// </summary>
    private float _fOrgPosX;
    private float _fOrgPosY;
    private float _fOrgPosZ;

    public UIButton[] ubAutoBets;
    public UISprite[] ussAutoBets;
    int autobetIndex = 1;

    void Awake()
    {
        Instance = this;
        _fOrgPosX = transform.localPosition.x;
        _fOrgPosY = transform.localPosition.y;
        _fOrgPosZ = transform.localPosition.z;
    }

    void Start()
    {
        if (Init() == false)
            Debug.Log("REC_DLG_MAKEROOM : Start(), \tERROR Init()");

        // Start calls Init before SetUIText, and SetUIText blanks the explanation that Init's
        // ChangeGameType wrote, so the explanation stays empty until a rule is chosen or
        // UpdateButton runs.
        EnableWindow(false);
        SetUIText();
    }

    bool Init()
    {
        Debug.Log("Initializing");
        ChangeGameType(GAME_TYPE.DRAW);

        return true;
    }

    public void SetUIText()
    {
        //방 만들기
        _lbTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);

        //게임머니
        _lbGameMoney.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
        _lbGameRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);

        //드로우
        _lbRule_Draw.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
        //머기
        _lbRule_Muggins.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_MUGGINS);
        //블록
        _lbRule_Block.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);

        _lbExplanation.text = string.Empty;

        _lbMaxPlayer.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
        _lbPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);

        _lbOkBtn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        _lbCancelBtn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
    }

    /// <summary>
    /// Must run before SetWindow and OnOK, which read both fields without null checks.
    /// </summary>
    public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
    {
        this._stInfo = pInfo;
        this._pR_Info = pR_Info;
    }

    public void SetWindow()
    {
        int i = 0;
        // The path is relative to this dialog, so renaming the child panels breaks the lookup
        // here.
        Transform _Grid = transform.FindChild("PANEL_ANTILIST/Grid").transform;
        // Unity lists the grid's own Transform first in this array, so the loop stops at index 1
        // to keep the grid and removes every descendant from the last entry back.
        Transform[] items = _Grid.GetComponentsInChildren<Transform>(true);
        if (items.Length > 0)
        {
            for (int j = items.Length - 1; j > 0; j--)
            {
                // Removing at once matters because the same call then fills the grid, and
                // _input_EntryMoney and _set_Default scan its children; a deferred Destroy would
                // leave old items in place for this frame.
                DestroyImmediate(items[j].gameObject);
            }
        }

        // Sets the channel level on the ante table before the default and the count are read from
        // it.
        _pR_Info.csANTE.setLevel(_stInfo.nChLevel);
        long ante_default = _pR_Info.csANTE.get_Default();
        int count = 0;
        long max = 0;
        // The platinum and non-platinum branches are identical except for how the label of an
        // enabled item is found, so a change to one branch is likely needed in the other.
        if (_stInfo.nPlatinum == 1)
        {
            int f_cnt = 0;
            count = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref f_cnt);

            // Visits indices from the highest down to 0, so items are added to the grid in
            // descending index order.
            for (int j = count - 1; j >= 0; j--)
            {
                // True only when this ante's value is not already in the grid and the player's
                // money passes check_entry; otherwise the item is still made, but greyed and
                // disabled.
                if (_input_EntryMoney(j, _stInfo.nChLevel) == true)
                {
                    string szAnte = string.Empty;
                    long n64Ante = _pR_Info.csANTE.getAnte_char(j, ref szAnte);

                    GameObject _obj = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    _obj.name = "ITEM_ANTI" + szAnte;
                    _obj.transform.parent = _Grid;
                    _obj.transform.localPosition = new Vector3(0, 0, 0);
                    _obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    UILabel lbAnte = _obj.GetComponentInChildren<UILabel>();
                    // A zero ante shows the localized zero-ante text and hides the coin icon.
                    if (n64Ante == 0)
                    {
                        lbAnte.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        spr.enabled = false;
                    }
                    else
                    {
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        // Below 100 the raw string is shown with a silver icon; otherwise a gold
                        // icon shows the value divided by 100, so 2500 shows as GetMoneyString(25)
                        // and 250 becomes 2 through integer division.
                        if (n64Ante < 100)
                        {
                            lbAnte.text = szAnte;
                            spr.spriteName = "i_silver";
                        }
                        else
                        {
                            lbAnte.text = gPTBuffer.GetMoneyString(n64Ante / 100);
                            spr.spriteName = "i_gold";
                        }
                    }

                    // Sends the item's click messages to this dialog object.
                    UIButtonMessage _Msg = _obj.GetComponent<UIButtonMessage>();
                    _Msg.target = this.gameObject;

                    ITEM_ANTI _ItemAnte = _obj.GetComponent<ITEM_ANTI>();
                    _ItemAnte._nAntiMoney = n64Ante;
                    _ItemAnte._szAntiMoney = szAnte;

                    // Only enabled items count toward max, so the default chosen below is never a
                    // greyed item's value unless it comes from ante_default.
                    if (max < n64Ante)
                        max = n64Ante;

                    i++;
                }
                else
                {
                    string szAnte = string.Empty;
                    long n64Ante = _pR_Info.csANTE.getAnte_char(j, ref szAnte);

                    GameObject _obj = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    _obj.name = "ITEM_ANTI" + szAnte;
                    _obj.transform.parent = _Grid;
                    _obj.transform.localPosition = new Vector3(0, 0, 0);
                    _obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    UILabel lbAnte = _obj.GetComponentInChildren<UILabel>();

                    if (n64Ante == 0)
                    {
                        lbAnte.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        spr.enabled = false;
                    }
                    else
                    {
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (n64Ante < 100)
                        {
                            lbAnte.text = szAnte;
                            spr.spriteName = "i_silver";
                            lbAnte.color = Color.gray;
                            spr.color = Color.gray;
                        }
                        else
                        {
                            lbAnte.text = gPTBuffer.GetMoneyString(n64Ante / 100);
                            spr.spriteName = "i_gold";
                            lbAnte.color = Color.gray;
                            spr.color = Color.gray;
                        }
                    }

                    UIButton _btn = _obj.GetComponent<UIButton>();
                    // Greyed items stay in the grid but cannot be clicked and are left out of max.
                    _btn.isEnabled = false;

                    UIButtonMessage _Msg = _obj.GetComponent<UIButtonMessage>();
                    _Msg.target = this.gameObject;

                    ITEM_ANTI _ItemAnte = _obj.GetComponent<ITEM_ANTI>();
                    _ItemAnte._nAntiMoney = n64Ante;
                    _ItemAnte._szAntiMoney = szAnte;

                    i++;
                }
            }

            // With no money the default is 0; otherwise ante_default is used unless it is 0 or
            // above max, so with max 5000 a default of 10000 becomes 5000 and a default of 0 also
            // becomes 5000.
            if (gPTBuffer.stMyInfo.n64Money == 0)
                _set_Default(0);
            else
            {
                if (ante_default == 0 || max < ante_default)
                    _set_Default(max);
                else
                    _set_Default(ante_default);
            }
        }
        else
        {
            int f_cnt = 0;
            count = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref f_cnt);
            for (int j = count - 1; j >= 0; j--)
            {
                if (_input_EntryMoney(j, _stInfo.nChLevel) == true)
                {
                    string szAnte = string.Empty;
                    long n64Ante = _pR_Info.csANTE.getAnte_char(j, ref szAnte);

                    GameObject _obj = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    _obj.name = "ITEM_ANTI" + szAnte;
                    _obj.transform.parent = _Grid;
                    _obj.transform.localPosition = new Vector3(0, 0, 0);
                    _obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    // Unlike the other branches, this takes the first label including inactive
                    // children.
                    UILabel[] lbAnte = _obj.GetComponentsInChildren<UILabel>(true);
                    if (n64Ante == 0)
                    {
                        lbAnte[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        spr.enabled = false;
                    }
                    else
                    {
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (n64Ante < 100)
                        {
                            lbAnte[0].text = szAnte;
                            spr.spriteName = "i_silver";
                        }
                        else
                        {
                            lbAnte[0].text = gPTBuffer.GetMoneyString(n64Ante / 100);
                            spr.spriteName = "i_gold";
                        }
                    }

                    UIButtonMessage _Msg = _obj.GetComponent<UIButtonMessage>();
                    _Msg.target = this.gameObject;

                    ITEM_ANTI _ItemAnte = _obj.GetComponent<ITEM_ANTI>();
                    _ItemAnte._nAntiMoney = n64Ante;
                    _ItemAnte._szAntiMoney = szAnte;


                    if (max < n64Ante)
                        max = n64Ante;

                    i++;
                }
                else
                {
                    string szAnte = string.Empty;
                    long n64Ante = _pR_Info.csANTE.getAnte_char(j, ref szAnte);

                    GameObject _obj = Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
                    _obj.name = "ITEM_ANTI" + szAnte;
                    _obj.transform.parent = _Grid;
                    _obj.transform.localPosition = new Vector3(0, 0, 0);
                    _obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    UILabel lbAnte = _obj.GetComponentInChildren<UILabel>();

                    if (n64Ante == 0)
                    {
                        lbAnte.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        spr.enabled = false;
                    }
                    else
                    {
                        UISprite spr = _obj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (n64Ante < 100)
                        {
                            lbAnte.text = szAnte;
                            spr.spriteName = "i_silver";
                            lbAnte.color = Color.gray;
                            spr.color = Color.gray;
                        }
                        else
                        {
                            lbAnte.text = gPTBuffer.GetMoneyString(n64Ante / 100);
                            spr.spriteName = "i_gold";
                            lbAnte.color = Color.gray;
                            spr.color = Color.gray;
                        }
                    }

                    UIButton _btn = _obj.GetComponent<UIButton>();
                    _btn.isEnabled = false;

                    UIButtonMessage _Msg = _obj.GetComponent<UIButtonMessage>();
                    _Msg.target = this.gameObject;

                    ITEM_ANTI _ItemAnte = _obj.GetComponent<ITEM_ANTI>();
                    _ItemAnte._nAntiMoney = n64Ante;
                    _ItemAnte._szAntiMoney = szAnte;

                    i++;
                }
            }

            if (gPTBuffer.stMyInfo.n64Money == 0)
                _set_Default(0);
            else
            {
                if (ante_default == 0 || max < ante_default)
                    _set_Default(max);
                else
                    _set_Default(ante_default);
            }
        }

        // Lays out the new children; repositionNow asks the grid to lay them out again.
        _gridRoomMoney.Reposition();
        _gridRoomMoney.repositionNow = true;

        //디폴트 블록
        ChangeGameType(GAME_TYPE.BLOCK);
    }

    /// <summary>
    /// Returns false when the ante at index nNo already appears in the grid, so if two indices give
    /// the same value the one visited later (the lower index) is shown disabled; otherwise the
    /// result of check_entry decides.
    /// </summary>
    private bool _input_EntryMoney(int nNo, int nChLevel)
    {
        long n64AntiNo = 0;
        // The return value is stored over the ref result, so the returned ante is what gets
        // compared.
        n64AntiNo = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref n64AntiNo);

        int nCount = _gridRoomMoney.gameObject.transform.childCount;
        string szAnte = string.Empty;
        // Without the includeInactive flag only active items are checked; each item's string is
        // mapped back to an index and then to a value before comparing, rather than reading
        // _nAntiMoney.
        ITEM_ANTI[] items = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>();
        foreach (ITEM_ANTI item in items)
        {
            szAnte = item._szAntiMoney;

            long n64AntiCur = 0;
            int anTe_char = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAnte);
            long temp = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, anTe_char, ref n64AntiCur);

            if (temp == n64AntiNo)
                return false;
        }

        return _pR_Info.csANTE.check_entry(_stInfo.n64Money, n64AntiNo);
    }

    /// <summary>
    /// Marks every item whose value, resolved from its string through the ante table, equals
    /// nDefaulMoney; when several match the last one sets the selection, and when none match the
    /// selection fields keep their previous values.
    /// </summary>
    private void _set_Default(long nDefaulMoney)
    {
        string szAnte = string.Empty;
        ITEM_ANTI[] items = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        foreach (ITEM_ANTI item in items)
        {
            szAnte = item._szAntiMoney;

            long n64AntiCur = 0;
            int anTe_char = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAnte);
            long temp = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, anTe_char, ref n64AntiCur);

            if (temp == nDefaulMoney)
            {
                item.set_Default(true);
                _nCurSelAnti = item._nAntiMoney;
                _szCurSelAnti = item._szAntiMoney;
            }
            else
                item.set_Default(false);
        }
    }

    /// <summary>
    /// Accepts only the characters '0' to '9'. 48
    /// to 57 is that range. An empty string passes.
    /// </summary>
    private bool check_password(string pwd)
    {
        char[] chPwd = pwd.ToCharArray();
        for (int i = 0; i < chPwd.Length; i++)
        {
            int charValuse = chPwd[i];
            if ((charValuse >= 48) && (charValuse <= 57))
            {
                continue;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Compares _nAntiMoney directly, so every item with the clicked value is highlighted and all
    /// others are cleared.
    /// </summary>
    private void OnSELECTANTI(GameObject obj)
    {
        ITEM_ANTI item = obj.GetComponent<ITEM_ANTI>();
        _nCurSelAnti = item._nAntiMoney;
        _szCurSelAnti = item._szAntiMoney;

        ITEM_ANTI[] items = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        foreach (ITEM_ANTI _item in items)
        {
            if (_item._nAntiMoney == _nCurSelAnti)
                _item.set_Default(true);
            else
                _item.set_Default(false);
        }
    }

    /// <summary>
    /// Updates only the three rule sprites and the explanation text; any value other than DRAW or
    /// MUGGINS is shown as block.
    /// </summary>
    private void ChangeGameType(GAME_TYPE type)
    {
        if (type == GAME_TYPE.DRAW)
        {
            _sprRule_Draw.spriteName = "b_makeblue";
            _sprRule_Block.spriteName = "b_blue_off";
            _sprRule_Muggins.spriteName = "b_blue_off";
            _lbExplanation.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_EXPLANATION2);
        }
        else if (type == GAME_TYPE.MUGGINS)
        {
            _sprRule_Draw.spriteName = "b_blue_off";
            _sprRule_Block.spriteName = "b_blue_off";
            _sprRule_Muggins.spriteName = "b_makeblue";
            _lbExplanation.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_EXPLANATION1);
        }
        else
        {
            _sprRule_Draw.spriteName = "b_blue_off";
            _sprRule_Block.spriteName = "b_makeblue";
            _sprRule_Muggins.spriteName = "b_blue_off";
            _lbExplanation.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_SINGLEROUND);
        }
    }

    /// <summary>
    /// The rule handlers store the rule first, so OnOK and UpdateButton see the new choice.
    /// </summary>
    private void OnDRAW()
    {
        _CurSelRule = GAME_TYPE.DRAW;
        ChangeGameType(_CurSelRule);
    }

    private void OnBLOCK()
    {
        _CurSelRule = GAME_TYPE.BLOCK;
        ChangeGameType(_CurSelRule);
    }

    private void OnMUGGINS()
    {
        _CurSelRule = GAME_TYPE.MUGGINS;
        ChangeGameType(_CurSelRule);
    }

    private void OnOK()
    {
        // An empty box makes an open room; 1 to 4 digits make a private room with that password;
        // "12345" fails the length check and "12a" fails check_password, and both show the error
        // and return before the loading screen or the request.
        if (_inputPassword.value.Length > 0)
        {
            if (_inputPassword.value.Length > 4)
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
            else if (check_password(_inputPassword.value) == false)
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
            else
            {
                _pR_Info.bOpen = false;
                _pR_Info.szPrivateNo = _inputPassword.value;
            }
        }
        else
            _pR_Info.bOpen = true;

        // Shown before the request and not hidden by any method here.
        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
        string szAnte = _szCurSelAnti;

        Debug.Log("MAKEROOM SelAnte : " + szAnte);
        _pR_Info.nRule1 = (int)_CurSelRule;
        // The ante string is turned into an index, the index into a value stored in nMoney, and
        // that value into the index get_IDX returns, which overwrites the first index in nRule4.
        _pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAnte);
        _pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
        _pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);

        Debug.Log("MAKEROOM Check Ante : " + _pR_Info.nMoney.ToString());
        Debug.Log("MAKEROOM   IDX Ante : " + _pR_Info.nRule1.ToString());

        _pR_Info.nRule2 = 0;
        _pR_Info.nRule3 = 0;
        _pR_Info.bIpblock = false;
        // The player count comes from gPTBuffer.MAX_USER, not from _popupMaxPlayer.
        _pR_Info.nMaxUser = gPTBuffer.MAX_USER;
        gPTBuffer.req_MakeRoom(_pR_Info);
        // Cleared after the request call, so the request must use the field values before this
        // line runs.
        _pR_Info.clear(true);

        EnableWindow(false);
    }

    private void OnCANCEL()
    {
        EnableWindow(false);
    }

    //SCREEN BLEND<><><><><><><><><><><><><><><><><><><><
    private void OnCLOSE()
    {
        EnableWindow(false);
    }

    /// <summary>
    /// Only alpha changes; the wall screen colour stays white.
    /// </summary>
    private void SetBlendWallScreen(float blend) { sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend); }

    /// <summary>
    /// Runs by name through the time callback set in EnableWindow(true), applying the highlight for
    /// the stored rule once the window is shown.
    /// </summary>
    void UpdateButton()
    {
        ChangeGameType(_CurSelRule);
    }

    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            // z -30 and depth 100 are used only while visible; hiding restores the saved z and
            // sets depth -100.
            this.transform.localPosition = new Vector3(_fOrgPosX, _fOrgPosY, -30f);
            gameObject.GetComponent<UIPanel>().depth = 100;

            upAntiLIst.depth = 110;
            // Alpha is set to 0 before the blend animation is registered, so the wall screen fades
            // in from fully clear toward 0.7.
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "UpdateButton", 0, 0.1f);

            // Cleared on every show, so a password from an earlier room is not reused.
            _inputPassword.value = string.Empty;

        }
        else
        {
            this.transform.localPosition = new Vector3(_fOrgPosX, _fOrgPosY, _fOrgPosZ);
            gameObject.GetComponent<UIPanel>().depth = -100;
            upAntiLIst.depth = -110;
        }

        // Called last for both states, so the position and depth are set before the object turns
        // on or off.
        gameObject.SetActive(onOff);
    }
}
