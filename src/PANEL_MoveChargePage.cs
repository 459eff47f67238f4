/*
 * Popup that offers a choice of payment method for a charge, either SMS or prepaid card.
 * MessageBox sets the prompt text and opens the popup. Each button asks StoreInterface to start
 * that payment path and then closes the popup.
 */
using UnityEngine;

/// <summary>
/// 충전 게이트웨이 선택 팝업 
/// </summary>
public class PANEL_MoveChargePage : MonoBehaviour
{
	public static PANEL_MoveChargePage Instance;

	public UILabel ulMessage;

	public UISprite sprWScreen;
	public UILabel ulBtnSMSPay;
	public UILabel ulBtnPPCard;
	public UIButton ubBtnSMSPay;
	public UIButton ubBtnPPCard;
	public UILabel ulBtnCancelTitle;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		EnableWindow(false);
		SetUIText();
	}

	private void SetUIText()
	{
		ulBtnSMSPay.text = LTEXTUI.get(LTEXTUIIDX.STORE_B_SMSPAY);
		ulBtnPPCard.text = LTEXTUI.get(LTEXTUIIDX.STORE_B_PPCARD);
		ulBtnCancelTitle.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}



	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	private void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			// Moving to z -30 brings the popup forward, and the backdrop fades from alpha 0 to 0.7
			// through AniTickMgrMain. Closing moves it back to z 10.
			transform.localPosition = new Vector3(0, 0, -30.0f);
			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

		}
		else
		{
			transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
		}

		gameObject.SetActive(onOff);

		// On non-mobile platforms the SMS button is disabled each time the window opens or closes.
		if (gPTBuffer.isPlatformMobile() == false)
		{
			ubBtnSMSPay.isEnabled = false;
		}
	}

	private void OnCancel()
	{
		EnableWindow(false);
	}

	private void OnSMSPay()
	{
		StoreInterface.Instance.CallSMSPay();
		EnableWindow(false);
	}

	private void OnPPCard()
	{
		StoreInterface.Instance.CallPPCard();
		EnableWindow(false);
	}

	/// <summary>
	/// 메시지 박스 출력
	/// </summary>
	/// <param name="msg"></param>
	public void MessageBox(string msg)
	{
		// The text is set before the window opens, so the first frame already shows the message.
		ulMessage.text = msg;
		EnableWindow(true);
	}
}
