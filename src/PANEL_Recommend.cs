/*
 * Friend-invite panel built around Facebook. UpdateFacebookUI lays out one reward-tier item per
 * stINFO_FBINVITEDATA. OnFacebook sends the current scene's PP_FBInviteInfo, then logs in or opens
 * a friend picker. The picked IDs get an "Invite" request. CallFBInvite adds the recipients to
 * nFBInviteCount and to the comma list szInviteFBIDarray, then refreshes the labels. When the
 * panel is closed through OnCancel with IDs gathered, a web request reports them. A reply of "1"
 * makes the current scene's socket process call PP_FBInviteCount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using SimpleJSON;
using LitJson;

public class PANEL_Recommend : MonoBehaviour {
	public static PANEL_Recommend Instance;
	
	public	UILabel			ulTitle;
	public	UILabel			ulBtnSend;
	public	UILabel			ulBtnCancel;
	
	public	GameObject      objNewFBUi;

	public	UIPanel			upFBInviteStat;
	public	UIGrid			ugFBInviteStat;
	public	GameObject		objpfInviteStat;

	public UISprite			sprWScreen;

	public UILabel			ulInviteInfoMSG;
	public UILabel			ulInviteCnt;
	public UILabel			ulInviteCntMSG;
	public UILabel			ulInviteGold;
	public UILabel			ulInviteGoldMSG;
	public UILabel			ulInviteText;

	public UIButton			ubFacebook;
	public UIButton			ubOK;

	private bool			isVisiable = false;
	private bool			bFacebookChecked = false;
	private float			saveScrollValue = 0.0f;

	/// <summary>
	/// Grows with each completed invite dialog; only UpdateFacebookUI resets it.
	/// </summary>
	private int				nFBInviteCount = 0;
	
	public List<stINFO_FBINVITEDATA>		lInviteInfo = new List<stINFO_FBINVITEDATA>();
	/// <summary>
	/// Comma-separated Facebook IDs, sent as the ids query value.
	/// </summary>
	public string							szInviteFBIDarray = string.Empty;

	/// <summary>
	/// Reset to -1 whenever the window opens.
	/// </summary>
	int currentFocus = -1;

	private string lastResponse = "";
	
	
	void Awake() {
		Instance = this;
	}
	
	void Start () {
		EnableWindow(false);
		SetUIText();
	}
	
	// UI text set
	private void SetUIText(){
		ulTitle.text		=	LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_TITLE);
		
		ulBtnSend.text		=	LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_FB);
		ulBtnCancel.text	=	LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		
		ulInviteInfoMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_GOLDINFO);
		ulInviteCntMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_COUNTTEXT);
		ulInviteGoldMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_GOLDTEXT);
		ulInviteText.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_INVITETEXT);
	}

	// Friend List 추가
	private void AutoMatchItemToObject(LinkRecommendInfo info, RecommendFriendItem rItem){
		if(info.itemType == RecommendListType.FACEBOOK){
			string url = FBUserManager.Instance.get_FriendPictureUrl(info.szData);
			rItem.utPhoto.enabled = true;
			// The photo is enabled even when szData is empty; only the download is skipped.
			if(info.szData.Length > 0)
				AvtDownloader.Instance.reqAvatar(false, true, false, url, null, rItem.utPhoto, 60, 60, false, true);
		}
		else
		{
			rItem.utPhoto.enabled = false;
		}
	}

	// FB Friend List 추가
	private void AutoMatchItemToObject(LinkRecommendInfo info, RecommendFBFriendItem rItem){
		if(info.szData.Length > 0){
			string url = FBUserManager.Instance.get_FriendPictureUrl(info.szData);
			AvtDownloader.Instance.reqAvatar(false, true, false, url, null, rItem.utPhoto, 47, 47, false, true);
		}
	}
	
	// Friend list 갱신
	void UpdateFriendLink(LinkRecommendInfo LRI){
		if (LRI == null) {
			Debug.Log("PANEL_Recommend:UpdateFriendLink, #ERROR LinkFriendsInfo == null");
			return;
		}
		
		if (LRI.linkObject == null) {
			Debug.Log("PANEL_Recommend:UpdateFriendLink, #ERROR LinkFriendsInfo.linkObject == null");
			return;
		}
		
		// The flag is cleared before the refresh, so repeated calls redraw an entry once for each
		// time it is marked ready.
		if (LRI.bReadyUpdate == false)	//Update 준비가 되지 않은 Notice
			return;
		
		// Update시 필요로 한가를 해제
		LRI.bReadyUpdate = false;

		// 정보 갱신
		if(LRI.itemType != RecommendListType.FACEBOOK)
		{
			RecommendFriendItem rItem = LRI.linkObject.GetComponent<RecommendFriendItem>();
			rItem.SetItemData(LRI);
		}
		else
		{
			RecommendFBFriendItem rItem = LRI.linkObject.GetComponent<RecommendFBFriendItem>();
			rItem.SetItemData(LRI);
		}
	}

	private void OnDeleteObjectEventHandler(GameObject obj){
		RecommendFriendItem rItem = obj.GetComponent<RecommendFriendItem>();
		if(rItem == null){
			Debug.Log("PANEL_Recommend:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}

		// The photo texture is passed to AvtDownloader first; DestroyImmediate then removes the
		// item in the same frame.
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
		DestroyImmediate(rItem.gameObject);
	}

	public void OnBreakObjectEventHandler(GameObject obj)
	{
		RecommendFriendItem rItem = obj.GetComponent<RecommendFriendItem>();
		if(rItem == null)
		{
			Debug.Log("PANEL_Recommend:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}

		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}
	
	void		SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	void		SetBlendFBWallScreen(float blend){
	}

	/*----------------------------------------------------------------------------------------*/
	// Auth
	public void CreateFacebookFriends()
	{
		FBSettings.FrictionlessRequests = false;
		
		if(FB.IsLoggedIn == false){
			FB.Login("", LoginCallback);
		}
		else
		{
			// No recipients are given, so the dialog lets the player choose friends. The choice
			// comes back in CallFBFriends.
			FB.AppRequest(
					"Select Friends",
					null,
					null,
					null,
					null,
					"",
					string.Empty,
					CallFBFriends
					);
		}
	}

	public void	EnableWindow(bool onOff) {

		if (onOff == true)
		{
			transform.localPosition = new Vector3(0, 0, -10);
			gameObject.GetComponent<UIPanel>().depth = 300;
			// The tier strip's panel sits at 310, just above the main panel's 300.
			upFBInviteStat.depth = 310;
			
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f ,0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			currentFocus = -1;
		}
		else
		{
			transform.localPosition = new Vector3(0, 0, 10);
			gameObject.GetComponent<UIPanel>().depth = -100;
			upFBInviteStat.depth = -310;
		}
		
		gameObject.SetActive(onOff);
		this.isVisiable = onOff;

		// The counters are reset on both open and close, though nFBInviteCount and the ID list are
		// kept.
		ulInviteCnt.text = "0";
		ulInviteGold.text = "0";

	}

	public bool		isEnable() {
		return isVisiable;
	}

	public void UpdateFacebookUI(List<stINFO_FBINVITEDATA> lInviteList, bool bReloadFriendList = false){
		nFBInviteCount = 0;
		szInviteFBIDarray = string.Empty;

		// The caller's list is stored as-is, and Check_FBInviteReceiveGold reads it later.
		lInviteInfo = lInviteList;

		// Passing true includes inactive items. DestroyImmediate makes sure Reposition sees only
		// the new children.
		FBInviteStatItem[] arr = ugFBInviteStat.GetComponentsInChildren<FBInviteStatItem>(true);
		for(int i = 0; i < arr.Length; ++i){
			DestroyImmediate(arr[i].gameObject);	
		}

		if(lInviteInfo.Count > 0){
			for(int i = 0; i < lInviteInfo.Count; ++i){
				GameObject obj = NGUITools.AddChild(ugFBInviteStat.gameObject, objpfInviteStat);
				obj.GetComponent<UIDragScrollView>().scrollView = ugFBInviteStat.GetComponent<UIScrollView>();

				FBInviteStatItem fisi = obj.GetComponent<FBInviteStatItem>();
				fisi.UpdateStat(lInviteInfo[i]);
			}

			ugFBInviteStat.Reposition();

			// Shifts the grid left by half the span, at 170 per gap. With 3 tiers, cnt is 2 and x
			// is -170. With 4 tiers, x is -(170*3/2), which is -255 in integer maths. One tier
			// gives 0.
			int cnt = lInviteInfo.Count > 1 ? lInviteInfo.Count - 1 : 0;

			// 인원수 보정
			ugFBInviteStat.transform.localPosition = new Vector3(-(170 * cnt / 2), ugFBInviteStat.transform.localPosition.y, ugFBInviteStat.transform.localPosition.z);
		}
		else{
		}

		if(bReloadFriendList == false)
			return;

	}

	public int Get_FBInviteCnt(){
		return nFBInviteCount;
	}

	
	/// <summary>
	/// Only a successful login opens the window; an error or a cancel is only logged.
	/// </summary>
	private void LoginCallback(FBResult result) {
		if (result.Error != null) {
			lastResponse = "Error Response:\n" + result.Error;
		} else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
			
		} else {
			lastResponse = "Login was successful!";
			this.EnableWindow(true);
		}
		Debug.Log(lastResponse);
	}
	
	private void CallFBFriends(FBResult result) {
		Debug.Log(result.Text);
		var dict = JSON.Parse(result.Text);


		// 취소한 경우에는 아무것도 하지 않음
		if(dict["cancelled"].AsBool == true)
			return;


		// The chosen friend IDs are copied from the "to" array.
		string[] arr = new string[dict["to"].Count];
		for(int i = 0; i < dict["to"].Count; ++i){
			arr[i] = (string)dict["to"][i];
		}

		FB.AppRequest(
			"Invite",
			arr,
			null,
			null,
			null,
			string.Empty,
			string.Empty,
			CallFBInvite
			);
	}
	
	private void CallFBInvite(FBResult result){
		Debug.Log(result.Text);
		var dict = JSON.Parse(result.Text);
		
		// 취소한 경우에는 아무것도 하지 않음
		if(dict["cancelled"].AsBool == true)
			return;


		// The cumulative count is used as the invited-friend total in Check_FBInviteReceiveGold.
		nFBInviteCount += dict["to"].Count;

		// Only the first dict["to"].Count slots are filled, and only those are read below.
		string[] arr = new string[nFBInviteCount];
		for(int i = 0; i < dict["to"].Count; ++i){
			arr[i] = (string)dict["to"][i];
		}

		for(int i = 0; i < dict["to"].Count; ++i){
			// A comma goes in only when the list is non-empty and the ID is non-empty. For
			// example, "" becomes "a", then "a,b".
			if(szInviteFBIDarray.Length > 0 && arr[i].Length > 0){
				szInviteFBIDarray += "," + arr[i];
			}
			else{
				szInviteFBIDarray += arr[i];
			}
		}

		Check_FBInviteReceiveGold();
	}

	private void ReceiveFBFriendsGold(){
		// No request is made when no IDs were collected.
		if(szInviteFBIDarray.Length > 0){
			// Run by the scene's tick manager: OnCancel hides this window next, which stops its own coroutines.
			AniTickMgrMain.Instance.StartCoroutine(Check_FBInviteReward());
		}
	}



	public void OnLogin(){
		if(FB.IsLoggedIn == false){
			FB.Login("", LoginCallback);
		}
		else
		{	
			this.EnableWindow(true);
		}
	}

	void	OnFacebook() {

		// The loaded scene name decides which socket process gets the request; in any other scene
		// nothing happens.
		if(Application.loadedLevelName.Equals("SCMainHome"))
		{
			MainHomeSocketProcess.Instance.PP_FBInviteInfo();
			CreateFacebookFriends();
		}
		else if(Application.loadedLevelName.Equals("SCFriends")){
			FriendsSocketProcess.Instance.PP_FBInviteInfo();
			CreateFacebookFriends();
		}
	}

	void OnFB_ApprequestFriends(){
		FacebookAddressManager.Instance.onApprequestFriends -= OnFB_ApprequestFriends;

		// ScrollMessage 띄움
		PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.SENT_INVITE_MESSAGE),false);
		// Invoked by name one second later.
		Invoke ("Req_FBInviteReward", 1.0f);
	}

	// FB invite friends Count Mobile 호출
	/// 웹페이지가 팝업되는 문제로 인해서 사용하지 않음
	void Req_FBInviteReward(){
		if(szInviteFBIDarray.Length > 0 && FBUserManager.myInfo.id.Length > 0){
			StopCoroutine("Check_FBInviteReward_json");
			StartCoroutine(Check_FBInviteReward_json());
		}
	}

	// FB invite friends Count Mobile
	IEnumerator Check_FBInviteReward()
	{
		// Only the login ID is URL-escaped; the ID list goes in as it is.
		string url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_FBINVITE_REWARD_MOBILE)+"?responseid={0}&ids={1}&userid={2}&gcode={3}",
		                           FB.UserId, szInviteFBIDarray, WWW.EscapeURL(gPTBuffer.szLoginID), gPTBuffer.GetGameCode());

		Debug.Log(url);

		Dictionary<string,string> headers = new Dictionary<string,string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		
		// A null body makes WWW send a GET.
		WWW www = new WWW(url, postData, headers);


		yield return www;
		
		if (www.error != null){
			Debug.Log(www.error);

			TestLog.Log("Method name : Check_FBInviteReward ///// Call Url : " + url + "    /////  Error : " + (www.error != null));
		}else{
			TestLog.Log("Method name : Check_FBInviteReward ///// Call Url : " + url + "    /////  Error : " + (www.error != null));

			// Only the exact body "1" counts as success.
			if(www.text.Equals("1"))
			{
				if(Application.loadedLevelName.Equals("SCMainHome")){
					MainHomeSocketProcess.Instance.PP_FBInviteCount();
				}
				else if(Application.loadedLevelName.Equals("SCFriends")){
					FriendsSocketProcess.Instance.PP_FBInviteCount();
				}
			}
		}
	}


	// FB invite friends Count Mobile - Json test
	IEnumerator Check_FBInviteReward_json()
	{
		string url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_FBINVITE_REWARD_MOBILE)+"?responseid={0}&ids={1}&userid={2}&gcode={3}",
		                           FB.UserId, szInviteFBIDarray, WWW.EscapeURL(gPTBuffer.szLoginID), gPTBuffer.GetGameCode());
		
		Debug.Log(url);
		
		Dictionary<string,string> headers = new Dictionary<string,string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		
		WWW www = new WWW(url, postData, headers);
		
		yield return www;
		
		if (www.error != null){
			Debug.Log(www.error);
		}else{
			// Same request as above, but the result is read from the "jsonrtn0" field of a JSON
			// body.
			JsonData jsonPlayer = LitJson.JsonMapper.ToObject(www.text);
			string result = jsonPlayer["jsonrtn0"].ToString();
			
			if(result.Equals("1"))
			{
				if(Application.loadedLevelName.Equals("SCMainHome")){
					MainHomeSocketProcess.Instance.PP_FBInviteCount();
				}
				else if(Application.loadedLevelName.Equals("SCFriends")){
					FriendsSocketProcess.Instance.PP_FBInviteCount();
				}
			}
		}
	}



	public void FBInviteResultFromWeb(string code)
	{
		if(code.Equals("1"))
		{
			if(Application.loadedLevelName.Equals("SCMainHome")){
				MainHomeSocketProcess.Instance.PP_FBInviteCount();
			}
			else if(Application.loadedLevelName.Equals("SCFriends")){
				FriendsSocketProcess.Instance.PP_FBInviteCount();
			}
		}
		else{
			// 초대에러
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.SENT_INVITE_MESSAGE),false);
		}
		// The object is switched off directly, without EnableWindow, so isVisiable and the panel
		// depth stay as they were.
		Instance.gameObject.SetActive(false);
	}
	
	void OnCancel(){
		// 입력한 페이스북 친구들이 있다면 골드를 획득
		ReceiveFBFriendsGold();

		// ReceiveFBFriendsGold runs before the hide, and the hide does not clear
		// szInviteFBIDarray, so the request still has its IDs.
		EnableWindow(false);
	}

	void Check_FBInviteReceiveGold(){

		// nReceiveGold adds up the gold of claimed tiers (nISGET 1). nFriendGold takes the gold of
		// the last unclaimed tier whose nINVITECOUNT is at most the invite count.
		int nReceiveGold = 0;
		int nFriendGold = 0;

		int nFriendsCount = nFBInviteCount;

		// update info
		for(int i = 0; i < lInviteInfo.Count; ++i){
			if(lInviteInfo[i].nISGET == 1)
				nReceiveGold += lInviteInfo[i].nRECEIVEGOLD;
			
			if(lInviteInfo[i].nISGET == 0 && lInviteInfo[i].nINVITECOUNT <= nFriendsCount)
				nFriendGold = lInviteInfo[i].nRECEIVEGOLD;
		}
		
		ulInviteCnt.text = nFriendsCount.ToString();

		// Example: a claimed tier worth 10 plus an unclaimed 20 reached gives 30, which is 50 or
		// less, so 20 is shown. If 40 is claimed, 40 + 20 = 60 exceeds 50 and "0" is shown.
		int totGold = 0;
		
		// get gold
		//받은골드가 50(5,000.00)이상의 경우는 전체빈칸
		if( (nReceiveGold + nFriendGold) <= 50 ){
			totGold = nFriendGold;	
		}

		if(totGold != 0){
			ulInviteGold.text = gPTBuffer.GetMoneyString(totGold);
		}
		else{
			ulInviteGold.text = "0";
		}

	}
}
