/*
 * Shows the main-home ranking list and the friend-link request rows that share it, and handles the
 * buttons on those rows. UpdateRankingInfos rebuilds the list from
 * gPTBuffer.INFO_CONNECT.lRANKLIST, adds one Invite link row and feeds every record through
 * AddOrEditRankLink into a RankingListRecycler. The recycler keeps the data links and a limited
 * set of grid objects; only links in its show area get an object. RefreshRankInfo and ChangeObject
 * move data between objects when the visible window shifts, and the recycler's delete and break
 * callbacks release avatar textures. Gift and link buttons go out through MainHomeSocketProcess;
 * completeGoldGift later updates the row saved in forGoldGift.
 */
using UnityEngine;


public class MainHomeRankingInfo : MonoBehaviour {

    /// <summary>
    /// Upper limit on rows shifted after one drag. ResetDragFinished lowers it by one per step of
    /// scroll distance, to RowLinkOffsetMax - 2 at most.
    /// </summary>
    const int RowLinkOffsetMax = 5;
    /// <summary>
    /// Passed as the page limit when the recycler checks whether a shifted window can be filled.
    /// </summary>
    const int MAX_EXIST_ON_PAGE_PC = 15;

    public GameObject   pfITEM;
    public UIGrid       ugRoot;
    public UILabel		ulLinkageReqInfo;
    public UIScrollView	upRankList;
    public UIScrollBar  usbRankList;
    
    /// <summary>
    /// Holds the ranking links and the grid objects that show them. Every add, edit, delete and
    /// refresh goes through it.
    /// </summary>
    RankingListRecycler RLRecycler;

    /// <summary>
    /// Row whose gift button was pressed last, kept so completeGoldGift can update that row when
    /// the send finishes.
    /// </summary>
    GameObject          forGoldGift;
    /// <summary>
    /// Static, so the last known rank survives when this component is recreated. UpdateRankingInfos
    /// compares against it to detect a rise; 0 means no rank.
    /// </summary>
    static int  	    myRankingNo = 0;
    /// <summary>
    /// provideID, providePW and provideNick keep the account details between opening a Yes/No
    /// dialog and its answer callback.
    /// </summary>
    string              provideID;
    string              providePW;
    string              provideNick;
    /// <summary>
    /// Scroll position read by ResetDragFinished; reset to 0 together with the scroll bar.
    /// </summary>
    float               saveScrollValue;
    static public MainHomeRankingInfo Instance = null;
    


    void Awake(){
        Instance = this;
		// The recycler is built in Awake, before Start subscribes to it and before any outside
		// caller can reach Instance.
		RLRecycler = new RankingListRecycler(100);
    }

    void Start() {
        ResetRankingInfoList();
        SetDragFinishedEvent();

        RLRecycler.onDeleteObjectEventHandler += OnDeleteObjectEventHandler;
        RLRecycler.onBreakObjectEventHandler += OnBreakObjectEventHandler;

        SetUIText();
    }

    void SetUIText()
    {
        ulLinkageReqInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_LINKREQ);
    }

    void OnBtnLinkFriend(GameObject obj){

        if (MainHomeMenu.Instance.isRankingMode() == false)
            return;
        
        // The button sits one level below the row object, so the row component is read from the
        // button's parent.
        MainHomeRankingInfoItem rItem = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();

        Debug.Log("MainHomeRankingInfo:OnBtnLinkFriend, FriendLinkKind=" + rItem.GetLinkageKind());
        switch(rItem.GetLinkageKind()){
        case FriendLinkKind.PhoneConfirm:
            // Phone confirmation only opens when the user has not confirmed yet. After it
            // succeeds, the panel calls DeleteAfterAhthPhone, which rebuilds the whole list.
            if(gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0){
                PANEL_PhoneConfirm.Instance.SetAfterEvent(this.gameObject, "DeleteAfterAhthPhone");
                PANEL_PhoneConfirm.Instance.EnableWindow(true);
            }else{
                Debug.Log("MainHomeRankingInfo:OnBtnLinkFriend, #ERROR already confirm.");
            }
            break;
        case FriendLinkKind.Addressbook:
            MainHomeSocketProcess.Instance.PP_SyncAddressReady();
            break;
        case FriendLinkKind.Facebook:
            OnFacebook();
            break;
        case FriendLinkKind.Cydazo:
            PANEL_CydazoCheck.Instance.SetConfirmEvent(this.gameObject, "OnCheckedConfirmOfCydazo");
            PANEL_CydazoCheck.Instance.EnableWindow(true);
            break;
        case FriendLinkKind.Invite:
			PANEL_Recommend.Instance.gameObject.SetActive(true);
			PANEL_Recommend.Instance.OnLogin();
			MainHomeSocketProcess.Instance.PP_FBInviteInfo();
            break;
        }
    }

    void OnBtnUserInfo(GameObject obj){
        if(GameSocket.isActive){
            return;
        }

        if (MainHomeMenu.Instance.isRankingMode() == false)
            return;

        MainHomeRankingInfoItem rItem = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();
        if(rItem == null){
            Debug.Log("OnBtnUserInfo, #ERROR rankItem == null");
            return;
        }


        MainHomeSocketProcess.Instance.PP_UserInfoReq(rItem.GetRankingInfo().szID);
    }

    void OnBtnTake(GameObject obj){
        if(GameSocket.isActive){
            return;
        }

        if (MainHomeMenu.Instance.isRankingMode() == false)
            return;
        
        // Saved before the request is sent, because completeGoldGift only gets the gold amount and
        // needs this row to update.
        forGoldGift = obj.transform.parent.gameObject;
        stINFO_RANKINFO rankInfo = forGoldGift.GetComponent<MainHomeRankingInfoItem>().GetRankingInfo();

        MainHomeSocketProcess.Instance.PP_SendGoldGift_SetEnv(rankInfo.szID, rankInfo.nSENDGOLD);


        // For these two game codes the gift is sent without the card-level check below.
        if (gPTBuffer.GAMECODE == (int)GAMECODE.GAMECODE103 ||
            gPTBuffer.GAMECODE == (int)GAMECODE.GAMECODE104)
        {
            MainHomeSocketProcess.Instance.PP_SendGoldGift();
            return;
        }

        //# 20140722 : 30단계 이상 일 때만 가능함.
        if (gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV < 30)
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.GIFT_ERR), false);
        }
        else
        {
            MainHomeSocketProcess.Instance.PP_SendGoldGift();
        }
	}

    //################################################
    void OnCheckedConfirmOfCydazo(){
        string msg = string.Empty;

        provideNick = PANEL_CydazoCheck.Instance.GetCheckedReturnNick();
        provideID = PANEL_CydazoCheck.Instance.GetCheckedID();
        providePW = PANEL_CydazoCheck.Instance.GetCheckedPassword();
        // An empty nickname skips the confirmation dialog and links at once, with the ID and
        // password just checked in the panel.
        if(provideNick.Length == 0){
            MainHomeSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);
            return;
        }


        msg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick  + "]\n";
        msg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);


        // Yes sends the same link request through OnLinkCydazoQA. The info lines show the current
        // login ID beside the checked ID.
        PANEL_QA.Instance.MessageYesNo(msg, OnLinkCydazoQA);
        PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO));
        PANEL_QA.Instance.SetLineEnv("Facebook :", gPTBuffer.szLoginID, "calriLix ID :", provideID);
    }

    void OnLinkCydazoQA(QA_ACK ack){
        if(ack != QA_ACK.YES)
            return;


        // The first argument is 0 on this path; the Facebook path in OnLinkFacebookQA passes 1.
        MainHomeSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);
    }

    //# Facebook
    void OnFacebook(){
        //# web 방식.
        string szWeb = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "C" + "&gcode=" + gPTBuffer.GetGameCode();
        JavaCallTest.Instance.JavaOpenWeb(szWeb);
    }

    void OnGateOpen(){
        string szWeb = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode();

        PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
        
        //# 다른 창에 출력.
        JavaCallTest.Instance.JavaOpenWeb(szWeb);
        
        //# 현 창 멈추게 함.
        JavaCallTest.Instance.JavaWebShow(false);
    }




    //# JAVA동작 결과, A
    //# 20150521 : Facebook ID 연동.
	public void FacebookIdConnection(string szMsg){
        // The reply must be at least two characters, for example "0|abc". Anything shorter is
        // taken as a network failure.
        if(szMsg.Length < 2){
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false);
            return;
        }
        
		string[] specialFactor = szMsg.Split('|');
		
		// The field before the first '|' is the result code, and only "0" goes on. For "0|abc",
		// specialFactor[1] is "abc" and is used as the linked ID with an empty password.
		if(specialFactor[0].Equals("0") == false){
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_1), false);
			return;
		}
		
        OnCheckedConfirmOfFacebook(specialFactor[1], string.Empty);
    }

    void OnCheckedConfirmOfFacebook(string szID, string szPWD){
        string msg = string.Empty;
        provideID = szID;
        providePW    = szPWD;

        // In this direction the nickname shown is the current user's, not one returned by a check
        // panel.
        provideNick    = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;

        msg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick  + "]\n";
        msg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);


        PANEL_QA.Instance.MessageYesNo(msg, OnLinkFacebookQA);
        PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO));
        PANEL_QA.Instance.SetLineEnv("Facebook :", provideID, "calriLix ID :", gPTBuffer.szLoginID);
    }

    void OnLinkFacebookQA(QA_ACK ack){
        if(ack != QA_ACK.YES)
            return;


        MainHomeSocketProcess.Instance.PP_InetrWork(1, provideID, providePW);
    }

    //################################################    
    void ResetRankingInfoList(){

        MainHomeRankingInfoItem[] rItems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        // Walks the rows from last to first. Each avatar texture is released before its object is
        // destroyed at once, so GetCountObject sees the new count right away.
        for (int iLoop = rItems.Length, i = 0; i < iLoop; i++){
            AvtDownloader.Instance.SetBreakUITexture(rItems[iLoop - 1 - i].utPhoto);
            DestroyImmediate(rItems[iLoop - 1 - i].gameObject);
        }

        usbRankList.value = 0;
        saveScrollValue = 0;

        // The link-request label stays hidden after a reset; nothing shown here enables it again.
        ulLinkageReqInfo.enabled = false;
		RLRecycler.ResetGridObjects();
    }



    /// <summary>
    /// Left-pads a rank to seven digits so object names sort by rank when compared as text. For
    /// example, 42 gives "0000042" and 1005 gives "0001005"; numbers of a million or more are used
    /// as they are.
    /// </summary>
    string GetObjectNumberToFormString(int no){
        string formString = string.Empty;
        if (no < 10)
        {
            formString = "000000" + no;
        }
        else if (no < 100)
        {
            formString = "00000" + no;
        }
        else if (no < 1000)
        {
            formString = "0000" + no;
        }
        else if (no < 10000)
        {
            formString = "000" + no;
        }
        else if (no < 100000)
        {
            formString = "00" + no;
        }
        else if (no < 1000000)
        {
            formString = "0" + no;
        }
        else
        {
            formString = "" + no;
        }

        return formString;
    }

    /// <summary>
    /// Returns the gold rank of the entry whose ID matches the login ID, or 0 when the user is not
    /// in the list.
    /// </summary>
    int SetMyRankingNo(){
        for (int i = 0; i < gPTBuffer.INFO_CONNECT.lRANKLIST.Count; i++){
            stINFO_RANKINFO tmpRank = (stINFO_RANKINFO)gPTBuffer.INFO_CONNECT.lRANKLIST[i];

            if (tmpRank.szID.Equals(gPTBuffer.szLoginID) == true)
            {
                return (int)tmpRank.nGOLDRANK;
            }
        }

        return 0;
    }
	
	/// <summary>
	/// Linear search by gold rank; returns null when no entry has that rank. UpdateRankingInfos
	/// uses it for the new rank and the rank just below it.
	/// </summary>
	stINFO_RANKINFO GetRankInfo( int rankNo ){
		for (int i = 0; i < gPTBuffer.INFO_CONNECT.lRANKLIST.Count; i++){
            stINFO_RANKINFO tmpRank = (stINFO_RANKINFO)gPTBuffer.INFO_CONNECT.lRANKLIST[i];

			if( tmpRank.nGOLDRANK == rankNo)
				return tmpRank;
		}
		
		return null;
	}



    /// <summary>
    /// Counts inactive rows too, so the count matches the grid slots created so far.
    /// </summary>
    int GetCountObject(){
        MainHomeRankingInfoItem[] rItems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        return rItems.Length;
    }

	void AutoMatchItemToObject(LinkRankingInfo info, MainHomeRankingInfoItem rItem){
		// Ranks of 1000 and above mark link-request rows, which have no avatar. Real users request
		// an avatar, and the second flag says whether a photo string is present.
		if(info.rankingInfo.nGOLDRANK < 1000){
			AvtDownloader.Instance.reqAvatar(false, info.rankingInfo.szPHOTO.Length > 0 ? true : false,  false, info.rankingInfo.szPHOTO, null, rItem.utPhoto, 64, 64, false, false, info.rankingInfo.nSEX, false);
		}

        // Points the row's three buttons at this object, so their clicks are handled by this
        // component.
        rItem.ubmLinkFriend.target = this.gameObject;
        rItem.ubmUserInfo.target   = this.gameObject;
        rItem.ubmTake.target       = this.gameObject;
	}

    void AddRankingItem(LinkRankingInfo info, bool bReposition){
        // Taken before the new child is added, so it is the index of the next free grid slot given
        // to the recycler.
        int objectNo = GetCountObject();
        
        GameObject obj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
        obj.name = GetObjectNumberToFormString(info.rankingInfo.nGOLDRANK);

        obj.GetComponent<UIDragScrollView>().scrollView = upRankList;
        
        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();


        RLRecycler.SetGridObject(objectNo, obj);
        
        // The link has to own its object before UpdateRankLink, which returns early when
        // linkObject is null.
        info.linkObject = obj;
		UpdateRankLink(info);
        
        AutoMatchItemToObject(info, rItem);


		
        // Bulk loads pass false and reposition once at the end to avoid laying out the grid once
        // per row.
        if (bReposition == true)
            ugRoot.Reposition();
    }


    void UpdateRankLink(LinkRankingInfo LRI){
        if(LRI == null){
            Debug.Log("MainHomeRankingInfo:UpdateRankingList, #ERROR LinkRankingInfo == null");
            return;
        }

        if (LRI.linkObject == null)
        {
            Debug.Log("MainHomeRankingInfo:UpdateRankingList, #ERROR LinkRankingInfo.linkObject == null");
            return;
        }

        // Only links flagged by AddOrEditRankLink or ChangeObject are drawn. The flag is cleared
        // first, so a second call draws nothing until the link is flagged again.
        if(LRI.bReadyUpdate == false)
            return;
        LRI.bReadyUpdate = false;

        stINFO_RANKINFO bBuffer = LRI.rankingInfo;
        MainHomeRankingInfoItem rItem = LRI.linkObject.GetComponent<MainHomeRankingInfoItem>();

        //# 유저 정보.
        if(bBuffer.nGOLDRANK < 1000){
            rItem.SetUserInfo(bBuffer);
        }else{  //# 연동 link 요청.
            // For rows at 1000 and above, the kind is the rank minus 1000. For example, the Invite
            // row made in UpdateRankingInfos decodes back to FriendLinkKind.Invite.
            rItem.SetLinkFriendInfo((FriendLinkKind)(bBuffer.nGOLDRANK - 1000));
        }
    }

    void ChangeObject(GameObject destObj, LinkRankingInfo roomInfo){
        if(destObj == null || roomInfo == null){
            Debug.Log("MainHomeRankingInfo:CopyToObjectTypeA, #ERROR destObj == null || roomInfo == null");
            return;
        }

        MainHomeRankingInfoItem destItem = destObj.GetComponent<MainHomeRankingInfoItem>();
        // The destination's old avatar is released before the row is drawn with other data.
        AvtDownloader.Instance.SetBreakUITexture(destItem.utPhoto);

        if(roomInfo.linkObject == null){
			roomInfo.bReadyUpdate = true;
            roomInfo.linkObject = destObj;
            UpdateRankLink(roomInfo);
            
			AutoMatchItemToObject(roomInfo, destItem);
            return;
        }

        //# 2개 체인지 처리 해야 함.
        MainHomeRankingInfoItem srcItem = roomInfo.linkObject.GetComponent<MainHomeRankingInfoItem>();
        // When the link was already shown elsewhere, that object's avatar is released too, because
        // the link moves to destObj.
        AvtDownloader.Instance.SetBreakUITexture(srcItem.utPhoto);

        roomInfo.bReadyUpdate = true;
        roomInfo.linkObject = destObj;
        UpdateRankLink(roomInfo);
        
		AutoMatchItemToObject(roomInfo, destItem);
    }

    /// <summary>
    /// Recycler callback for an object it drops. Outside ranking mode the object is left untouched.
    /// </summary>
    void OnDeleteObjectEventHandler(GameObject obj){
        if(MainHomeMenu.Instance.isRankingMode() == false)
            return;

        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
        if(rItem == null){
            Debug.Log("MainHomeRankingInfo:OnDeleteObjectEventHandler, #ERROR rItem == null");
            return;
        }

        AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
        DestroyImmediate(rItem.gameObject);
    }

    public void OnRankListDragFinished(){
    }

    /// <summary>
    /// After a drag, the position picks how many rows to shift. Below 0.1 up to 5, below 0.2 up to
    /// 4, below 0.3 up to 3; from 0.3 to 0.7 nothing moves. Above 0.7, 0.8 and 0.9 the same limits
    /// apply toward the end.
    /// </summary>
    void ResetDragFinished(int id){
        //# 현재 내 스크롤 바 위치.
        float _sbPos = saveScrollValue;

        //# 스크롤절반 이하.
        if (_sbPos < 0.5f){
            int limitReverse = 0;
            if (_sbPos < 0.1f){     //10%
                limitReverse = RowLinkOffsetMax;
            }else if (_sbPos < 0.2f){
                limitReverse = RowLinkOffsetMax - 1;
            }else if (_sbPos < 0.3f){
                limitReverse = RowLinkOffsetMax - 2;
            }

            if (limitReverse == 0){
                return;
            }
            

            //# 최상단위치인지 알아낸다. (정해진 슬롯 외부가 있는 지 체크)
            if (RLRecycler.isFirstStartPoint()){
                return  ;
            }
            
            int subCount = RLRecycler.GetBackEnableCountOnMax(RLRecycler.linkStartPoint, limitReverse);

            if (subCount == 0){
                return  ;
            }


            //# 배치 가능한지 확인.
            for (int i = subCount; i > 0; i--){
                if (RLRecycler.CheckBackEnableRoomInfos(i, MAX_EXIST_ON_PAGE_PC)){
                    subCount = i;
                    break;
                }
            }

            RLRecycler.CalcStartPoint(RLRecycler.MoveBackLikeStartPoint(subCount));
            RefreshRankInfo();

            // Each shifted row moves the bar by a tenth to make up for the new content. For
            // example, 0.05 with 3 rows becomes 0.35.
            _sbPos += subCount / 10f;
            usbRankList.value = _sbPos;
        }else{
            int limitNext = 0;
            if (_sbPos > 0.9f){     //10%
                limitNext = RowLinkOffsetMax;
            }else if (_sbPos > 0.8f){
                limitNext = RowLinkOffsetMax - 1;
            }else if (_sbPos > 0.7f){
                limitNext = RowLinkOffsetMax - 2;
            }

            if (limitNext == 0){
                return;
            }


            //# 최하단위치인지 알아낸다. (정해진 슬롯 외부가 있는 지 체크)
            int subCount = RLRecycler.GetNextEnableCountOnMax(RLRecycler.linkStartPoint, limitNext);

            
            if (subCount == 0){
                return;
            }

            //# 배치 가능한지 확인.
            bool   isOk = false;
            for (int i = subCount; i > 0; i--){
                if (RLRecycler.CheckNextEnableRoomInfos(i, MAX_EXIST_ON_PAGE_PC)){
                    isOk = true;
                    subCount = i;
                    break;
                }
            }

            //# 배치 가능한 것이 없다.
            if (isOk == false){
                return  ;
            }

            RLRecycler.CalcStartPoint(RLRecycler.MoveNextLikeStartPoint(subCount));
            RefreshRankInfo();

            // Same rule toward the end: 0.95 with 2 rows moved forward becomes 0.75.
            _sbPos -= subCount / 10f;
            usbRankList.value = _sbPos;
        }
    }

    /// <summary>
    /// Recycler callback that only releases the object's avatar texture and keeps the object
    /// itself.
    /// </summary>
    public void OnBreakObjectEventHandler(GameObject obj){
        
        if(MainHomeMenu.Instance.isRankingMode() == false)
            return;

        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
        if(rItem == null){
            Debug.Log("MainHomeRankingInfo:OnBreakObjectEventHandler, #ERROR rItem == null");
            return;
        }

        AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
    }

    void DeleteAfterAhthPhone(){
        UpdateRankingInfos();
    }
    
    
    /// <summary>
    /// 룸 인포 리프레쉬 (Entry)
    /// </summary>
    public void RefreshRankInfo(){
        //# 현재 위치.
        int startPos = RLRecycler.linkStartPoint;
        // A start point of -1 means nothing is being shown. When there are no links at all, the
        // list is reset completely.
        if(startPos == -1){ //+ : 돌려봤더니 이런 경우도 발생함.
            if (RLRecycler.GetEntryLink() == 0)
                ResetRanking();
            Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR RLRecycler.linkStartPoint == -1");
            return;
        }


        //# 최대 보여줄 데이터 개수.
        int showEntry = RLRecycler.GetShowEntryLink();
        int gridEntry = RLRecycler.GetEntryGridObjects();

        int countReposition = 0;

        // Extra grid objects are trimmed by the recycler, and its count says whether the grid
        // needs a new layout. Fewer objects than visible links stops the refresh.
        if(showEntry != gridEntry){
            if(showEntry < gridEntry){
                countReposition = RLRecycler.AutoRefreshGridObjects();
            }else if(showEntry > gridEntry){
                Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR showEntry=" + showEntry + ", objectEntry=" + gridEntry);
                return;
            }
        }


        //$ 바뀐게 있으면, 변경됨.
        for (int i = 0; i < showEntry; i++){
            //# 룸 인포 데이터.
            LinkRankingInfo tmpInfo = RLRecycler.GetRoomInfoOfShowIndex(i);

            //# 출력하는 그리드 오브젝트.
            GameObject grideObj = RLRecycler.GetGridObject(i);


            //# 연결이 같아?
            if(tmpInfo.linkObject == grideObj)
                continue;

            if(grideObj == null){
                Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR gridObject == null");
                return;
            }

            ChangeObject(grideObj, tmpInfo);
        }
        
        if(countReposition > 0)
            ugRoot.Reposition();
    }

    /// <summary>
    /// Matches records by gold rank. A new rank takes the recycler's next free link and gets a row
    /// only if it falls in the show area; the first shown link becomes the start point. A known
    /// rank replaces its data and is redrawn only while it is enabled and shown.
    /// </summary>
    void AddOrEditRankLink(stINFO_RANKINFO bBuffer, bool bReposition){
        LinkRankingInfo LRI = RLRecycler.FindLink(bBuffer.nGOLDRANK);
        if(LRI == null){
            LinkRankingInfo tmpLRI = RLRecycler.nextFree;
            tmpLRI.rankingInfo = bBuffer;
            tmpLRI.bEnable = true;
            //-------------------------------------------------------
            int index = RLRecycler.AddLink(tmpLRI);
            tmpLRI.bShow = RLRecycler.isShowArea(tmpLRI);
            if(tmpLRI.bShow == true){
				if(RLRecycler.linkStartPoint == -1){
					RLRecycler.linkStartPoint = index;
				}
			}
            
            tmpLRI.bReadyUpdate = true;
            
			if(tmpLRI.bShow == true)
            	AddRankingItem(tmpLRI, bReposition);
        }else{
			LRI.rankingInfo = bBuffer;
            LRI.bReadyUpdate = true;
            if(LRI.bEnable == true){
				if(LRI.bShow == true){
					UpdateRankLink(LRI);
				}
			}
        }
    }

    public void SetDragFinishedEvent(){
    }
    
    public void DeleteRankInfo(int rankNo){
        LinkRankingInfo tmpLRI = RLRecycler.FindLink(rankNo);
        if(tmpLRI == null){
            Debug.Log("MainHomeRankingInfo:DeleteRankInfo, #ERROR not found, nRankNo=" + rankNo);
            return;
        }

		// Read before DelLink, because the link is removed from the recycler afterward.
		bool bShow = tmpLRI.bShow;
		
        // The link chosen as the new start is looked up before deletion, since indices shift once
        // the entry is removed. Its new index is then found again.
        int index = RLRecycler.AutoRepositionStartPoint(tmpLRI);
        LinkRankingInfo tmpLRI2 = null;
        if(index != -1){
			tmpLRI2 = RLRecycler.GetLinkInfoOfIndex(index);
		}
		
		RLRecycler.DelLink(rankNo);
		
		if(tmpLRI2 != null){
			RLRecycler.linkStartPoint = RLRecycler.GetIndexOfLink(tmpLRI2);
		}
		
		// The window is recalculated and redrawn only when the deleted rank was on screen.
		if(bShow == true){
			RLRecycler.CalcStartPoint(RLRecycler.linkStartPoint);
			RefreshRankInfo ();
		}

    }

    public void ResetRanking(){
        ResetRankingInfoList();
        RLRecycler.ResetLink();
    }

    public void UpdateRankingInfos(){
		int count = gPTBuffer.INFO_CONNECT.lRANKLIST.Count;

		// Everything is cleared first, so a record missing from the new list leaves no row behind.
		ResetRanking();
		
		for(int i=0; i<count; i++){
			stINFO_RANKINFO tmpRanking = gPTBuffer.INFO_CONNECT.lRANKLIST[i];
			
			AddOrEditRankLink(tmpRanking, false);
		}



        //# 연동정보.
        stINFO_RANKINFO tmpRankInfo = new stINFO_RANKINFO();
        tmpRankInfo.nGOLDRANK       = 1000 + (int)FriendLinkKind.Invite;

        AddOrEditRankLink(tmpRankInfo, false);


        ugRoot.Reposition();

        int rankingNo = SetMyRankingNo();

        //#랭킹 상승하였나?

        bool           isUP    = false;
        int            prevRno = myRankingNo;
        // A lower number is a better rank. For example, going from 12 to 9 counts as a rise, but
        // only when both are known and the previous scene was "SCGameLobby".
        if ((rankingNo > 0) && (myRankingNo > 0) && (rankingNo < myRankingNo) && gPTBuffer.LastSceneName().Equals("SCGameLobby"))
            isUP = true;

        myRankingNo = rankingNo;

        if (isUP == true){
            PANEL_RankingChange.Instance.AniChangeInfo(prevRno, myRankingNo, GetRankInfo(myRankingNo), GetRankInfo(myRankingNo + 1));
        }else if(gPTBuffer.freeAllinFlag == true){
            gPTBuffer.freeAllinFlag = false;

            AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "OnTimerChangeShopScene", 0, 0.5f);
            return;
        }
    }
    void OnTimerChangeShopScene(int nID){
        MainHomeMenu.Instance.OnChangeShopScene();
    }

    /// <summary>
    /// Called when a gift send completes. It updates the record held by the saved row: the sent
    /// flag is cleared and the gold is lowered but never below zero. For example, 300 minus 500
    /// gives 0.
    /// </summary>
    public void completeGoldGift(int sendGold){
        if(forGoldGift == null){
            Debug.Log("completeGoldGift, #ERROR forGoldGift == null");
            return;
        }

        MainHomeRankingInfoItem rItem   = forGoldGift.GetComponent<MainHomeRankingInfoItem>();
        stINFO_RANKINFO rBuffer         = rItem.GetRankingInfo();
        
        rBuffer.nISSENDGOLD             = 0;
        rBuffer.nSENDGOLD              -= sendGold;
        if(rBuffer.nSENDGOLD < 0)
            rBuffer.nSENDGOLD           = 0;
        
        // rBuffer is the record the row itself returns, so the changes above apply to it before
        // the row is redrawn.
        rItem.SetUserInfo(null);
    }
}
