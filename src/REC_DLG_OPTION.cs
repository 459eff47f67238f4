/*
 * Lets the player change three match settings, stake, time limit and rewind count, by picking one
 * button per row. SetStartOption fills the rows from the option lists and records the starting
 * indices; the three click handlers track a new index per row by disabling the pressed button and
 * re-enabling the others. OnOK compares the indices with the starting ones and sends an
 * S_OPTION_CHANGE only if any differ, then hides the dialog, while OnCancel just hides it. A black
 * backdrop fades in per frame while the dialog is active.
 */
using UnityEngine;


public class REC_DLG_OPTION : MonoBehaviour {
    public UISprite _sprWallScreen;
    float _fWallScreenAlpha;

    public UIButton[] Option_Ante;
    public UIButton[] Option_Time;
    public UIButton[] Option_Rewind;
    public UISprite[] _sprAnteGold;

    public UILabel _lbTitle1;
    public UILabel _lbTitle2;
    public UILabel _lbTitle3;
    public UILabel _lbTitle_Title;

    public UILabel _OK;
    public UILabel _CanCel;

    public stMATCHOPTION _stOption = new stMATCHOPTION();

    /// <summary>
    /// Indices chosen when the dialog was set up; OnOK compares the _n values against these to
    /// decide whether to send.
    /// </summary>
    public int _OldAnte = -1;
    public int _OldTime = -1;
    public int _OldRewind = -1;

    /// <summary>
    /// Current indices into the option lists, not the values themselves; -1 until SetStartOption
    /// runs.
    /// </summary>
    public int _nAnte = -1;
    public int _nTime = -1;
    public int _nRewind = -1;

    public static REC_DLG_OPTION Instance = null;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The dialog starts hidden.
        gameObject.SetActive(false);
        SetText();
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

    void Update()
    {
        // The fade checks this object's own active state, since the dialog object is the panel.
        if (_fWallScreenAlpha <= 0.5f && gameObject.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;
            SetWallScreenAlpha(_fWallScreenAlpha);
        }
    }

    public void SetStartOption(stMATCHOPTION stOption)
    {
        SetText();

        _stOption = stOption;

        // A zero first stake is dropped from the list, so the selection index moves down by one:
        // with stakes [0, 100, 500] and nSEL 2 the list becomes [100, 500] and _nAnte 1. If nSEL
        // was 0 the zero stake itself was selected and _nAnte becomes -1, which OnOK handles.
        if (_stOption.stBET.lMONEY[0].nHIMONEY == 0 && _stOption.stBET.lMONEY[0].nLOMONEY == 0)
        {
            _stOption.stBET.lMONEY.RemoveAt(0);
            _nAnte = stOption.stBET.nSEL - 1;
        }
        else
        {
            _nAnte = stOption.stBET.nSEL;
        }

        _nRewind = stOption.stRETURNCNT.nSEL;
        _nTime = stOption.stLIMITTIME.nSEL;

        _OldAnte = _nAnte;
        _OldRewind = _nRewind;
        _OldTime = _nTime;

        // Buttons past the end of the shortened list are hidden together with their icon; the rest
        // show their amount.
        for (int i = 0; i < Option_Ante.Length; i++)
        {
            if (i >= stOption.stBET.lMONEY.Count)
            {
                Option_Ante[i].gameObject.SetActive(false);
                _sprAnteGold[i].enabled = false;
            }
            else
            {
                UILabel[] labels = Option_Ante[i].GetComponentsInChildren<UILabel>(true);
                stSR_MONEY temp = stOption.stBET.lMONEY[i];
                long nSumOfMoney = FUNCTION.__INT64(temp.nHIMONEY, temp.nLOMONEY);
                // A zero amount shows the free-money text with no icon; 100 units or more show as
                // gold (1500 shows 15), smaller amounts as silver (50 shows 50).
                if (nSumOfMoney == 0)
                {
                    labels[0].text = GTEXT.get(GTEXTIDX.T_B_FREEMONEY);
                    _sprAnteGold[i].enabled = false;
                }
                else
                {
                    if (GetMarkType(nSumOfMoney) == "S_GOLD")
                    {
                        labels[0].text = FUNCTION.int_2_char((long)(nSumOfMoney * 0.01), false, false);
                        labels[0].color = new Color(237.0f / 255.0f, 190.0f / 255.0f, 0 / 255.0f, 255.0f);
                        _sprAnteGold[i].spriteName = "S_GOLD";
                    }
                    else
                    {
                        labels[0].text = ((int)(nSumOfMoney % 100)).ToString();
                        labels[0].color = new Color(1.0f, 1.0f, 1.0f, 255.0f);
                        _sprAnteGold[i].spriteName = "S_SILVER";
                    }
                    _sprAnteGold[i].enabled = true;
                }
                // The icon sits half the label's scaled width to the right of the label's
                // position.
                _sprAnteGold[i].transform.localPosition = new Vector3(labels[0].transform.localPosition.x + labels[0].width * labels[0].transform.localScale.x / 2,
                                                                labels[0].transform.localPosition.y, 0);

                if (GameMain._nIsVirtualRoom == 1)  // 연습방
                {
                    // In this mode every listed stake button looks enabled but its collider is
                    // off, so none can be clicked.
                    Option_Ante[i].gameObject.SetActive(true);
                    Option_Ante[i].isEnabled = true;
                    Option_Ante[i].GetComponent<BoxCollider>().enabled = false;
                    _sprAnteGold[i].spriteName = "K_0GOLD";
                }
                else
                {
                    // The current choice is shown as a disabled button; the others are enabled,
                    // but zero-stake buttons lose their collider so they cannot be picked.
                    if (_nAnte == i)
                    {
                        Option_Ante[i].isEnabled = false;
                    }
                    else
                    {
                        Option_Ante[i].gameObject.SetActive(true);
                        Option_Ante[i].isEnabled = true;

                        if (stOption.stBET.lMONEY[i].nHIMONEY == 0 && stOption.stBET.lMONEY[i].nLOMONEY == 0)
                        {
                            Option_Ante[i].GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                }
            }
        }

        // Time and rewind rows follow the same rule: hide extra buttons, label the rest with nDATA
        // and disable the selected one.
        for (int i = 0; i < Option_Time.Length; i++)
        {
            if (i >= stOption.stLIMITTIME.lTIME.Count)
            {
                Option_Time[i].gameObject.SetActive(false);
            }
            else
            {
                UILabel[] labels = Option_Time[i].GetComponentsInChildren<UILabel>(true);
                labels[0].text = stOption.stLIMITTIME.lTIME[i].nDATA.ToString();
                if (stOption.stLIMITTIME.nSEL == i)
                {
                    Option_Time[i].isEnabled = false;
                }
                else
                {
                    Option_Time[i].gameObject.SetActive(true);
                    Option_Time[i].isEnabled = true;
                }
            }
        }

        for (int i = 0; i < Option_Rewind.Length; i++)
        {
            if (i >= stOption.stRETURNCNT.lCNT.Count)
            {
                Option_Rewind[i].gameObject.SetActive(false);
            }
            else
            {
                UILabel[] labels = Option_Rewind[i].GetComponentsInChildren<UILabel>(true);
                labels[0].text = stOption.stRETURNCNT.lCNT[i].nDATA.ToString();
                if (stOption.stRETURNCNT.nSEL == i)
                {
                    Option_Rewind[i].isEnabled = false;
                }
                else
                {
                    Option_Rewind[i].gameObject.SetActive(true);
                    Option_Rewind[i].isEnabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Handlers receive the pressed button object; comparing its UIButton with each entry finds its
    /// index.
    /// </summary>
    public void OnAnteOption(GameObject obj)
    {
        UIButton ctn = obj.GetComponent<UIButton>();
        for (int i = 0; i < Option_Ante.Length; i++)
        {
            if (i >= _stOption.stBET.lMONEY.Count)
            {
                Option_Ante[i].gameObject.SetActive(false);
                _sprAnteGold[i].enabled = false;
            }
            else
            {
                if(Option_Ante[i] == ctn)
                {
                    Option_Ante[i].isEnabled = false;
                    _nAnte = i;
                }
                else
                {
                    // Buttons labelled with the free-money text are left as they are, so a zero
                    // stake is never re-enabled here.
                    if (Option_Ante[i].GetComponentInChildren<UILabel>().text != GTEXT.get(GTEXTIDX.T_B_FREEMONEY))
                    {
                        Option_Ante[i].gameObject.SetActive(true);
                        Option_Ante[i].isEnabled = true;
                    }
                }
            }
        }
    }

    public void OnTimeOption(GameObject obj)
    {
        UIButton ctn = obj.GetComponent<UIButton>();
        for (int i = 0; i < Option_Time.Length; i++)
        {
            if (i >= _stOption.stLIMITTIME.lTIME.Count)
            {
                Option_Time[i].gameObject.SetActive(false);
            }
            else
            {
                if (Option_Time[i] == ctn)
                {
                    Option_Time[i].isEnabled = false;
                    _nTime = i;
                }
                else
                {
                    Option_Time[i].gameObject.SetActive(true);
                    Option_Time[i].isEnabled = true;
                }
            }
        }
    }

    public void OnRewindCntOption(GameObject obj)
    {
        UIButton ctn = obj.GetComponent<UIButton>();
        for (int i = 0; i < Option_Rewind.Length; i++)
        {
            if (i >= _stOption.stRETURNCNT.lCNT.Count)
            {
                Option_Rewind[i].gameObject.SetActive(false);
            }
            else
            {
                if (Option_Rewind[i] == ctn)
                {
                    Option_Rewind[i].isEnabled = false;
                    _nRewind = i;
                }
                else
                {
                    Option_Rewind[i].gameObject.SetActive(true);
                    Option_Rewind[i].isEnabled = true;
                }
            }
        }
    }

    public void OnOK()
    {
        S_OPTION_CHANGE _Send = new S_OPTION_CHANGE();

        // Nothing is sent when all three indices match their starting values; the dialog still
        // closes.
        if (_nTime != _OldTime || _nRewind != _OldRewind || _nAnte != _OldAnte)
        {
            _Send.nSERIAL = 0;
            _Send.stOPTION.nHELP = 1;
            _Send.stOPTION.nTIMECNT = 3;
            // Indices are mapped back through the option lists to the actual values that are sent.
            _Send.stOPTION.nTIME = _stOption.stLIMITTIME.lTIME[_nTime].nDATA;
            _Send.stOPTION.nREWIND = _stOption.stRETURNCNT.lCNT[_nRewind].nDATA;
            // A negative stake index means the removed zero stake is still the choice.
            _Send.stOPTION.nMONEY_H = _nAnte < 0 ? 0 : _stOption.stBET.lMONEY[_nAnte].nHIMONEY;
            _Send.stOPTION.nMONEY_L = _nAnte < 0 ? 0 : _stOption.stBET.lMONEY[_nAnte].nLOMONEY;

            _Send.send();
        }

        gameObject.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    public void OnCancel()
    {
        gameObject.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    /// <summary>
    /// Amounts of 100 or more count as gold and smaller ones as silver: 99 gives S_SILVER, 100
    /// gives S_GOLD.
    /// </summary>
    public string GetMarkType(long lMoney)
    {
        if (lMoney >= 100)
            return "S_GOLD";
        else
            return "S_SILVER";
    }

    /// <summary>
    /// Called from Start and again on each SetStartOption, so the labels are filled every time the
    /// dialog is set up.
    /// </summary>
    public void SetText()
    {
        _OK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        _CanCel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

        _lbTitle1.text = GTEXT.get(GTEXTIDX.T_D_TAKE_MONEY);
        _lbTitle2.text = GTEXT.get(GTEXTIDX.T_D_GAME_TIME);
        _lbTitle3.text = GTEXT.get(GTEXTIDX.T_D_RETURN_CNT);

        _lbTitle_Title.text = GTEXT.get(GTEXTIDX.T_B_MENU);
    }

    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }
}
