/*
 * Keeps a list of message records and a scrolling grid of message rows, with each avatar taken
 * from the sender's profile, and follows the same add, reset and delete flow as the friends
 * catalog. Rows are built only for some message types, while every record is stored. Rows and
 * records are matched by the pair nHMSGIDX and nLMSGIDX. Deleting a NORMAL_TEXT message lowers
 * FriendsInterface's message count. EnableFocus either requests the message list or rebuilds rows
 * from the stored records.
 */
using UnityEngine;

public class FriendsCatalogOfMessage : MonoBehaviour
{
	public static FriendsCatalogOfMessage Instance;
	
	public GameObject pfITEM;
	
	public UIGrid ugRoot;
	
	public UIScrollView udpMessage;
	public UIScrollBar usbScroll;
	
	private System.Collections.Generic.List<stINFO_MESSAGE> INFOs;

	private bool bFocusActive;
	private float saveScrollValue;


	void Awake()
	{
		Instance = this;
		
		this.INFOs = new System.Collections.Generic.List<stINFO_MESSAGE>();
	}
	
	// Use this for initialization
	void Start ()
	{
		ResetContents(true);
	}

	private int GetCountObject()
	{
		// Unlike the friends catalog, inactive rows are counted too.
		FriendsInfoMessageItem[]	aItems = ugRoot.gameObject.GetComponentsInChildren<FriendsInfoMessageItem>(true);
		return aItems.Length;
	}
	
	/// <summary>
	/// Loads the sender's avatar into the row's photo texture at 74 by 74, and flags whether the
	/// photo path is non-empty.
	/// </summary>
	private void AutoMatchItemToObject(LinkFriendsInfo info, FriendsInfoMessageItem rItem)
	{
		// request download avatar
		AvtDownloader.Instance.reqAvatar(
			false,
			info.messageInfo.stFROMPROFILE.szPHOTO.Length > 0 ? true : false,
			false,
			info.messageInfo.stFROMPROFILE.szPHOTO,
			null,
			rItem.utPhoto,
			74, 74,
			false, false,
			info.messageInfo.stFROMPROFILE.nSEX, false);
	}
	
	private void AddMessageItem(LinkFriendsInfo info, bool bReposition)
	{
		GameObject	objITEM = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		
		// Points the row's drag component at this catalog's scroll view so that dragging on a row
		// scrolls the list. The prefab must carry a UIDragScrollView, or this line throws.
		objITEM.GetComponent<UIDragScrollView>().scrollView = udpMessage;
		
		FriendsInfoMessageItem rItem = objITEM.GetComponent<FriendsInfoMessageItem>();
		info.linkObject = objITEM;
		// linkObject is assigned just above because UpdateMessageLink returns early without it.
		UpdateMessageLink(info);
		AutoMatchItemToObject(info, rItem);
		
		if (bReposition == true)
		{
			ugRoot.Reposition();
		}
	}
	
	private void UpdateMessageLink(LinkFriendsInfo LRI)
	{
		if (null == LRI)
		{
			Debug.Log("FriendsCatalogOfMessage:UpdateMessageLink, #ERROR LinkFriendsInfo == null");
			return;
		}
		
		if (null == LRI.linkObject)
		{
			Debug.Log("FriendsCatalogOfMessage:UpdateMessageLink, #ERROR LinkFriendsInfo.linkObject == null");
			return;
		}
		
		if (false == LRI.bReadyUpdate)
			return;
		
		LRI.bReadyUpdate = false;
		
		FriendsInfoMessageItem rItem = LRI.linkObject.GetComponent<FriendsInfoMessageItem>();
		rItem.UpdateInfo(LRI.messageInfo);
	}

	private void AddOrEditMessageLink(stINFO_MESSAGE msgInfo, bool bReposition)
	{
		LinkFriendsInfo		info = new LinkFriendsInfo();
		
		info.messageInfo = msgInfo;
		
		info.bReadyUpdate = true;
		info.bEnable = true;
		info.bShow = true;
		
		if (true == info.bShow)
		{
			AddMessageItem(info, bReposition);
		}
	}
	
	/// <summary>
	/// Finds the first row, inactive ones included, whose message matches both nHMSGIDX and
	/// nLMSGIDX. It releases that row's texture, destroys it at once and lays out the grid again.
	/// With no match nothing changes.
	/// </summary>
	private void DeleteMessageInfo(int hIdx, int lIdx)
	{
		FriendsInfoMessageItem[]	MFIs = ugRoot.GetComponentsInChildren<FriendsInfoMessageItem>(true);
		int nIDX = -1;
		
		for (int i=0; i<MFIs.Length; i++)
		{
			if ((MFIs[i].INFO.nHMSGIDX == hIdx) && (MFIs[i].INFO.nLMSGIDX == lIdx))
			{
				nIDX = i;
				break;
			}
		}
		
		if (-1 == nIDX)
			return;
		
		AvtDownloader.Instance.SetBreakUITexture(MFIs[nIDX].utPhoto);
		DestroyImmediate(MFIs[nIDX].gameObject);
		
		ugRoot.Reposition();
	}

	private void OnDeleteObjectEventHandler(GameObject obj)
	{
		if (false == bFocusActive)
			return;
		
		FriendsInfoMessageItem rItem = obj.GetComponent<FriendsInfoMessageItem>();
		if (null == rItem)
		{
			Debug.Log("FriendsCatalogOfMessage:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
		DestroyImmediate(rItem.gameObject);
	}
	
	public void OnBreakObjectEventHandler(GameObject obj)
	{
		if (false == bFocusActive)
			return;
		
		FriendsInfoMessageItem rItem = obj.GetComponent<FriendsInfoMessageItem>();
		if (null == rItem)
		{
			Debug.Log("FriendsCatalogOfMessage:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}
	

	public bool	isFocus()
	{
		return bFocusActive;
	}
	
	/// <summary>
	/// Destroys every row, inactive ones included, and resets the scroll bar to 0. With
	/// bIncludeList the record list starts over empty, because this catalog keeps no separate
	/// lookup list.
	/// </summary>
	public void ResetContents(bool bIncludeList)
	{
		FriendsInfoMessageItem[] aItems = ugRoot.gameObject.GetComponentsInChildren<FriendsInfoMessageItem>(true);
		for (int i=aItems.Length, j=0; j<i; j++)
		{
			AvtDownloader.Instance.SetBreakUITexture(aItems[i-1-j].utPhoto);
			DestroyImmediate(aItems[i-1-j].gameObject);
		}
		usbScroll.value = 0;
		saveScrollValue = 0;

		if (true == bIncludeList)
		{
			this.INFOs = new System.Collections.Generic.List<stINFO_MESSAGE>();
		}
	}
	
	public void AddInfo(stINFO_MESSAGE info, bool bCreateItem)
	{
		if (null == info)
		{
			Debug.Log("FriendsCatalogOfMessage:AddInfo, #ERROR info == null");
			return;
		}

		INFOs.Add(info);
		
		if (true == bCreateItem)
		{
			// Every non-null message is stored, but a row is built only for types below APP_INVITE
			// or equal to APP_REQ_ACCEPT or APP_REQ_REJECT. Other types stay in INFOs with no row.
			if (info.nMSGTYPE < (int)eMessageType.APP_INVITE || info.nMSGTYPE == (int)eMessageType.APP_REQ_ACCEPT || info.nMSGTYPE == (int)eMessageType.APP_REQ_REJECT)
			{
				AddOrEditMessageLink(info, false);
			}
		}
	}

	/// <summary>
	/// Keeps the order the list arrives in and lays out the grid once after all rows are added.
	/// </summary>
	public void AddInfos(R_INFO_MSGLISTREQ infoList, bool bCreateItem)
	{
		for (int i=0; i<infoList.lMESSAGELIST.Count; i++)
		{
			stINFO_MESSAGE info = infoList.lMESSAGELIST[i];
			this.AddInfo(info, bCreateItem);
		}
		
		ugRoot.Reposition();
	}

	
	/// <summary>
	/// Uses the same type filter as AddInfo but repositions after each row, so N qualifying records
	/// cause N layout passes.
	/// </summary>
	public void ReCreateItems()
	{
		for (int i=0; i<INFOs.Count; i++)
		{
			stINFO_MESSAGE info = INFOs[i];
			
			if (info.nMSGTYPE < (int)eMessageType.APP_INVITE || info.nMSGTYPE == (int)eMessageType.APP_REQ_ACCEPT || info.nMSGTYPE == (int)eMessageType.APP_REQ_REJECT)
			{
				AddOrEditMessageLink(info, true);
			}
		}
	}

	/// <summary>
	/// Removes the first record matching both indices. A NORMAL_TEXT message lowers the message
	/// count whether or not the view is focused, and its row is removed only while focused.
	/// </summary>
	public bool DeleteItem(int nHMSGIdx, int nLMSGIdx)
	{
		for (int i=0; i<INFOs.Count; i++)
		{
			if (INFOs[i].nHMSGIDX == nHMSGIdx && INFOs[i].nLMSGIDX == nLMSGIdx)
			{
				stINFO_MESSAGE	info = INFOs[i];
				INFOs.Remove(info);
				
				if ((int)eMessageType.NORMAL_TEXT == info.nMSGTYPE)
				{
					FriendsInterface.Instance.DecMessageCount();
				}

				//Destroy if ...
				if (true == bFocusActive)
				{
					DeleteMessageInfo(nHMSGIdx, nLMSGIdx);
				}
				
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Focus is set before the reset so the handlers see the new state, and the scroll bar is shown
	/// or hidden to match. When focusing, the list is requested if INFOs is empty; otherwise rows
	/// are rebuilt from it.
	/// </summary>
	public void EnableFocus(bool bFocus)
	{
		this.bFocusActive = bFocus;
		
		ResetContents(true);
		
		this.usbScroll.gameObject.SetActive(bFocus);
		
		if (bFocus == true)
		{
			if( this.INFOs.Count == 0 )
				FriendsSocketProcess.Instance.PP_MsgListReq();
			else 
				ReCreateItems();
		}
		else
		{
			ResetContents(false);
			
			Debug.Log("FriendsCatalogOfMessage, ResetContents...");
		}
	}
	
	public void OnAddBlockProcess(stINFO_MESSAGE info)
	{
		PANEL_QA.Instance.argValue = info;
		PANEL_QA_PHOTO.Instance.MessageYesNo(
			info.stFROMPROFILE.szPHOTO,
			info.stFROMPROFILE.szID,
			info.stFROMPROFILE.szNICK,
			info.stFROMPROFILE.nSEX,
			LTEXTUI.get(LTEXTUIIDX.FRIENDS_BLOCK_QA),
			this.OnAddBlockQA);
		PANEL_QA_PHOTO.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.FRIENDS_BLOCK_QA_INFO));
	}
	
	void OnAddBlockQA(QA_ACK ack)
	{
		if (QA_ACK.YES != ack)
		{
			return;
		}
		
		stINFO_MESSAGE info = (stINFO_MESSAGE)PANEL_QA.Instance.argValue;
		PANEL_QA.Instance.argValue = null;

		// A default stINFO_FRIENDTYPE goes out with the message's nHMSGIDX and nLMSGIDX, and the
		// first argument is 0 where the friends catalog passes 1.
		stINFO_FRIENDTYPE type = new stINFO_FRIENDTYPE();
		FriendsSocketProcess.Instance.PP_BlockFriend(
			0,
			info.stFROMPROFILE,
			type,
			info.nHMSGIDX,
			info.nLMSGIDX,
			0);
	}
}
