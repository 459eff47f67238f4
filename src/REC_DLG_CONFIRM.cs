/*
 * Runs a shared confirmation panel found by scene path, used for plain notices through Show and
 * for gold purchases through SetBuying. Init looks up the panel, its title and message labels and
 * the shop component, and Start calls it once. SetBuying records the item object and the BUY type
 * for OnOK. On OK the panel is hidden, and for a purchase the item's code goes to
 * webShop.Buy_Gold.
 */
using LitJson;
using System;
using UnityEngine;

public class REC_DLG_CONFIRM : MonoBehaviour
{
    private UILabel _scTitle;
    private UILabel _scMsg;
    /// <summary>
    /// Static, so every instance shares one panel reference, and Init skips the lookup once any
    /// instance has found it.
    /// </summary>
    public static GameObject _ojConfirm = null;
    private webShop _webShop;
    private GameObject _ojReturnObj;
    private CONFIRM_TYPE _eConfirmType;

    /// <summary>
    /// Each lookup runs only while its field is still null, so calling Init again only fills what
    /// is missing; it returns false at the first one not found.
    /// </summary>
    private bool Init()
    {
        Debug.Log("Initializing");
        if (_ojConfirm == null)
        {
            _ojConfirm = GameObject.Find("PANEL_CONFIRM");
            if (_ojConfirm == null)
            {
                return false;
            }
        }
        if (_scTitle == null)
        {
            _scTitle = GameObject.Find("PANEL_CONFIRM/L_TITLE").GetComponent<UILabel>();
            if (_scTitle == null)
            {
                return false;
            }
        }
        if (_scMsg == null)
        {
            _scMsg = GameObject.Find("PANEL_CONFIRM/L_MSG").GetComponent<UILabel>();
            if (_scMsg == null)
            {
                return false;
            }
        }
        if (_webShop == null)
        {
            _webShop = GameObject.Find("Function").GetComponent<webShop>();
            if (_webShop == null)
            {
                return false;
            }
        }
        return true;
    }

    private void OnCANCEL()
    {
        _ojConfirm.SetActive(false);
    }

    private void OnCLOSE()
    {
        _ojConfirm.SetActive(false);
    }

    private void OnOK()
    {
        // The panel is hidden before acting, so the purchase request goes out with the panel
        // already closed.
        _ojConfirm.SetActive(false);
        switch (_eConfirmType)
        {
            case CONFIRM_TYPE.BUY:
            {
                // Show sets the return object to null without resetting the type, so OK after a
                // plain notice does nothing even if the last type was BUY.
                if (_ojReturnObj == null)
                {
                    break;
                }
                ITEM_ITEM component = _ojReturnObj.GetComponent<ITEM_ITEM>();
                _webShop.Buy_Gold(component._szCode);
                break;
            }
        }
    }

    public void SetBuying(GameObject obj)
    {
        _eConfirmType = CONFIRM_TYPE.BUY;
        _ojReturnObj = obj;
        ITEM_ITEM component = _ojReturnObj.GetComponent<ITEM_ITEM>();
        string cashText = gPTBuffer.int_2_char(component._nOnCash, false, false);
        // The gold shown is one 64-bit value built from the item's high and low parts by __INT64.
        string goldText = gPTBuffer.int_2_char(gPTBuffer.__INT64(component._nGoldHi, component._nGoldLo), false, false);
        _scTitle.text = "BUYING";
        _scMsg.text = "OnCash : -" + cashText + "\nGameGold : +" + goldText + "\n\n" + "Are you sure?";
    }

    public void Show(string Title, string Msg)
    {
        // An empty title is replaced by a fixed default title; any other title is used as given.
        if (Title.Equals(string.Empty))
        {
            _scTitle.text = "thông báo";
        }
        else
        {
            _scTitle.text = Title;
        }
        _scMsg.text = Msg;
        _ojReturnObj = null;
    }

    private void Start()
    {
        if (!Init())
        {
            Debug.Log("REC_DLG_CONFIRM : Start(),  ERROR : Init() ");
        }
    }
}
