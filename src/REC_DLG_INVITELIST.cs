/*
 * Runs a modal invite list: Update keeps calling Init until the PANEL_INVITE object and its UIGrid
 * are found, Show rebuilds one row per invite entry from a prefab, and row clicks arrive at
 * OnSELECT, which remembers the chosen ID. OnINVITE sends a request for that ID and OnCLOSE drops
 * it. Both hide the panel and reset the black backdrop, which Update fades in while the panel is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;

public class REC_DLG_INVITELIST : MonoBehaviour
{
    /// <summary>
    /// Static, so once found it is shared by every instance and not looked up again.
    /// </summary>
    public static GameObject _ojInvite;
    public UISprite _sprWallScreen;
    /// <summary>
    /// Raised by 0.01 per frame, not per second, until it passes 0.5, so the fade stops near 0.51
    /// after about 51 frames; OnEnable and OnDisable reset it so every opening fades in anew.
    /// </summary>
    float _fWallScreenAlpha;

    public UIGrid _scListGrid;
    UISprite _sprOldSel;
    public UILabel _lbOk;
    public UILabel _lbCancel;
    public UILabel _lbTitle;
    public UILabel _lbID;
    public UILabel _lbMoney;

    public bool _bInit = false;

    /* private */
    string _szCurSelId = string.Empty;

    public static REC_DLG_INVITELIST Instance = null;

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

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Returns false when the panel or its grid cannot be found, leaving _bInit false so Update
    /// retries on the next frame; the labels are filled only once both are found.
    /// </summary>
    bool Init()
    {
        Debug.Log("InviteList DLG Initializing");

        if (_ojInvite == null)
            if ((_ojInvite = GameObject.Find("PANEL_INVITE")) == null)
            {
                return false;
            }

        if (_scListGrid == null)
            if ((_scListGrid = _ojInvite.GetComponentInChildren<UIGrid>()) == null)
            {
                return false;
            }


        _lbOk.text = GTEXT.get(GTEXTIDX.T_B_INVITE);
        _lbCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        _lbTitle.text = GTEXT.get(GTEXTIDX.T_B_INVITE_TITLE);

        _lbID.text = "ID";
        _lbMoney.text = GTEXT.get(GTEXTIDX.T_D_GOLD);

        return true;
    }


    void Update()
    {
        if (!_bInit)
        {
            _bInit = Init();
        }

        if (_fWallScreenAlpha <= 0.5f && _ojInvite != null && _ojInvite.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;
            SetWallScreenAlpha(_fWallScreenAlpha);
        }
    }

    public void Show(List<stSESSIONINVITELIST> lList)
    {
        // The array includes the grid's own transform at index 0, which the loop skips so only
        // rows are removed; going from the end removes deeper children before their parents.
        Transform[] t = _scListGrid.transform.GetComponentsInChildren<Transform>(true);
        int i;

        for (i = (t.Length - 1); i > 0; i--)
        {
            DestroyImmediate(t[i].gameObject);
        }

        GameObject item = null;

        for (i = 0; i < lList.Count; i++)
        {
            stSESSIONINVITELIST iitem = lList[i];
            item = Instantiate(Resources.Load("Prefab/ITEM_INVITE")) as GameObject;
            // Row button messages go to the object with this name.
            item.GetComponent<UIButtonMessage>().target = GameObject.Find("REC_DLG_INVITELIST");
            item.transform.parent = _scListGrid.transform;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            item.transform.FindChild("L_ID").GetComponent<UILabel>().text = iitem.szID;

            UILabel goldlabel = item.transform.FindChild("L_GOLD").GetComponent<UILabel>();
            UISprite goldicon = item.transform.FindChild("S_GOLD").GetComponent<UISprite>();
            // Money arrives as two halves combined into one long, and 100 units show as one gold.
            // For sum 250 the gold label shows 2 and the silver label 50; for 45 the gold part is
            // hidden and silver shows 45; above 1000000 only gold is shown.
            long sum = FUNCTION.__INT64(iitem.nHPOINT, iitem.nLPOINT);
            if (sum >= 100)
            {
                goldlabel.text = FUNCTION.int_2_char((long)(sum * 0.01), false, false);
                // The icon sits half the label's scaled width to the right of the label's
                // position.
                goldicon.transform.localPosition = new Vector3(goldlabel.transform.localPosition.x + goldlabel.width * goldlabel.transform.localScale.x / 2,
                                                                goldlabel.transform.localPosition.y, 0);
            }
            else
            {
                goldlabel.text = string.Empty;
                goldicon.enabled = false;
            }

            UILabel silverlabel = item.transform.FindChild("L_SILVER").GetComponent<UILabel>();
            UISprite silvericon = item.transform.FindChild("S_SILVER").GetComponent<UISprite>();

            if (sum > 1000000)
            {
                silverlabel.text = string.Empty;
                silvericon.enabled = false;
            }
            else if (sum < 100)
            {
                silverlabel.text = FUNCTION.int_2_char(sum % 100, false, false);
                silvericon.transform.localPosition = new Vector3(silverlabel.transform.localPosition.x + silverlabel.width * silverlabel.transform.localScale.x / 2,
                                                                silverlabel.transform.localPosition.y, 0);
            }
            else
            {
                silverlabel.text = FUNCTION.int_2_char(sum % 100, false, false);
                silvericon.transform.localPosition = new Vector3(silverlabel.transform.localPosition.x + silverlabel.width * silverlabel.transform.localScale.x / 2,
                                                                silverlabel.transform.localPosition.y, 0);
            }

            item.transform.localPosition = new Vector3(0, 0, -3);
        }
        // Reposition lays out the newly added rows in the grid.
        _scListGrid.Reposition();
    }

    void OnINVITE()
    {
        // An empty ID means no row has been chosen, so nothing is sent.
        if (_szCurSelId == string.Empty)
        {
            return;
        }

        FUNCTION.req_InviteMsg(_szCurSelId);

        _szCurSelId = string.Empty;

        _ojInvite.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void OnSELECT(GameObject obj)
    {
        // Restores the previous row's colour and re-enables its button so it can be picked again.
        if (_sprOldSel != null)
        {
            _sprOldSel.color = new Color(161.0F / 255.0F, 104.0F / 255.0F, 104.0F / 255.0F, 1.0F);
            _sprOldSel.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = true;
        }

        // The chosen ID is read back from the row's L_ID label, which Show filled from szID.
        _szCurSelId = obj.transform.FindChild("L_ID").GetComponent<UILabel>().text;
        _sprOldSel = obj.GetComponentInChildren<UISprite>();
        // Disabling the chosen row's button marks it as selected and blocks a repeat click until
        // another row is chosen.
        _sprOldSel.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = false;
    }

    void OnCLOSE()
    {
        _szCurSelId = string.Empty;

        _ojInvite.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    public void SetWallScreenAlpha(float Alpha)
    {
        if (_sprWallScreen != null)
        {
            _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
        }
    }
}
