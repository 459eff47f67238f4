/*
 * Runs a Unity/NGUI dialog in which the player picks an amount of gold to gift to another user,
 * then hands that amount to PANEL_GiftGoldConfirm. A caller opens it with EnableWindow(true) and
 * then Set_Info, which after a short coroutine delay loads a comma list of preset amounts into the
 * quick-add buttons and picks guide text from the gift rules held in gPTBuffer. Each quick-add
 * button raises the pending amount in _nGiftGold, capped by the player's gold and then by Limit,
 * which also rounds down to hundreds. OnOk checks the amount against the player's gold before
 * opening the confirmation panel or offering a trip to the shop. While the dialog is visible,
 * Update casts rays through two fixed screen points to keep two number rollers aligned.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class PANEL_SetGiftGold : MonoBehaviour
{
    // This is a static value that holds this class instance.
    public static PANEL_SetGiftGold Instance;
    /// <summary>
    /// Mode 1 turns off the roller handling in Update; EnableWindow sets the same depth whatever
    /// the mode.
    /// </summary>
    public int nUIMode;

    public UIButton ubOk;
    public UIButton ubCancel;

    public UIPanel upNumList;
    public UIPanel upZeroList;
    public UIGrid ugNumList;
    public UIGrid ugZeroList;
    public UIScrollView usvNumList;
    public UIScrollView usvZeroList;

    public UIPanel upBtnList;
    public UIGrid ugBtnList;
    public GameObject pfBtnItem;


    public UILabel ulTitle;
    public UILabel ulOk;
    public UILabel ulCancel;
    public UILabel ulToId;
    public UILabel ulToIdText;
    public UILabel ulCurGold;
    public UILabel ulCurGoldText;
    public UILabel ulGiftGoldInfo;
    public UILabel lbGiftGold;

    public UISprite sprWScreen;

    public GameObject objUIRoll;
    public GameObject objUIBtn;

    public UISprite uSGold;

    private string _szToId;
    private string _szToNick;
    /// <summary>
    /// Pending gift amount: EnableWindow and Set_Info reset it to 0, the quick-add buttons and
    /// Set_BtnSelection raise or replace it, and OnOk passes it on.
    /// </summary>
    private long _nGiftGold;
    /// <summary>
    /// Number of the roller item under the ray when a drag ends, written by RepositionNum and
    /// RepositionZero respectively.
    /// </summary>
    private long _nCurNum;
    private long _nCurZero;
    /// <summary>
    /// Tracks the state set by EnableWindow; Update does nothing while it is false.
    /// </summary>
    bool bVisiable;

    public RollNumberItem[] rollNum1;
    public RollNumberItem[] rollNum2;
    public RollNumberItem[] rollNum3;
    public RollNumberItem[] rollZero1;
    public RollNumberItem[] rollZero2;
    public RollNumberItem[] rollZero3;

    public UILabel lbSetMoney;
    public UILabel lbBtn1, lbBtn2, lbBtn3, lbBtn4, lbBtn5, lbBtn7, lbBtnCancel;

    public UISprite sprBtnGoldMark1, sprBtnGoldMark2, sprBtnGoldMark3, sprBtnGoldMark4, sprBtnGoldMark5, sprBtnGoldMark7, sprSetGoldMark;

    /// <summary>
    /// Amounts added by OnBtn1 to OnBtn5 and OnBtn7, filled from the six list entries in
    /// SetBtnMoney; OnBtn6 resets to zero and has no amount.
    /// </summary>
    public long nBtnMoney1, nBtnMoney2, nBtnMoney3, nBtnMoney4, nBtnMoney5, nBtnMoney7;

    public UISprite sprInfo;

    private void Awake()
    {
        // A second copy running Awake later would overwrite this reference.
        Instance = this;
    }

    void Start()
    {
        SetUIText();
        // Starts hidden, so the dialog only appears once a caller uses EnableWindow(true).
        EnableWindow(false);
    }

    void Update()
    {
        if (!bVisiable) return;

        if (nUIMode == 1) return;

        // The rays run every frame so roller items that pass the reference points can be recentred
        // while the user drags.
        ShotRay1();
        ShotRay2();

        // Delegates compare equal when target and method match, so the callback is assigned again
        // only if something else has replaced it.
        if (usvNumList.onDragFinished != new UIScrollView.OnDragFinished(this.onDragEndNum))
            usvNumList.onDragFinished = new UIScrollView.OnDragFinished(this.onDragEndNum);

        if (usvZeroList.onDragFinished != new UIScrollView.OnDragFinished(this.onDragEndZero))
            usvZeroList.onDragFinished = new UIScrollView.OnDragFinished(this.onDragEndZero);
    }
    /// <summary>
    /// Fills the quick-add buttons from a comma list, where entry k maps to button k for the first
    /// five and the sixth maps to button 7. It then builds the guide text and enables OK only when
    /// no entry was empty.
    /// </summary>
    public void SetBtnMoney(string szMoneyList)
    {
        string szInfo = string.Empty;
        int nIndex = 0;
        bool bEnable = true;
        // An empty entry, such as from ",," or a trailing comma, clears bEnable. Entries past the
        // sixth are ignored, and buttons without an entry keep their earlier amounts.
        string[] sSplit = szMoneyList.Split(',');
        for (int k = 0; k < sSplit.Length; k++)
        {
            nIndex = k + 1;
            switch (nIndex)
            {
                case 1:
                    if (sSplit[k] != string.Empty)
                    {
                        // Convert.ToInt64 throws a FormatException for text that is not a whole
                        // number, which stops the rest of this method.
                        nBtnMoney1 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney1, lbBtn1, sprBtnGoldMark1, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
                case 2:
                    if (sSplit[k] != string.Empty)
                    {
                        nBtnMoney2 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney2, lbBtn2, sprBtnGoldMark2, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
                case 3:
                    if (sSplit[k] != string.Empty)
                    {
                        nBtnMoney3 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney3, lbBtn3, sprBtnGoldMark3, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
                case 4:
                    if (sSplit[k] != string.Empty)
                    {
                        nBtnMoney4 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney4, lbBtn4, sprBtnGoldMark4, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
                case 5:
                    if (sSplit[k] != string.Empty)
                    {
                        nBtnMoney5 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney5, lbBtn5, sprBtnGoldMark5, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
                case 6:
                    if (sSplit[k] != string.Empty)
                    {
                        nBtnMoney7 = Convert.ToInt64(sSplit[k]);
                        gPTBuffer.SetGold(nBtnMoney7, lbBtn7, sprBtnGoldMark7, GOLD_SORT.CENTER);
                    }
                    else
                        bEnable = false;
                    break;
            }
        }

        string strInfo;
        // The text is chosen from two tests: nTIMELIMIT at or above 100000, and whether the fee
        // value is zero. For example, 100000 with fee 25 picks the limit text, and 3 with fee 0
        // picks the no-fee text with a count.
        if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT >= 100000 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER != 0)
        {
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXTLIMIT);
            strInfo = strInfo.Replace("@money",  gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
            // The fee is divided by 1000 for display, so 25 becomes "0.025".
            strInfo = strInfo.Replace("@fee", (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER / 1000f).ToString());
        }

        else
            if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT >= 100000 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER == 0)
        {
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXTNO);
            strInfo = strInfo.Replace("@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
        }
        else
                if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT < 100000 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER == 0)
        {
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXTNOFEE);
            strInfo = strInfo.Replace("@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
            strInfo = strInfo.Replace("@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString());
        }
        else
        {
            // Reached only when nTIMELIMIT is below 100000 and the fee is nonzero, so the money,
            // count and fee are all filled in.
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXT);
            // This branch formats the amount limit the same way as the other branches.
            strInfo = strInfo.Replace("@money",  gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
            strInfo = strInfo.Replace("@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString());
            strInfo = strInfo.Replace("@fee", (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER / 1000f).ToString());
        }

        // An empty entry replaces the guide text with an error and greys out the button that owns
        // the OK label.
        if (bEnable)
        {
            ulGiftGoldInfo.text = strInfo;
            ulOk.transform.parent.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            ulGiftGoldInfo.text = LTEXTUI.get(LTEXTUIIDX.ERR_TEXT_1);
            ulOk.transform.parent.GetComponent<UIButton>().isEnabled = false;
        }

        // Puts the info sprite 5 units left of the label's scaled half-width from its centre. For
        // example, x 0, width 400 and scale 1 give -205, which is the left edge if the label is
        // centred.
        sprInfo.transform.localPosition = new Vector3(ulGiftGoldInfo.transform.localPosition.x - ulGiftGoldInfo.width * ulGiftGoldInfo.transform.localScale.x / 2 - 5, sprInfo.transform.localPosition.y);

    }

    /// <summary>
    /// Casts a ray through a point on the number roller, designed at 960x640 and scaled to the
    /// user's screen setting, and passes every collider it hits to RepositionNum.
    /// </summary>
    void ShotRay1(bool bDragEnd = false)
    {
        float x = 562;
        // Drag end uses a point 21 units lower (370) than the per-frame check (391).
        float y = (bDragEnd == true) ? 370 : 391;
        // For example, a 1920x1280 setting turns 562,391 into 1124,782.
        x *= (((float)ScreenSet.nUserScreenSetX / 960));
        y *= (((float)ScreenSet.nUserScreenSetY / 640));
        Vector3 v3HitPoint = new Vector3(x, y, -1000f);

        Ray ray = UICamera.currentCamera.ScreenPointToRay(v3HitPoint);
        // RaycastAll returns every collider on the ray, not just the nearest, so overlapping items
        // are all processed.
        RaycastHit[] rIt = Physics.RaycastAll(ray);
        for (int k = 0; k < rIt.Length; k++)
        {
            RepositionNum(rIt[k].collider.gameObject, bDragEnd);
        }
    }

    /// <summary>
    /// Same as ShotRay1, but for the zero roller at x 730 and passing hits to RepositionZero.
    /// </summary>
    void ShotRay2(bool bDragEnd = false)
    {
        float x = 730;
        float y = (bDragEnd == true) ? 370 : 391;
        x *= (((float)ScreenSet.nUserScreenSetX / 960));
        y *= (((float)ScreenSet.nUserScreenSetY / 640));
        Vector3 v3HitPoint = new Vector3(x, y, -1000f);

        Ray ray = UICamera.currentCamera.ScreenPointToRay(v3HitPoint);
        RaycastHit[] rIt = Physics.RaycastAll(ray);
        for (int k = 0; k < rIt.Length; k++)
        {
            RepositionZero(rIt[k].collider.gameObject, bDragEnd);
        }
    }

    /// <summary>
    /// With bCentering, it snaps the hit item and records its number. Otherwise, when item 3 of set
    /// 0 or item 7 of set 2 reaches the reference point, it recentres rollNum2 on index 3 or 6.
    /// </summary>
    void RepositionNum(GameObject obj, bool bCentering = false)
    {
        RollNumberItem scrItem = obj.GetComponent<RollNumberItem>();
        // Colliders without a RollNumberItem are skipped.
        if (scrItem == null) return;

        if (bCentering == true)
        {
            scrItem.Set_Center(false);
            _nCurNum = scrItem.nNumber;
        }
        else
        {
            if (scrItem.nNumber == 3 && scrItem.nSetNumber == 0)
                rollNum2[3].Set_Center(true);
            if (scrItem.nNumber == 7 && scrItem.nSetNumber == 2)
                rollNum2[6].Set_Center(true);
        }
    }

    /// <summary>
    /// Works like RepositionNum for the zero roller: the items numbered 1000 in set 0 and 100000 in
    /// set 2 recentre rollZero2 on index 3 and 4.
    /// </summary>
    void RepositionZero(GameObject obj, bool bCentering = false)
    {
        RollNumberItem scrItem = obj.GetComponent<RollNumberItem>();
        if (scrItem == null) return;

        if (bCentering == true)
        {
            scrItem.Set_Center(false);
            _nCurZero = scrItem.nNumber;
        }
        else
        {
            if (scrItem.nNumber == 1000 && scrItem.nSetNumber == 0)
                rollZero2[3].Set_Center(true);
            if (scrItem.nNumber == 100000 && scrItem.nSetNumber == 2)
                rollZero2[4].Set_Center(true);
        }
    }

    /// <summary>
    /// Registered by Update as the scroll view's drag-finished callback, so the lower reference
    /// point is checked once the drag stops.
    /// </summary>
    void onDragEndNum()
    {
        ShotRay1(true);
    }

    void onDragEndZero()
    {
        ShotRay2(true);
    }

    void SetUIText()
    {
        ulTitle.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_GIFT);
        ulOk.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_SEND);
        ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        ulToIdText.text = LTEXTUI.get(LTEXTUIIDX.SETGIFTGOLD_TOIDTEXT);
        ulCurGoldText.text = LTEXTUI.get(LTEXTUIIDX.SETGIFTGOLD_GOLDTEXT);
        lbBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_RESET);
        lbGiftGold.text = LTEXTUI.get(LTEXTUIIDX.SETGIFTGOLD_GIFTTEXT);
        
    }

    /// <summary>
    /// Shows or hides the dialog. Both ways, it clears the pending amount and its label so a
    /// reopened dialog starts at zero.
    /// </summary>
    public void EnableWindow(bool onOff)
    {
        this.gameObject.SetActive(onOff);
        _nGiftGold = 0;
        lbSetMoney.text = "0";

        if (onOff)
        {
            if (nUIMode == 0)
                this.gameObject.GetComponent<UIPanel>().depth = 330;
            else
                this.gameObject.GetComponent<UIPanel>().depth = 330;
            // The backdrop starts at alpha 0 and is handed to AniTickMgrMain for a blend between 0
            // and 0.7.
            SetBlendWallScreen(0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
        }
        else
        {
            // A hidden panel is pushed to depth -100, below other panels.
            this.gameObject.GetComponent<UIPanel>().depth = -100;
        }

        // Set last, so Update only starts its roller work once the rest of the state is in place.
        bVisiable = onOff;
    }

    void RollerReset()
    {
    }

    public bool Get_IsVisible()
    {
        return this.bVisiable;
    }

    void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1f, 1f, 1f, blend);
    }

    /// <summary>
    /// Stores the recipient, shows the nickname and the player's current gold, then loads the
    /// preset amounts through the setMoney coroutine.
    /// </summary>
    public void Set_Info(string szToId, string szToNick, string szSetMoney)
    {
        _szToId = szToId;
        _szToNick = szToNick;
        ulToId.text = szToNick;
        ulCurGold.color = Color.white;
        gPTBuffer.SetGold(gPTBuffer.nCommonRefUserGold, ulCurGold, uSGold, GOLD_SORT.CENTER);

        _nGiftGold = 0;
        // Unity will not start a coroutine on an inactive GameObject, so EnableWindow(true) must
        // run before this. Starting it by name also lets it be stopped by name.
        StartCoroutine("setMoney", szSetMoney);
    }

    IEnumerator setMoney(string szSetMoney)
    {
        // SetBtnMoney runs 0.1 seconds later, not in the same frame.
        yield return new WaitForSeconds(0.1f);

        SetBtnMoney(szSetMoney);
        // Places the gold mark from the label's current width before SetGold updates it. For
        // example, x 100 and width 60 give 100 + 60 * 0.7 / 2 = 121.
        sprSetGoldMark.transform.localPosition = new Vector3(lbSetMoney.transform.localPosition.x + lbSetMoney.width * 0.7f / 2, sprSetGoldMark.transform.localPosition.y);
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }

    /// <summary>
    /// Rebuilds the selectable amount buttons from szITEMARRAY, selects the first one, sets the
    /// guide text and lays out the grid.
    /// </summary>
    void UpdateBtnItem()
    {
        RollNumberItem[] item = ugBtnList.GetComponentsInChildren<RollNumberItem>(true);
        for(int k = 0; k < item.Length; k++)
            DestroyImmediate(item[k].gameObject);

        string szGiftMoneyList = gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY;
        string[] sSplit = szGiftMoneyList.Split(',');
        int nStartMoney = 0;

        for (int i = 0; i < sSplit.Length; i++)
        {
            GameObject objBtnItem = NGUITools.AddChild(ugBtnList.gameObject, pfBtnItem);
            objBtnItem.GetComponent<UIDragScrollView>().scrollView = ugBtnList.GetComponent<UIScrollView>();
            // Button clicks are sent to this panel, where OnSelectItem takes the clicked item's
            // number.
            objBtnItem.GetComponent<UIButtonMessage>().target = this.gameObject;

            RollNumberItem scrItem = objBtnItem.GetComponent<RollNumberItem>();
            // int.Parse throws on an empty or non-numeric entry, so the list must hold whole
            // numbers only.
            scrItem.nNumber = int.Parse(sSplit[i]);
            objBtnItem.GetComponentInChildren<UILabel>().text = gPTBuffer.GetMoneyString(scrItem.nNumber);

            if (i == 0) 
                nStartMoney = scrItem.nNumber;
        }
        Set_BtnSelection(nStartMoney);

        string strInfo;
        // An amount limit of -1 picks the limit text and leaves out the count.
        if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT == -1)
        {           
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXTLIMIT);
            strInfo = strInfo.Replace("@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
        }
        else
        {
            strInfo = LTEXTUI.get(LTEXTUIIDX.GOLDGIFT_GUIDETEXT);
            strInfo = strInfo.Replace("@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
            strInfo = strInfo.Replace("@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString());
        }
        ulGiftGoldInfo.text = strInfo;

        ugBtnList.Reposition();
    }

    /// <summary>
    /// Highlights every item whose number equals nGold and makes it the pending amount; if none
    /// match, _nGiftGold stays as it was.
    /// </summary>
    void Set_BtnSelection(int nGold)
    {
        RollNumberItem[] item = ugBtnList.GetComponentsInChildren<RollNumberItem>(true);
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].nNumber == nGold)
            {
                item[i].GetComponentInChildren<UISprite>().spriteName = "b_makeblue";
                _nGiftGold = nGold;
            }
            else
            {
                item[i].GetComponentInChildren<UISprite>().spriteName = "b_blue_off";
            }
        }
    }

    public void OnCancel()
    {
        EnableWindow(false);
    }

    public void OnOk()
    {
        // The check uses the cached gPTBuffer.nCommonRefUserGold, the same value the buttons cap
        // against.
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold)
        {
            // Set_MoveShop is named as the callback that receives the user's answer on this
            // GameObject.
            PANEL_QAWithPointer.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_ENOUGH_GOLD_MOVESHOP),
                this.gameObject, "Set_MoveShop");
            return;
        }

        // The confirmation panel is shown first and then given the recipient and amount.
        PANEL_GiftGoldConfirm.Instance.EnableWindow(true);
        PANEL_GiftGoldConfirm.Instance.Set_Info(_szToId, _szToNick, _nGiftGold);
    }

    public void Set_MoveShop(bool bOk)
    {
        if (bOk == false) return;
        // Only the home and friends scenes react; the friends scene sets freeAllinFlag and returns
        // home rather than opening the shop directly.
        if (Application.loadedLevelName.Equals("SCMainHome"))
        {
            MainHomeMenu.Instance.OnChangeShopScene();
        }
        else if (Application.loadedLevelName.Equals("SCFriends"))
        {
            gPTBuffer.freeAllinFlag = true;
            FriendsSocketProcess.Instance.GotoSceneMainHome();
        }
    }

    public void OnSelectItem(GameObject obj)
    {
        Set_BtnSelection(obj.GetComponentInChildren<RollNumberItem>().nNumber);
    }

    public void OnBtn1()
    {
        // If adding the button amount exceeds the player's gold, it jumps to all of the player's
        // gold. For example, gold 5,250, pending 5,000 and button 1,000 give 5,250, which Limit
        // then makes 5,200.
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney1) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney1;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn2()
    {
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney2) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney2;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn3()
    {
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney3) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney3;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn4()
    {
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney4) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney4;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn5()
    {
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney5) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney5;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn7()
    {
        if (gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney7) _nGiftGold = gPTBuffer.nCommonRefUserGold;
        else _nGiftGold += nBtnMoney7;
        Limit();
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }
    public void OnBtn6()
    {
        // Clears the pending amount without calling Limit, since zero already meets it.
        _nGiftGold = 0;
        gPTBuffer.SetGold(_nGiftGold, lbSetMoney, sprSetGoldMark, GOLD_SORT.CENTER);
    }

    /// <summary>
    /// Rounds the pending amount down to a multiple of 100 and caps it, treating nAMOUNTLIMIT as a
    /// count of hundreds. For example, limit 500 and 73,450 give 734 &gt; 500, so the result is
    /// 50,000; 4,250 gives 4,200.
    /// </summary>
    public void Limit()
    {
        _nGiftGold = _nGiftGold / 100;
        if (_nGiftGold > gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT)
            _nGiftGold = gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT * 100;

        else _nGiftGold = _nGiftGold*100;
    }

    /// <summary>
    /// Formats amounts above one billion or one million as a truncated whole count with a word
    /// chosen by curLanguage (0 picks the English words). For example, 2,500,000 gives "2 Million";
    /// exactly 1,000,000 is not above the bound and falls through to GetMoneyString.
    /// </summary>
    string GetMoneyLimit(int money)
    {
        string szMoney = string.Empty;

        if (money > 1000000000)
        {
            szMoney = string.Format((money / 1000000000).ToString() + ((int)gPTBuffer.curLanguage == 0 ? " Billion" : " Milyar"));
        }
        else if (money > 1000000)
        {
            szMoney = string.Format((money / 1000000).ToString() + ((int)gPTBuffer.curLanguage == 0 ? " Million" : " Juta"));
        }
        else
        {
            szMoney = gPTBuffer.GetMoneyString(money);
        }

        return szMoney;
    }
}
