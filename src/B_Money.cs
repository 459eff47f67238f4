/*
 * Preset-amount button for the safe box. A click adds nMoney to the shared running total on
 * P_GOLDBOX.Instance, capped at the pocket balance in deposit mode or at the safe balance in
 * withdraw mode. It then redraws the total label and enables the confirm and cancel buttons only
 * while the total is positive. SetMoney, called from P_GOLDBOX.setMoney, assigns the button's
 * amount and draws its label.
 */
using UnityEngine;

public class B_Money : MonoBehaviour {

	public UILabel lGold;
	public stINFO_SAFEGOLDINFO stInMoney;
	public stINFO_SAFEGOLDINFO stOutMoney;
	public UIButton BMoney;
	public BoxCollider BoxC;
	public UISprite sprBack;
	public UISprite sprMoney;
	public UISprite sprGold;
	/// <summary>
	/// Raw amount this button adds to the total; its label shows the value divided by 100.
	/// </summary>
	public long nMoney;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick(){
		if(P_GOLDBOX.Instance.bInGold){
			// An amount that would pass the limit is capped, not rejected: with total 900, nMoney
			// 500 and nMyMoney 1000, the sum 1400 is over 1000, so the total becomes 1000.
			if(P_GOLDBOX.Instance.nTotalMoney + nMoney > P_GOLDBOX.Instance.nMyMoney){
				P_GOLDBOX.Instance.nTotalMoney = P_GOLDBOX.Instance.nMyMoney;
			}else{
				P_GOLDBOX.Instance.nTotalMoney += nMoney;
			}
			if(P_GOLDBOX.Instance.nTotalMoney >= 1000000L) P_GOLDBOX.Instance.lbTotalMoney.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(P_GOLDBOX.Instance.nTotalMoney/100);
			else P_GOLDBOX.Instance.lbTotalMoney.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(P_GOLDBOX.Instance.nTotalMoney/100);
			// Places the gold mark 14 units right of the total label's position, so it follows the
			// redrawn text.
			P_GOLDBOX.Instance.sprTotalGoldMark.transform.localPosition = new Vector3(P_GOLDBOX.Instance.lbTotalMoney.transform.localPosition.x + 14f, P_GOLDBOX.Instance.sprTotalGoldMark.transform.localPosition.y);
		}else{
			if(P_GOLDBOX.Instance.nTotalMoney + nMoney > P_GOLDBOX.Instance.totalSafeMoney){
				P_GOLDBOX.Instance.nTotalMoney = P_GOLDBOX.Instance.totalSafeMoney;
            } else {
				P_GOLDBOX.Instance.nTotalMoney += nMoney;
			}
			if(P_GOLDBOX.Instance.nTotalMoney >= 1000000L) P_GOLDBOX.Instance.lbTotalMoney.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(P_GOLDBOX.Instance.nTotalMoney/100);
			else P_GOLDBOX.Instance.lbTotalMoney.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(P_GOLDBOX.Instance.nTotalMoney/100);
			P_GOLDBOX.Instance.sprTotalGoldMark.transform.localPosition = new Vector3(P_GOLDBOX.Instance.lbTotalMoney.transform.localPosition.x + 14f, P_GOLDBOX.Instance.sprTotalGoldMark.transform.localPosition.y);
		}
		// Cancel and confirm are usable only while a positive total is selected.
		if(P_GOLDBOX.Instance.nTotalMoney <= 0){
			P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = false;
			P_GOLDBOX.Instance.B_TotalOK.isEnabled = false;
		}else{
			P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = true;
			P_GOLDBOX.Instance.B_TotalOK.isEnabled = true;
				
		}
	}
	
	public void setUse(stINFO_SAFEGOLDINFO stbox){
		BoxC.enabled = true;
		sprBack.alpha = 1f;
		sprMoney.alpha = 1f;
		sprGold.alpha = 1f;
		lGold.alpha = 1f;
	}
	
	public void SetMoney(long money){
		nMoney = money;
		if(money >= 1000000L){
			sprGold.spriteName = "i_gold";
			// Integer division by 100 drops the last two digits before formatting, so 250099 is
			// formatted from 2500; the bracketed hex prefix is an NGUI colour tag.
			lGold.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(money/100);
		}else{
			sprGold.spriteName = "i_gold";
			lGold.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(money/100);
		}
		sprGold.transform.localPosition = new Vector3(lGold.transform.localPosition.x + 14f, sprGold.transform.localPosition.y); 
	}
}
