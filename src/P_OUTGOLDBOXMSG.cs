/*
 * Confirmation popup for taking gold out of the safe box. SetMoney stores and displays the amount.
 * OnOk hides the popup through P_GOLDBOX, calls SafeSocketProcess.PP_ReqOUTMoney with stOUTBOX,
 * bAllOut and nMoney, and shows the loading overlay, which the safe box reply handler later
 * closes.
 */
using UnityEngine;
using System;

public class P_OUTGOLDBOXMSG : MonoBehaviour {

	public static P_OUTGOLDBOXMSG Instance;
	
	public UILabel lGold;
	public UILabel lMsg;
	public UILabel lBtnOK;
	public UILabel lBtnCancel;
	public stINFO_SAFEGOLDINFO stOUTBOX;

	/// <summary>
	/// When true, the out request is sent with a zero amount instead of nMoney.
	/// </summary>
	public bool bAllOut = false;
	
	public UISprite sprMoneyBack;

	public UISprite usGoldMark;

	public Int64 nMoney;
	
	public UILabel lbText;

	void Start () {

		Instance = this;
		SetUIText();
		this.gameObject.SetActive(false);	
	}
	
	
	void Update () {
	
	}
	void SetUIText()
	{
		lMsg.text = LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMSG);
		lBtnOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		lbText.text = LTEXTUI.get(LTEXTUIIDX.SAFE_POPUPOUT);
	}
	public void OnCancel()
	{
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.depth = -50;
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.gameObject.SetActive(false);
		return;
	}
	public void OnOk()
	{
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.depth = -50;
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.gameObject.SetActive(false);
		SafeSocketProcess.Instance.PP_ReqOUTMoney(stOUTBOX,bAllOut,nMoney);
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
	}

	public void setMoneyBackWidth(UILabel lGold)
	{
	}
	public void SetMoney(Int64 money)
	{
		nMoney = money;
		// The display divides by 100, e.g. 250,000 becomes GetMoneyString(2500); being under
		// 1,000,000, that amount also sets the mark sprite to "i_gold".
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
