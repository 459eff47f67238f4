/*
 * Confirmation popup for moving gold into the safe box. SetMoney records the amount and fills the
 * label. OnOk hides the popup through P_GOLDBOX, hands stINBOX and nMoney to
 * SafeSocketProcess.PP_ReqINMoney, and shows the loading overlay.
 */
using UnityEngine;
using System;

public class P_INGOLDBOXMSG : MonoBehaviour {

	public static P_INGOLDBOXMSG Instance;
	
	public UILabel lGold;
	public UILabel lMsg;
	public UILabel lBtnOK;
	public UILabel lBtnCancel;
	public stINFO_SAFEGOLDINFO stINBOX;

	public UISprite usGoldMark;

	public Int64 nMoney;
	
	public UILabel lbText;
	
	void Start () {

		// Instance is set here rather than in Awake, and the object then deactivates itself, so
		// Instance stays null until this Start has run once.
		Instance = this;
		SetUIText();
		this.gameObject.SetActive(false);	
	}
	
	void Update () {
	
	}
	void SetUIText()
	{
		lMsg.text = LTEXTUI.get(LTEXTUIIDX.SAFE_INMSG);
		lBtnOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		lbText.text = LTEXTUI.get(LTEXTUIIDX.SAFE_POPUPIN);
	}

	public void OnCancel()
	{
		P_GOLDBOX.Instance.P_InGoldBoxMsg.depth = -50;
		P_GOLDBOX.Instance.P_InGoldBoxMsg.gameObject.SetActive(false);
		return;
	}
	public void OnOk()
	{
		P_GOLDBOX.Instance.P_InGoldBoxMsg.depth = -50;
		P_GOLDBOX.Instance.P_InGoldBoxMsg.gameObject.SetActive(false);
		SafeSocketProcess.Instance.PP_ReqINMoney(stINBOX,nMoney);
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
	}

	/// <summary>
	/// The display divides by 100, so 1,500,000 is shown as GetMoneyString(15000). Below 1,000,000
	/// the mark sprite is also switched to "i_gold"; otherwise it is left as it was.
	/// </summary>
	public void SetMoney(Int64 money)
	{
		nMoney = money;
		if (money >= 1000000)
		{
			lGold.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(money / 100);
		}
		else
		{
			usGoldMark.spriteName = "i_gold";
			lGold.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(money / 100);		
		}
	
	}
	
}
