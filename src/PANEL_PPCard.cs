/*
 * Prepaid card charge page. The player picks a card type, enters the number and code, and presses
 * OK. That sends the request through webPPCard, shows a loading screen and sets a flag. Update
 * then polls the result code each frame until it gets a value it handles. Depending on that code,
 * it shows a failure box, a success box with a cash refresh, or a scrolling error message. Only
 * success closes the page.
 */
using System;
using UnityEngine;
/// <summary>
/// 선불카드 충전 페이지
/// </summary>
public class PANEL_PPCard : MonoBehaviour
{
    public static PANEL_PPCard Instance;

    public UILabel ulTitle;
    public UILabel ulCardType;
    public UILabel ulCardNumber;
    public UILabel ulCardCode;
    public UILabel ulInfoVND;
    public UILabel ulInfoONCASH;
    public UILabel ulHelpTitle;
    public UILabel ulBtnOk;
    public UILabel ulBtnCancel;

    public UIPopupList uplCard;
    public UIInput uiCardNumber;
    public UIInput uiCardCode;

    public UISprite sprWScreen;


    /// <summary>
    /// True while a request is pending; Update polls the web result only while this is set.
    /// </summary>
    private bool bWebCheck = false;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SetUIText();
        EnableWindow(false);
    }

    /// <summary>
    /// 텍스트 매핑
    /// </summary>
    void SetUIText()
    {
        ulTitle.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD);
        ulCardType.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_KIND);
        ulCardNumber.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_NUM);
        ulCardCode.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_CODE);
        ulHelpTitle.text = LTEXTUI.get(LTEXTUIIDX.PPCARD_T_VALUE);
        ulBtnOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        ulInfoONCASH.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_ONCASH_ONCASHCARD);
        // These defaults match the texts OnCardChange sets for the ONCASH selection.
        ulInfoVND.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_VND_ONCASHCARD);
    }

    void Update()
	{
        // 통신중...
        if (bWebCheck == true)
        {
            // 통신 결과
            if (webPPCard.Instance.GetResultCode() == -1)
            {
                // Code -1 shows the purchase-failed box but leaves the page open, so the player
                // can try again.
                bWebCheck = false;
                PANLoading.Instance.EnableWindow(false);
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_PURCHASE)); //구매실패
            }
            else if (webPPCard.Instance.GetResultCode() == 0)
            {
                // Code 0 shows success, asks webShop for the updated cash balance and closes the
                // page.
                PANLoading.Instance.EnableWindow(false);
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_PURCHASE));//구매성공
                webShop.Instance.Get_OnCash();
                Debug.Log("PANEL_PPCard, Result = OK");
                bWebCheck = false;
                EnableWindow(false);
            }
            else if (webPPCard.Instance.GetResultCode() == 1)
            {
                // Codes 1 and 2 each show their own scrolling error text and keep the page open.
                // Any other value leaves bWebCheck set, so polling continues on the next frame.
                PANLoading.Instance.EnableWindow(false);
                bWebCheck = false;
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_1), false);
            }
            else if (webPPCard.Instance.GetResultCode() == 2)
            {
                PANLoading.Instance.EnableWindow(false);
                bWebCheck = false;
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_2), false);
            }
        }
	}

    /// <summary>
    /// 확인 버튼
    /// </summary>
    private void OnOk()
    {
        string szVendor = uplCard.value;

        // The ONCASH selection is sent with an empty vendor string; every other selection sends
        // the popup's value as is.
        if (szVendor.Equals("ONCASH") == true)
            szVendor = string.Empty;

        webPPCard.Instance.ReqPPCardPay(szVendor, gPTBuffer.szLoginID, uiCardNumber.value, uiCardCode.value);
        // The flag is set only after the request is issued, so Update starts polling from the next
        // frame.
        bWebCheck = true;

        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
    }

    /// <summary>
    /// 취소 버튼
    /// </summary>
    private void OnCancel()
    {
        EnableWindow(false);
    }

    /// <summary>
    /// ONCASH 카드 선택시
    /// </summary>
    private void OnCardChange()
    {
        // Only the two info labels change: one pair of texts for ONCASH, another for all other
        // card types.
        if (uplCard.value.Equals("ONCASH") == true)
        {
            ulInfoONCASH.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_ONCASH_ONCASHCARD);
            ulInfoVND.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_VND_ONCASHCARD);
        }
        else
        {
            ulInfoONCASH.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_ONCASH_MULTICARD);
            ulInfoVND.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_VND_MULTICARD);
        }
    }

    /// <summary>
    /// 블랜드 설정
    /// </summary>
    /// <param name="blend"></param>
    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1, 1, 1, blend);
    }

    /// <summary>
    /// 팝업 전체 윈도우 온오프
    /// </summary>
    /// <param name="onOff"></param>
    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            // Opening brings the page forward to z -30 and fades the backdrop in. It also clears
            // both inputs so old card data does not stay in the fields.
            transform.localPosition = new Vector3(0, 0, -30.0f);
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            uiCardNumber.value = string.Empty;
            uiCardCode.value = string.Empty;
        }
        else
        {
            // Closing only moves the page back and deactivates it; the input fields keep their
            // values until the next open.
            transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
        }

        gameObject.SetActive(onOff);
    }
}
