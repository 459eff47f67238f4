/*
 * Safe-box screen that moves gold between the pocket and the safe. Start sets the static Instance
 * used by B_Money and the confirmation panels, fills texts, avatar and level, then setMoney loads
 * balances and preset amounts. The tabs switch bInGold between deposit and withdraw; B_Money
 * clicks build nTotalMoney, OnTotalCancel clears it, and OnTotalOK or OnAllOutGold open a
 * confirmation panel with the amount. The all button's label text is also what decides between
 * withdraw-all and deposit-all.
 */
using UnityEngine;

public class P_GOLDBOX : MonoBehaviour {
	
	public static P_GOLDBOX Instance;
	
	public UISprite sprTitle;
	public UILabel lOutMoney;
	public UILabel lInMoney;
	public UILabel lAllOutMoney;
	public UILabel lSafeMoney;
	public UILabel lMyMoney;
	public UILabel lGoldPocket;
	public UISprite sprGoldMarkPocket;
	public UISprite sprGoldMarkZango;
	public UILabel lGoldZango;
	public UILabel lUserID;
	public UILabel lLevel;
	public UISprite usLevelExpBar;
	public UISprite usLevelExpBarGnd;
	public UISprite usMyLevel;
	public UILabel lbCount;
	public UILabel ulPassword;
	public UILabel lInGoldBoxTitle;
	public UILabel lOutGoldBoxTitle;
	public UIButton B_OutGold;
	public UIButton B_InGold;
	public UIButton B_AllOutMoney;
	public UIButton B_ToTalCancel;
	public UIButton B_TotalOK;
	public UISprite sprInBack;
	public UISprite sprOutBack;
	public UITexture _sprAvt;
	public GameObject P_MENU;
	public UIPanel P_CHANNEL;
	public UIPanel P_InGoldBoxMsg;
	public UIPanel P_OutGoldBoxMsg;
	
	public int nGoldBox_H_Money;
	public int nGoldBox_L_Money;
	/// <summary>
	/// Safe balance; the upper limit for a withdrawal total built by B_Money.
	/// </summary>
	public long totalSafeMoney;
	
	public UILabel lbTotalMoney;
	public UILabel lbBtnTotalCancel;
	public UILabel lbBtnTotalOK;
	public UISprite sprTotalGoldMark;
	
	/// <summary>
	/// Amount selected so far; reset to 0 on a tab change or a cancel.
	/// </summary>
	public long nTotalMoney;
	/// <summary>
	/// Pocket balance; the upper limit for a deposit total.
	/// </summary>
	public long nMyMoney;
	public bool bInGold= true;
	
	/// <summary>
	/// Six preset slots per direction, filled in list order by setMoney.
	/// </summary>
	public stINFO_SAFEGOLDINFO[] stInMoney = new stINFO_SAFEGOLDINFO[6];
	public stINFO_SAFEGOLDINFO[] stOutMoney = new stINFO_SAFEGOLDINFO[6];
	public B_Money[] CMoney;
	
	// Use this for initialization
	void Start () {
		// Set in Start, so Instance is null until this object has started; B_Money clicks rely on
		// it.
		Instance = this;
		
		nTotalMoney = 0L;
		
		sprTitle.spriteName = "t_safe_box";
		
		sprTitle.MakePixelPerfect();
		
		SetUIText();
		SetAvtMoneyBox();
		lUserID.text = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;
		// Hwatu and Matgo show a grade sprite built from a converted level; other games show the
		// numeric card level and an experience bar.
		if(gPTBuffer.GAMECODE == (int)EGAME_KIND.HWATU || gPTBuffer.GAMECODE == (int)EGAME_KIND.MATGO){
			lLevel.enabled = false;
			usLevelExpBar.enabled = false;
			usLevelExpBarGnd.enabled = false;
			usMyLevel.enabled = true;
			usMyLevel.spriteName = "LV"+gPTBuffer.Convert24LvTo11Lv(gPTBuffer.INFO_CONNECT.stMYINFO.nGRADE);
		}else{
			lLevel.enabled = true;
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;
			usMyLevel.enabled = false;
			
			lLevel.text = "Lv. "+gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV;
			SetLevelExp(gPTBuffer.GetExpPer());
		}
		// setMoney ends by calling OnInGold, so the screen opens on the deposit tab.
		setMoney(gPTBuffer.stSafeInfo);
	}
	
	
	// UIText 보여주는 부분
	private void SetUIText() {
		lMyMoney.text = 	LTEXTUI.get(LTEXTUIIDX.SAFE_MYMONEY);
		lSafeMoney.text = 	LTEXTUI.get(LTEXTUIIDX.SAFE_SAFEMONEY);
		lAllOutMoney.text = LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY);
		lOutMoney.text = 	LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMONEY);
		lInMoney.text = 	LTEXTUI.get(LTEXTUIIDX.SAFE_INMONEY);
		lbBtnTotalCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulPassword.text  = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_CHANGE_PW_SAFE);
		lInGoldBoxTitle.text = LTEXTUI.get(LTEXTUIIDX.SAFE_INGOLDBOXTEXT);
		lOutGoldBoxTitle.text = LTEXTUI.get(LTEXTUIIDX.SAFE_INGOLDBOXTEXT);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();
		}
	}
	
	public void OnOutGold(){
		lInMoney.color = Color.gray;
		lOutMoney.color = Color.white;
		sprOutBack.spriteName = "tabmenu_on";
		sprInBack.spriteName = "tabmenu_off";
		bInGold = false;
		lbBtnTotalOK.text = LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMONEY);
		lAllOutMoney.text = LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY);
		nTotalMoney = 0;
		lbTotalMoney.text = "0";
		sprTotalGoldMark.transform.localPosition = new Vector3(lbTotalMoney.transform.localPosition.x + 14f, sprTotalGoldMark.transform.localPosition.y);
		
		// The label was just set to the withdraw-all text, so the safe balance decides whether the
		// all button is usable.
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY))){
			if(totalSafeMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		else{
			if(nMyMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		
		// nTotalMoney was just set to 0, so cancel and confirm end up disabled.
		if(nTotalMoney <= 0){
			B_ToTalCancel.isEnabled = false;
			B_TotalOK.isEnabled = false;
		}else{
			B_ToTalCancel.isEnabled = true;
			B_TotalOK.isEnabled = true;
				
		}
	}
	
	public void OnInGold(){
		lInMoney.color = Color.white;
		lOutMoney.color = Color.gray;
		sprOutBack.spriteName = "tabmenu_off";
		sprInBack.spriteName = "tabmenu_on";
		bInGold = true;
		lbBtnTotalOK.text = LTEXTUI.get(LTEXTUIIDX.SAFE_INMONEY);
		lAllOutMoney.text = LTEXTUI.get(LTEXTUIIDX.SAFE_ALLINMONEY);
		nTotalMoney = 0L;
		// Unless the two texts are equal, the else branch runs here and the pocket balance decides
		// whether the all button is usable.
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY))){
			if(totalSafeMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		else{
			if(nMyMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		lbTotalMoney.text = "0";
		sprTotalGoldMark.transform.localPosition = new Vector3(lbTotalMoney.transform.localPosition.x + 14f, sprTotalGoldMark.transform.localPosition.y);
		if(nTotalMoney <= 0){
			B_ToTalCancel.isEnabled = false;
			B_TotalOK.isEnabled = false;
		}else{
			B_ToTalCancel.isEnabled = true;
			B_TotalOK.isEnabled = true;
				
		}
	}
	
	public void OnTotalCancel(){
		nTotalMoney = 0L;
		lbTotalMoney.text = "0";
		sprTotalGoldMark.transform.localPosition = new Vector3(lbTotalMoney.transform.localPosition.x + 14f, sprTotalGoldMark.transform.localPosition.y);
		if(nTotalMoney <= 0){
			B_ToTalCancel.isEnabled = false;
			B_TotalOK.isEnabled = false;
		}else{
			B_ToTalCancel.isEnabled = true;
			B_TotalOK.isEnabled = true;
				
		}
	}
	
	public void OnTotalOK(){
		if(bInGold){
			Instance.P_InGoldBoxMsg.gameObject.SetActive(true);
			// A higher UIPanel depth draws later, so 185 places the panel over panels of lower
			// depth.
			Instance.P_InGoldBoxMsg.depth = 185;
			// The confirmation panel gets both the formatted label text and the raw amount.
			P_INGOLDBOXMSG.Instance.lGold.text = lbTotalMoney.text;
			P_INGOLDBOXMSG.Instance.SetMoney(nTotalMoney);
		}
		else{
			Instance.P_OutGoldBoxMsg.gameObject.SetActive(true);
			Instance.P_OutGoldBoxMsg.depth = 185;
			P_OUTGOLDBOXMSG.Instance.lGold.text = lbTotalMoney.text;
			P_OUTGOLDBOXMSG.Instance.SetMoney(nTotalMoney);
			// bAllOut false marks a partial withdrawal; OnAllOutGold sets it to true.
			P_OUTGOLDBOXMSG.Instance.bAllOut = false;
			
		}
	}
	
	public void OnBackGoldBox(){
		P_MENU.SetActive(true);
		bInGold = true;
	}
	
	public void OnGoldBox(){
	
	}
	
	public void setMoney(R_INFO_SAFEBOXINFOREQ RIMI){
		lbCount.text = LTEXTUI.get(LTEXTUIIDX.SAFE_COUNT)+RIMI.nLIMITCOUNT;
		// Each amount arrives as high and low int parts, which are combined by __INT64.
		long mm = gPTBuffer.__INT64(RIMI.nMYGOLD_H, RIMI.nMYGOLD_L);
		nMyMoney = mm;
		if(mm >= 1000000L){
			lGoldPocket.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(mm/100);
		}else{
			lGoldPocket.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(mm/100);
		}
		
		
		mm = gPTBuffer.__INT64(RIMI.nSAFEGOLD_H, RIMI.nSAFEGOLD_L);
		
		if(mm >= 1000000L){
			lGoldZango.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(mm/100);
		}else{
			lGoldZango.text = "[fe9a2f]" + gPTBuffer.GetMoneyString(mm/100);
		}
		totalSafeMoney = gPTBuffer.__INT64(RIMI.nSAFEGOLD_H, RIMI.nSAFEGOLD_L);
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY))){
			if(totalSafeMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		else{
			if(nMyMoney <= 0L) B_AllOutMoney.isEnabled = false;
			else B_AllOutMoney.isEnabled = true;
		}
		int missile = 0;
		// Only entries with a nonzero amount take slots, in list order: IN amounts 1000, 0, 5000
		// fill slots 0 and 1 with 1000 and 5000.
		for(int i=0;i<RIMI.lITEMINFO.Count;i++){
			if(RIMI.lITEMINFO[i].szTYPE.Equals("IN") && gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H, RIMI.lITEMINFO[i].nTRANSGOLD_L)!= 0L){
				stInMoney[missile] = RIMI.lITEMINFO[i];
				CMoney[missile].stInMoney = RIMI.lITEMINFO[i];
				CMoney[missile].SetMoney(gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H , RIMI.lITEMINFO[i].nTRANSGOLD_L));
				missile++;
			}
		}
		// OUT entries start again at slot 0 and call SetMoney on the same buttons, so a button
		// that has both an IN and an OUT entry ends up showing the OUT amount.
		missile = 0;
		for(int i=0;i<RIMI.lITEMINFO.Count;i++){
			if(RIMI.lITEMINFO[i].szTYPE.Equals("OUT") && gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H , RIMI.lITEMINFO[i].nTRANSGOLD_L) != 0L){
				stOutMoney[missile] = RIMI.lITEMINFO[i];
				CMoney[missile].stOutMoney = RIMI.lITEMINFO[i];
				CMoney[missile].SetMoney(gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H , RIMI.lITEMINFO[i].nTRANSGOLD_L));
				missile++;
			}
		}
		
		OnInGold();
	}
	
	public void OnAllOutGold(){
		// Withdraw-all sends the whole safe balance and sizes the panel background from the safe
		// label; deposit-all sends the whole pocket balance.
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY))){
			Instance.P_OutGoldBoxMsg.gameObject.SetActive(true);
			Instance.P_OutGoldBoxMsg.depth = 185;
			P_OUTGOLDBOXMSG.Instance.SetMoney(totalSafeMoney);
			P_OUTGOLDBOXMSG.Instance.bAllOut = true;
			P_OUTGOLDBOXMSG.Instance.setMoneyBackWidth(lGoldZango);
		}else{
			Instance.P_InGoldBoxMsg.gameObject.SetActive(true);
			Instance.P_InGoldBoxMsg.depth = 185;
			P_INGOLDBOXMSG.Instance.SetMoney(nMyMoney);
        }
	}
	
	public void SetAvtMoneyBox() {
		
		// Requests the player's avatar into _sprAvt at 100 by 100; the second flag is true only
		// when a photo name is present.
		AvtDownloader.Instance.reqAvatar(false, 					// bOpenResult
			                                 (gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO.Length > 0) ? true : false, 
			                                 false, 
			                                 gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO, 
			                                 null, 
			                                 _sprAvt, 	// 변경되는 아바타 스프라이트 넣어준다
			                                 100, 
			                                 100,
			                                 false,						// bFrame
			                                 false,						// bSetframeScale
			                                 gPTBuffer.INFO_CONNECT.stMYINFO.nSEX,	// nSex
			                                 false);					// bOther

	}
	
	private void OnBack()
	{
		// Escape in Update leads here, and leaving the screen is passed to SafeSocketProcess.
		SafeSocketProcess.Instance.GotoSceneMainHome();
	}
	
	private void SetLevelExp(int exp) {
		// exp is a percentage, and the bar width runs from 14 at 0 to 114 at 100, so 40 gives 54;
		// values outside 0..100 are logged and leave the width unchanged.
		if (exp < 0 || exp > 100)
		{
			Debug.Log("MyInfoInterface:SetLevelExp, #ERROR exp = "+exp);
			return;
		}
		usLevelExpBar.width = 14 + exp;	// UI Table Width에 맞춰서
	}
	
	public void OnChangePwd() {
		PANChangePW.Instance.EnableWindow(true);
	}
}
