/*
 * Runs the create-room dialog: it lists the antes the player's level allows, lets the player pick
 * one together with a rule, a player count and an optional numeric password, and then sends a room
 * request. The caller passes in player and room data through set_Info and then calls Show. Show
 * rebuilds the ante buttons, greys out and disables the ones that fail _input_EntryMoney, and
 * preselects a default ante. Each button reports its click back to OnSELECTANTI. OnOK turns the
 * selected ante text into an index and an amount, fills _pR_Info, calls gPTBuffer.req_MakeRoom and
 * closes the dialog.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class REC_DLG_MAKEROOM : MonoBehaviour
{
    public static REC_DLG_MAKEROOM Instance;
    public UISprite sprWScreen;
    public UILabel uOKLabel;
    public UILabel uCANCELLabel;
    public UILabel uMISSIONLabel;
    public UILabel uTRADLabel;
    public UILabel ulTitle;
    public UILabel ulAnte;
    public UILabel ulRule;
    public UILabel ulMaxUser;
    public UILabel ulPassword;
    public UIInput uiPassword;
    public UIPanel upAntiLIst;
    public UIButton _scOk;
    public UIButton _scCancel;
    public UISprite ussTradition;
    public UISprite ussMission;
    public GameObject pfITEM;
    public UIGrid ugRoot;
    public UIPopupList _scFilterUsers;
    private float orgX;
    private float orgY;
    private float orgZ;
    /// <summary>
    /// Temporary list of the player's items.
    /// </summary>
    private List<stITEM> _lList = new List<stITEM>();
    private bool _bUse_Lock;
    private bool _bUse_AnteX2;
    private bool _bUse_AnteX3;
    private bool _bUse_AnteX5;
    private bool _bUse_SuperRoom;
    private bool _bUse_IpBlock;
    /// <summary>
    /// Text and amount of the selected ante; OnSELECTANTI and _set_Default set both together so
    /// they stay in step.
    /// </summary>
    private string _szCurSelAnti = string.Empty;
    /// <summary>
    /// Selected rule: 0 for tradition, 1 for mission; mission is both the starting value and the
    /// value Show resets to.
    /// </summary>
    private int _nCurSelRule = 1;
    private stMYINFO _stInfo;
    /// <summary>
    /// Room request filled by OnOK; set_Info must run first, because OnOK and Show read its csANTE.
    /// </summary>
    private stMAKEROOM _pR_Info;
    private long _nCurSelAnti;

    private void Awake()
    {
        Instance = this;
        orgX = base.transform.localPosition.x;
        orgY = base.transform.localPosition.y;
        orgZ = base.transform.localPosition.z;
    }

    private int GetRoomOptionUsers()
    {
        // Starts from gPTBuffer.MAX_USER and is replaced by the popup's value when one is set.
        // Convert.ToInt32 throws on text that is not a whole number.
        int maxUser = gPTBuffer.MAX_USER;
        if (_scFilterUsers.value != null)
        {
            maxUser = Convert.ToInt32(_scFilterUsers.value);
        }
        // Any value below 2 is raised to 2; for example, a popup value of "1" gives 2.
        if (maxUser < 2)
        {
            maxUser = 2;
        }
        return maxUser;
    }

    private void OnCANCEL()
    {
        EnableWindow(false);
    }

    private void OnCLOSE()
    {
        EnableWindow(false);
    }

    private void OnMISSION()
    {
        _nCurSelRule = 1;
        SwitchTraditionOrMission(false);
    }

    private void OnOK()
    {
        // An empty password makes the room open; otherwise it must be 1 to 4 characters, all
        // digits, or OnOK shows an error and returns without sending.
        if (uiPassword.value.Length <= 0)
        {
            _pR_Info.bOpen = true;
        }
        else
        {
            if (uiPassword.value.Length > 4)
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
            if (!check_password(uiPassword.value))
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW));
                return;
            }
            _pR_Info.bOpen = false;
            _pR_Info.szPrivateNo = uiPassword.value;
        }
        // Chain of lookups: the selected ante text gives an index through check_Ante_char, getAnte
        // turns that index into an amount, and get_IDX turns the amount back into the index stored
        // in nRule4.
        string strItem = _szCurSelAnti;
        _pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref strItem);
        _pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
        _pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);
        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
        _pR_Info.nRule1 = _nCurSelRule;
        // nRule5 mirrors bOpen: 0 for an open room, 1 for a password room.
        _pR_Info.nRule5 = _pR_Info.bOpen ? 0 : 1;
        _pR_Info.bIpblock = false;
        _pR_Info.nMaxUser = GetRoomOptionUsers();
        int nSelect = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref strItem);
        long nOrg = 0L;
        nOrg = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nSelect, ref nOrg);
        // The request is sent before _pR_Info is cleared, so it carries the filled values; after
        // the clear, set_Info must run again before the next use.
        gPTBuffer.req_MakeRoom(_pR_Info);
        _pR_Info.clear(true);
        EnableWindow(false);
    }

    private void OnSELECTANTI(GameObject obj)
    {
        ITEM_ANTI component = obj.GetComponent<ITEM_ANTI>();
        _nCurSelAnti = component._nAntiMoney;
        _szCurSelAnti = component._szAntiMoney;
        // The search includes inactive children. Every button whose amount equals the clicked one
        // is highlighted and all others are reset, so buttons with the same amount are highlighted
        // together.
        ITEM_ANTI[] componentsInChildren = this.ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (componentsInChildren[i]._nAntiMoney == _nCurSelAnti)
            {
                componentsInChildren[i].set_Default(true);
            }
            else
            {
                componentsInChildren[i].set_Default(false);
            }
        }
    }

    private void OnTRADITION()
    {
        _nCurSelRule = 0;
        SwitchTraditionOrMission(true);
    }

    private void OnUSERSCHANGE()
    {
    }

    /// <summary>
    /// Accepts only the ASCII digits '0' to '9' (0x30 to 0x39); for example, "12a" fails at 'a'. An
    /// empty string passes, but OnOK treats an empty password as an open room before calling this.
    /// </summary>
    private bool check_password(string pwd)
    {
        char[] chArray = pwd.ToCharArray();
        for (int i = 0; i < chArray.Length; i++)
        {
            int hashCode = chArray[i];
            if ((hashCode < 0x30) || (hashCode > 0x39))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Decides whether the ante at index nNo is selectable. It returns false when an ante button
    /// already present gives the same amount, and otherwise returns csANTE.check_entry for the
    /// player's money and that ante.
    /// </summary>
    private bool _input_EntryMoney(int nNo, int nChLevel)
    {
        long nOrg = 0L;
        nOrg = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref nOrg);
        string strItem = string.Empty;
        // Without the true flag only active children are searched; because Show builds buttons
        // from the highest index down, these are the buttons created earlier in the same pass.
        foreach (ITEM_ANTI item_anti in this.ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>())
        {
            strItem = item_anti._szAntiMoney;
            long nAnte = 0L;
            int anteIdx = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref strItem);
            if (_pR_Info.csANTE.getAnte(_stInfo.nChLevel, anteIdx, ref nAnte) == nOrg)
            {
                return false;
            }
        }
        return _pR_Info.csANTE.check_entry(_stInfo.n64Money, nOrg);
    }

    /// <summary>
    /// Marks as default every button whose ante, worked out again from its text, equals
    /// nDefaulMoney, and saves it as the current selection. If no button matches, the previous
    /// selection stays.
    /// </summary>
    private void _set_Default(long nDefaulMoney)
    {
        string strItem = string.Empty;
        ITEM_ANTI[] componentsInChildren = this.ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            strItem = componentsInChildren[i]._szAntiMoney;
            long nAnte = 0L;
            int anteIdx = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref strItem);
            if (_pR_Info.csANTE.getAnte(_stInfo.nChLevel, anteIdx, ref nAnte) == nDefaulMoney)
            {
                componentsInChildren[i].set_Default(true);
                _nCurSelAnti = componentsInChildren[i]._nAntiMoney;
                _szCurSelAnti = componentsInChildren[i]._szAntiMoney;
            }
            else
            {
                componentsInChildren[i].set_Default(false);
            }
        }
    }

    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1f, 1f, 1f, blend);
    }

    private void Start()
    {
        // Mission is highlighted to match the starting value of _nCurSelRule, which is 1.
        SwitchTraditionOrMission(false);
        EnableWindow(false);
        SetUIText();
    }

    private void SwitchTraditionOrMission(bool bTradition)
    {
        if (bTradition)
        {
            // Tradition and mission use the same two sprite names with their roles swapped, so
            // exactly one of them shows as selected.
            ussTradition.spriteName = "b_makeblue";
            ussMission.spriteName = "b_blue_off";
        }
        else
        {
            ussTradition.spriteName = "b_blue_off";
            ussMission.spriteName = "b_makeblue";
        }
    }

    public void EnableWindow(bool onOff)
    {
        if (onOff)
        {
            base.transform.localPosition = new Vector3(orgX, orgY, -30f);
            // Depths 100 and 110 draw the ante list above the dialog panel while it is shown;
            // hiding sets them to -100 and -110.
            base.gameObject.GetComponent<UIPanel>().depth = 100;
            upAntiLIst.depth = 110;
            SetBlendWallScreen(0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            // Fades the backdrop alpha from 0 to 0.7 over 60 units of the animation manager.
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
            // The password field is cleared each time the dialog opens, so an earlier password is
            // never reused unseen.
            uiPassword.value = string.Empty;
        }
        else
        {
            base.transform.localPosition = new Vector3(orgX, orgY, orgZ);
            base.gameObject.GetComponent<UIPanel>().depth = -100;
            upAntiLIst.depth = -110;
        }
        base.gameObject.SetActive(onOff);
    }

    /// <summary>
    /// Stores the player info and room request for Show and OnOK, and sets the item flags from the
    /// enabled items in lItemList. Code 7 sets both the super-room flag and the lock flag.
    /// </summary>
    public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
    {
        _stInfo = pInfo;
        _pR_Info = pR_Info;
        _bUse_Lock = false;
        _bUse_AnteX2 = false;
        _bUse_AnteX3 = false;
        _bUse_AnteX5 = false;
        _bUse_SuperRoom = false;
        _bUse_IpBlock = false;
        for (int i = 0; i < _pR_Info.lItemList.Count; i++)
        {
            stITEM item = _pR_Info.lItemList[i];
            if ((item.nCode == 1) && item.bUse)
            {
                _bUse_Lock = true;
            }
            if ((item.nCode == 2) && item.bUse)
            {
                _bUse_AnteX2 = true;
            }
            if ((item.nCode == 5) && item.bUse)
            {
                _bUse_AnteX3 = true;
            }
            if ((item.nCode == 6) && item.bUse)
            {
                _bUse_AnteX5 = true;
            }
            if ((item.nCode == 7) && item.bUse)
            {
                _bUse_SuperRoom = true;
                _bUse_Lock = true;
            }
            if ((item.nCode == 11) && item.bUse)
            {
                _bUse_IpBlock = true;
            }
        }
    }

    public void SetUIText()
    {
        this.uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        this.uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        // Only game codes 2 and 13 set the tradition and mission labels, each from its own text
        // set; any other code leaves those two labels as they are.
        if (gPTBuffer.GAMECODE == 2)
        {
            this.uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
            this.uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
        }
        else if (gPTBuffer.GAMECODE == 13)
        {
            this.uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION_BIXA);
            this.uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
        }
        this.ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
        this.ulAnte.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
        this.ulRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
        this.ulMaxUser.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
        this.ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
    }

    /// <summary>
    /// Must follow set_Info, since it reads _stInfo and _pR_Info. It deletes the old buttons,
    /// builds one per ante index from highest to lowest, and chooses the default selection.
    /// </summary>
    public void Show()
    {
        int itemCount = 0;
        Transform transform = this.ugRoot.transform;
        Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>(true);
        // The loop stops before index 0 because GetComponentsInChildren also returns ugRoot's own
        // transform first, and that transform must not be destroyed. DestroyImmediate is used so
        // the old buttons are gone before _input_EntryMoney searches the grid.
        for (int i = componentsInChildren.Length - 1; i > 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(componentsInChildren[i].gameObject);
        }
        _pR_Info.csANTE.setLevel(_stInfo.nChLevel);
        int anteCount = 0;
        long maxAnte = 0L;
        // The default ante is read after setLevel, so it reflects the player's level.
        long defaultAnte = _pR_Info.csANTE.get_Default();
        // The platinum and non-platinum branches build the same buttons. On the enabled path, the
        // platinum branch fetches its label with GetComponentInChildren, which only finds an
        // active label, while the other branch takes the first of all labels.
        if (_stInfo.nPlatinum == 1)
        {
            int countRef = 0;
            anteCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref countRef);
            for (int k = anteCount - 1; k >= 0; k--)
            {
                if (this._input_EntryMoney(k, _stInfo.nChLevel))
                {
                    string anteText = string.Empty;
                    long ante = _pR_Info.csANTE.getAnte_char(k, ref anteText);
                    GameObject item = NGUITools.AddChild(this.ugRoot.gameObject, this.pfITEM);
                    item.name = "ITEM_ANTI" + anteText;
                    item.transform.parent = transform;
                    UILabel label = item.GetComponentInChildren<UILabel>();
                    // A zero ante shows the zero-ante text and hides the coin sprite.
                    if (ante == 0L)
                    {
                        label.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        goldSprite.enabled = false;
                    }
                    else
                    {
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        // Amounts under 100 show their own text with the silver sprite; 100 or
                        // more are divided by 100 for the gold sprite. For example, 2500 is passed
                        // as 25 to GetMoneyString.
                        if (ante < 100L)
                        {
                            label.text = anteText;
                            goldSprite.spriteName = "i_silver";
                        }
                        else
                        {
                            label.text = gPTBuffer.GetMoneyString(ante / 100L);
                            goldSprite.spriteName = "i_gold";
                        }
                    }
                    UIButtonMessage message = item.GetComponent<UIButtonMessage>();
                    message.target = base.gameObject;
                    ITEM_ANTI itemAnti = item.GetComponent<ITEM_ANTI>();
                    itemAnti._nAntiMoney = ante;
                    itemAnti._szAntiMoney = anteText;
                    // maxAnte only counts enabled buttons, so it stays 0 when no ante is
                    // selectable.
                    if (maxAnte < ante)
                    {
                        maxAnte = ante;
                    }
                    itemCount++;
                }
                else
                {
                    // A button that fails the check is still added and still reports clicks to
                    // this dialog, but it is greyed out and its UIButton is disabled.
                    string anteText = string.Empty;
                    long ante = _pR_Info.csANTE.getAnte_char(k, ref anteText);
                    GameObject item = NGUITools.AddChild(this.ugRoot.gameObject, this.pfITEM);
                    item.name = "ITEM_ANTI" + anteText;
                    item.transform.parent = transform;
                    UILabel[] labels = item.GetComponentsInChildren<UILabel>(true);
                    if (ante == 0L)
                    {
                        labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        goldSprite.enabled = false;
                        labels[0].color = Color.gray;
                        goldSprite.color = Color.gray;
                    }
                    else
                    {
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (ante < 100L)
                        {
                            labels[0].text = anteText;
                            goldSprite.spriteName = "i_silver";
                        }
                        else
                        {
                            labels[0].text = gPTBuffer.GetMoneyString(ante / 100L);
                            goldSprite.spriteName = "i_gold";
                        }
                        labels[0].color = Color.gray;
                        goldSprite.color = Color.gray;
                    }
                    UIButton button = item.GetComponent<UIButton>();
                    button.isEnabled = false;
                    UIButtonMessage message = item.GetComponent<UIButtonMessage>();
                    message.target = base.gameObject;
                    ITEM_ANTI itemAnti = item.GetComponent<ITEM_ANTI>();
                    itemAnti._nAntiMoney = ante;
                    itemAnti._szAntiMoney = anteText;
                    itemCount++;
                }
            }
            // Default choice: a player with no money gets the 0 ante; otherwise, if there is no
            // default or it is above the highest selectable ante, the highest selectable ante is
            // used; otherwise the default is used. For example, a default of 1000 with a highest
            // selectable ante of 500 selects 500.
            if (gPTBuffer.stMyInfo.n64Money == 0L)
            {
                _set_Default(0L);
            }
            else if ((defaultAnte == 0L) || (maxAnte < defaultAnte))
            {
                _set_Default(maxAnte);
            }
            else
            {
                _set_Default(defaultAnte);
            }
        }
        else
        {
            int countRef = 0;
            anteCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref countRef);
            for (int m = anteCount - 1; m >= 0; m--)
            {
                if (this._input_EntryMoney(m, _stInfo.nChLevel))
                {
                    string anteText = string.Empty;
                    long ante = _pR_Info.csANTE.getAnte_char(m, ref anteText);
                    GameObject item = NGUITools.AddChild(this.ugRoot.gameObject, this.pfITEM);
                    item.name = "ITEM_ANTI" + anteText;
                    item.transform.parent = transform;
                    UILabel[] labels = item.GetComponentsInChildren<UILabel>(true);
                    if (ante == 0L)
                    {
                        labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        goldSprite.enabled = false;
                    }
                    else
                    {
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (ante < 100L)
                        {
                            labels[0].text = anteText;
                            goldSprite.spriteName = "i_silver";
                        }
                        else
                        {
                            labels[0].text = gPTBuffer.GetMoneyString(ante / 100L);
                            goldSprite.spriteName = "i_gold";
                        }
                    }
                    UIButtonMessage message = item.GetComponent<UIButtonMessage>();
                    message.target = base.gameObject;
                    ITEM_ANTI itemAnti = item.GetComponent<ITEM_ANTI>();
                    itemAnti._nAntiMoney = ante;
                    itemAnti._szAntiMoney = anteText;
                    if (maxAnte < ante)
                    {
                        maxAnte = ante;
                    }
                    itemCount++;
                }
                else
                {
                    string anteText = string.Empty;
                    long ante = _pR_Info.csANTE.getAnte_char(m, ref anteText);
                    GameObject item = NGUITools.AddChild(this.ugRoot.gameObject, this.pfITEM);
                    item.name = "ITEM_ANTI" + anteText;
                    item.transform.parent = transform;
                    UILabel[] labels = item.GetComponentsInChildren<UILabel>(true);
                    if (ante == 0L)
                    {
                        labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        goldSprite.enabled = false;
                        labels[0].color = Color.gray;
                        goldSprite.color = Color.gray;
                    }
                    else
                    {
                        UISprite goldSprite = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        if (ante < 100L)
                        {
                            labels[0].text = anteText;
                            goldSprite.spriteName = "i_silver";
                        }
                        else
                        {
                            labels[0].text = gPTBuffer.GetMoneyString(ante / 100L);
                            goldSprite.spriteName = "i_gold";
                        }
                        labels[0].color = Color.gray;
                        goldSprite.color = Color.gray;
                    }
                    UIButton button = item.GetComponent<UIButton>();
                    button.isEnabled = false;
                    UIButtonMessage message = item.GetComponent<UIButtonMessage>();
                    message.target = base.gameObject;
                    ITEM_ANTI itemAnti = item.GetComponent<ITEM_ANTI>();
                    itemAnti._nAntiMoney = ante;
                    itemAnti._szAntiMoney = anteText;
                    itemCount++;
                }
            }
            if (gPTBuffer.stMyInfo.n64Money == 0L)
            {
                _set_Default(0L);
            }
            else if ((defaultAnte == 0L) || (maxAnte < defaultAnte))
            {
                _set_Default(maxAnte);
            }
            else
            {
                _set_Default(defaultAnte);
            }
        }
        // The grid is repositioned at once and flagged again, so the new buttons are laid out.
        this.ugRoot.Reposition();
        this.ugRoot.repositionNow = true;
        // Each Show resets the rule to mission, even if tradition was chosen before.
        _nCurSelRule = 1;
        SwitchTraditionOrMission(false);
    }
}
