/*
 * Lists the gold boxes received from other users as rows under a UIGrid, and sends requests to
 * take one box or all of them. UpdateGoldBoxInfos builds one row for each entry in INFOs by
 * wrapping it in a LinkRankingInfo, which keeps a link to the row object and is shown through
 * UpdateGoldBoxLink. Button clicks on a row come back to this component, and OnBtnTake sends the
 * take request through MainHomeSocketProcess after a phone-confirmation check. Server replies then
 * call UpdateGoldBoxReceive to zero the row's gold or DeleteGoldBoxInfo to drop both the row and
 * its INFOs entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MainHomeGoldBox : MonoBehaviour
{
    public static MainHomeGoldBox Instance;

    public GameObject pfITEM;
    public UIGrid ugRoot;
    public UIScrollBar usbRankList;
    public UILabel ulGoldBoxEmpty;

    public List<stINFO_GOLDBOXMSG> INFOs;     // MainHomeSocketProcess 에서 update 됨

    /// <summary>
    /// Row whose take button was pressed. It is kept in a field because GoldBoxReceiveReq takes no
    /// arguments and may be called again by name after phone confirmation.
    /// </summary>
    private GameObject goldBoxReceiveObject;
	private float saveScrollValue = 0;
	
    void Awake()
    {
        Instance = this;
    }

	void Start ()
	{
        SetUIText();
	}

    void SetUIText()
    {
        // The empty-list label starts hidden, and UpdateGoldBoxInfos shows it only when INFOs has
        // no entries.
        ulGoldBoxEmpty.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_GB_EMPTY);
        ulGoldBoxEmpty.enabled = false;
    }

    //////////////////////////////////////////////////////////////////////////////
    
    void ResetGoldBoxInfoList()
    {
        // Passing true also picks up inactive rows. The avatar texture of each row is released
        // before the row is destroyed.
        MainHomeRankingInfoItem[] MRs = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        int MRs_max = MRs.Length;
        for (int i = 0; i < MRs_max; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(MRs[MRs_max - 1 - i].utPhoto);
            DestroyImmediate(MRs[MRs_max - 1 - i].gameObject);
        }

        // Scrolls the list back to the top now that it is empty.
        usbRankList.value = 0f;
		saveScrollValue = 0f;
        ulGoldBoxEmpty.enabled = false;
    }

    
    void OnBtnLinkFriend(GameObject obj)
    {
        if (MainHomeMenu.Instance.isRankingMode()) return;
    }

    void OnBtnUserInfo(GameObject obj)
    {
        // Ignored while a game socket is active or the menu is in ranking mode.
        if (GameSocket.isActive) return;
        if (MainHomeMenu.Instance.isRankingMode()) return;

        // The button is a child of the row, so its parent holds the row component and the box
        // data.
        MainHomeRankingInfoItem RII = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();
        if (RII == null)
        {
            Debug.Log("OnBtnUserInfo, #ERROR rankItem == null");
            return;
        }

        // 친구정보 패킷 요청
        MainHomeSocketProcess.Instance.PP_UserInfoReq(RII.GetGoldBoxInfo().szFROMID);
    }

    void OnBtnTake(GameObject obj)  // GoldBox Take
    {
        // The PANEL_TakeGoldAni check stops a second take while the take animation is still
        // playing.
        if (GameSocket.isActive) return;
        if (MainHomeMenu.Instance.isRankingMode()) return;
        if (PANEL_TakeGoldAni.Instance.isActive()) return;
        goldBoxReceiveObject = obj.transform.parent.gameObject;

        // Takes the spot from the click position before the request is sent.
        PANEL_TakeGoldAni.Instance.SetSpotPoint(Input.mousePosition.x, Input.mousePosition.y);

        GoldBoxReceiveReq();
    }

    void GoldBoxReceiveReq()
    {
        // Guards against a call by name that arrives before any take button has recorded a row.
        if (goldBoxReceiveObject == null)
        {
            Debug.Log("MainHomeGoldBox:GoldBoxReceiveReq, #ERROR goldBoxReceiveObject == null");
            return;
        }

        MainHomeRankingInfoItem itemInfo = goldBoxReceiveObject.GetComponent<MainHomeRankingInfoItem>();

        stINFO_GOLDBOXMSG info = itemInfo.GetGoldBoxInfo();
        if (info == null)
        {
            Debug.Log("MainHomeGoldBox:GoldBoxReceiveReq, #ERROR info == null");
            return;
        }

        // 폰 등록 유도
        if (info.nFROMSEX < 3)
        {
            // Only when nFROMSEX is below 3 and the phone is not yet confirmed. This method is
            // then registered by name as the follow-up and the confirm window opens, so the
            // request is sent later rather than now.
            if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0)
            {
                PANEL_PhoneConfirm.Instance.SetAfterEvent(gameObject, "GoldBoxReceiveReq");
                PANEL_PhoneConfirm.Instance.EnableWindow(true);
                return;
            }
        }

        // Sends both message indices with a last argument of 0 to take this one box.
        // GoldBoxReceiveAllReq passes 0, 0, 1 instead.
        MainHomeSocketProcess.Instance.PP_GoldBoxRec(info.nHMSGIDX, info.nLMSGIDX, 0);
    }

    public void GoldBoxReceiveAllReq()
    {
        // Taking all boxes always needs a confirmed phone, unlike the single take, which checks
        // nFROMSEX first.
        if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0)
        {
            PANEL_PhoneConfirm.Instance.SetAfterEvent(gameObject, "GoldBoxReceiveAllReq");
            PANEL_PhoneConfirm.Instance.EnableWindow(true);
        }
        else
        {
            MainHomeSocketProcess.Instance.PP_GoldBoxRec(0, 0, 1);
        }
    }

    //////////////////////////////////////////////////////////////////////////////

    int GetCountObject()
    {
        MainHomeRankingInfoItem[] MRs = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        return MRs.Length;
    }

    /// <summary>
    /// Pads to at least seven digits, for example 42 gives "0000042", so names of equal length
    /// compare as strings in the same order as their numbers, up to 9999999.
    /// </summary>
    string GetObjectNumberToFormString(int no)
    {
        string returnStr = string.Empty;
        if (no < 10) returnStr = "000000" + no.ToString();
        else if (no < 100) returnStr = "00000" + no.ToString();
        else if (no < 1000) returnStr = "0000" + no.ToString();
        else if (no < 10000) returnStr = "000" + no.ToString();
        else if (no < 100000) returnStr = "00" + no.ToString();
        else if (no < 1000000) returnStr = "0" + no.ToString();
        else returnStr = no.ToString();
        return returnStr;
    }

    void AutoMatchItemToObject(LinkRankingInfo info, MainHomeRankingInfoItem rii)
    {
        // Points the three row buttons at this object so that the click handlers in this class
        // receive them.
        rii.ubmLinkFriend.target = gameObject;
        rii.ubmUserInfo.target = gameObject;
        rii.ubmTake.target = gameObject;

        // Loads a 64 by 64 avatar into the row's photo texture. The second argument is true only
        // when szPHOTO is not empty, and nFROMSEX % 2 is passed through as the second-to-last
        // argument.
        AvtDownloader.Instance.reqAvatar(false
                                                , info.goldBoxInfo.szPHOTO.Length > 0 ? true : false
                                                , false
                                                , info.goldBoxInfo.szPHOTO
                                                , null
                                                , rii.utPhoto
                                                , 64.0f
                                                , 64.0f
                                                , false
                                                , false
                                                , info.goldBoxInfo.nFROMSEX % 2
											    , false);
    }

    void AddGoldBoxItem(LinkRankingInfo info, bool bReposition)
    {
        GameObject obj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
        // Names the row after its padded low message index.
        obj.name = GetObjectNumberToFormString(info.goldBoxInfo.nLMSGIDX);

        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();

        // Links both ways: the row knows its LinkRankingInfo and the info knows its row, which
        // UpdateGoldBoxLink needs.
        rItem.GoldBoxLinkInfo = info;
        info.linkObject = obj;
        UpdateGoldBoxLink(info);

        AutoMatchItemToObject(info, rItem);

        // UpdateGoldBoxInfos passes false and repositions once after all rows are added.
        if (bReposition) ugRoot.Reposition();
    }

    void UpdateGoldBoxLink(LinkRankingInfo LRI)
    {
        if (LRI == null)
        {
            Debug.Log("MainHomeGoldBox:UpdateRankingList, #ERROR LinkRankingInfo == null");
            return;
        }

        if (LRI.linkObject == null)
        {
            Debug.Log("MainHomeGoldBox:UpdateRankingList, #ERROR LinkRankingInfo.linkObject == null");
            return;
        }

        // bReadyUpdate works as a dirty flag, so the row is refreshed only once for each time the
        // flag is set.
        if (!LRI.bReadyUpdate) return;
        LRI.bReadyUpdate = false;

        stINFO_GOLDBOXMSG gBox = LRI.goldBoxInfo;
        MainHomeRankingInfoItem rItem = LRI.linkObject.GetComponent<MainHomeRankingInfoItem>();
        rItem.SetGlodBox(gBox);
    }

    void OnDeleteObjectEventHandler(GameObject obj)
    {
        // Rows are not destroyed in ranking mode.
        if (MainHomeMenu.Instance.isRankingMode()) return;

        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
        if (rItem == null)
        {
            Debug.Log("MainHomeGoldBox:OnDeleteObjectEventHandler, #ERROR rItem == null");
            return;
        }

        AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
        DestroyImmediate(rItem.gameObject);
    }

    /// <summary>
    /// Frees only the row's avatar texture. The row itself stays.
    /// </summary>
    public void OnBreakObjectEventHandler(GameObject obj)
    {
        if (MainHomeMenu.Instance.isRankingMode()) return;
        if (obj == null) return;

        MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
        if (rItem == null)
        {
            Debug.Log("MainHomeGoldBox:OnBreakObjectEventHandler, #ERROR rItem == null");
            return;
        }

        AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
    }

	// 백그라운드 O
    //////////////////////////////////////////////////////////////////////////////

    public void ResetGoldBox()
    {
        ResetGoldBoxInfoList();
    }

	// 백그라운드 X
    public void ResetAndUpdate()
    {
        // Clears every row and then rebuilds from INFOs. UpdateGoldBoxInfos alone adds rows
        // without removing the old ones.
        ResetGoldBoxInfoList();
        UpdateGoldBoxInfos();
    }

    /// <summary>
    /// Always builds a new LinkRankingInfo with all flags set, so every call adds a new row.
    /// </summary>
    void AddOrEditRankLink(stINFO_GOLDBOXMSG bBuffer, bool bReposition)
    {
        LinkRankingInfo LRI = new LinkRankingInfo();

        LRI.goldBoxInfo = bBuffer;
        LRI.bEnable = true;
        LRI.bReadyUpdate = true;
        LRI.bShow = true;

        if (LRI.bShow) AddGoldBoxItem(LRI, bReposition);
    }

    public void UpdateGoldBoxInfos()
    {
        if (INFOs == null)
        {
            Debug.Log("MainHomeGoldBox:UpdateGoldBoxInfos, #ERROR INFOs == null");
            return;
        }

        Debug.Log("MainHomeGoldBox:UpdateGoldBoxInfos, CHECK INFOs.Count=" + INFOs.Count);
        int max_GBinfo = INFOs.Count;
        // Adds rows without repositioning and then lays out the grid once below, which saves a
        // reposition for each row.
        for (int i = 0; i < max_GBinfo; i++)
        {
            stINFO_GOLDBOXMSG GB_info = INFOs[i];
            AddOrEditRankLink(GB_info, false);
        }

        ugRoot.Reposition();

        // Empty 상태
        if (max_GBinfo > 0)
        {
            ulGoldBoxEmpty.enabled = false;
        }
        else
        {
            ulGoldBoxEmpty.enabled = true;
        }
    }

    /// <summary>
    /// Finds the row by matching both high and low message indices. If no row matches, nothing
    /// changes.
    /// </summary>
    public void UpdateGoldBoxReceive(int hIdx, int lIdx)
    {
        LinkRankingInfo LRI = null;
        MainHomeRankingInfoItem[] MRs = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        for (int i = 0; i < MRs.Length; i++)
        {
            if (MRs[i].GoldBoxLinkInfo.goldBoxInfo.nHMSGIDX == hIdx && MRs[i].GoldBoxLinkInfo.goldBoxInfo.nLMSGIDX == lIdx)
            {
                LRI = MRs[i].GoldBoxLinkInfo;
                break;
            }
        }

        if (LRI != null)
        {
            Debug.Log("UpdateGoldBoxReceive, received name=" + LRI.goldBoxInfo.szFROMID);
            LRI.bReadyUpdate = true;
            // Sets the gold to 0 and marks the link dirty so that UpdateGoldBoxLink redraws the
            // row as taken.
            LRI.goldBoxInfo.nRECGOLD = 0;

            if (LRI.linkObject != null)
            {
                UpdateGoldBoxLink(LRI);
            }
        }
    }

    /// <summary>
    /// Both the row and the INFOs entry are matched by the pair of indices. When no row matches,
    /// the method returns before touching INFOs or the gift count.
    /// </summary>
    public void DeleteGoldBoxInfo(int hIdx, int lIdx)
    {
        LinkRankingInfo LRI = null;
        MainHomeRankingInfoItem RII = null;
        MainHomeRankingInfoItem[] MRs = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
        for (int i = 0; i < MRs.Length; i++)
        {
            if (MRs[i].GoldBoxLinkInfo.goldBoxInfo.nHMSGIDX == hIdx && MRs[i].GoldBoxLinkInfo.goldBoxInfo.nLMSGIDX == lIdx)
            {
                LRI = MRs[i].GoldBoxLinkInfo;
                RII = MRs[i];
                break;
            }
        }

        if (LRI == null)
        {
            Debug.Log("DeleteGoldBoxInfo, #ERROR not found lIdx=" + lIdx);
            return;
        }
        AvtDownloader.Instance.SetBreakUITexture(RII.utPhoto);
        DestroyImmediate(RII.gameObject);

        // Removes only the first matching entry.
        for (int i = 0; i < INFOs.Count; i++)
        {
            stINFO_GOLDBOXMSG info = INFOs[i];
            if (info.nHMSGIDX == hIdx && info.nLMSGIDX == lIdx)
            {
                INFOs.Remove(info);
                break;
            }
        }

        // Once the last entry is gone, ResetAndUpdate clears any leftover rows and shows the empty
        // label.
        if (INFOs.Count == 0)
        {
            ResetAndUpdate();
        }

        // 남은 아이템 리포지션
        ugRoot.Reposition();

        // Runs once for each deleted box.
        MainHomeMenu.Instance.DecGiftBoxCount();
    }
}
