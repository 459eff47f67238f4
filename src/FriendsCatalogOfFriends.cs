/*
 * Builds and maintains a scrolling NGUI grid of friend rows, one prefab instance per friend
 * record, and keeps the raw records in a list. Records arrive through AddInfos or AddInfo, which
 * store them and can spawn rows through AddOrEditFriendLink, AddFriendItem and UpdateFriendLink;
 * AvtDownloader is then asked to load each row's avatar into the row's photo texture. EnableFocus
 * switches the view on or off, clears the rows, rotates the record lists and, when focusing, asks
 * FriendsSocketProcess for the friend list. A second list, INFOsForFind, holds the records from
 * before the last reset, and isFriend answers from that list. Each row removal here first releases
 * the row's photo texture from AvtDownloader and then destroys the object.
 */
using UnityEngine;

public class FriendsCatalogOfFriends : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach, such as
	/// FriendsInfoFriendItem.OnAddBlock.
	/// </summary>
	public static FriendsCatalogOfFriends Instance;
	
	public GameObject pfITEM;
	
	public UIGrid ugRoot;
	
	public UIScrollBar usbScroll;

	// #FRIENDS_INFO
	private System.Collections.Generic.List<stINFO_FRIENDINFO>	INFOs;
	/// <summary>
	/// Lookup list for isFriend. ResetContents(true) hands the current INFOs list over as a
	/// reference rather than copying it, so this list holds the records gathered before the most
	/// recent reset, not the ones being added now.
	/// </summary>
	private System.Collections.Generic.List<stINFO_FRIENDINFO>	INFOsForFind;
	
	/// <summary>
	/// True while the view is focused. The delete and break handlers and DeleteItem touch row
	/// objects only while this is set.
	/// </summary>
	private bool bFocusActive;
	private float saveScrollValue;

	
	void Awake()
	{
		Instance = this;
		
		// #FRIENDS_INFO
		this.INFOs = new System.Collections.Generic.List<stINFO_FRIENDINFO>();
		this.INFOsForFind = new System.Collections.Generic.List<stINFO_FRIENDINFO>();
	}
	
	// Use this for initialization
	void Start ()
	{
		// Clears any rows already under the grid and rotates the lists, so INFOsForFind becomes
		// the empty list made in Awake.
		ResetContents(true);
	}

	private int GetCountObject()
	{
		// The include-inactive flag is not passed, so inactive rows are not counted.
		FriendsInfoFriendItem[]	aItems = ugRoot.gameObject.GetComponentsInChildren<FriendsInfoFriendItem>();
		return aItems.Length;
	}
	
	/// <summary>
	/// Loads the friend's avatar into the row's photo texture at 74 by 74. The second argument is
	/// true only when the photo path string is non-empty.
	/// </summary>
	private void AutoMatchItemToObject(LinkFriendsInfo info, FriendsInfoFriendItem rItem)
	{
		// request download avatar
		AvtDownloader.Instance.reqAvatar(
			false,
			info.friendInfo.stFRIENDPROFILE.szPHOTO.Length > 0 ? true : false,
			false,
			info.friendInfo.stFRIENDPROFILE.szPHOTO,
			null,
			rItem.utPhoto,
			74, 74,
			false, false,
			info.friendInfo.stFRIENDPROFILE.nSEX, false);
	}
	
	/// <summary>
	/// Instantiates the row prefab under the grid, links it to info, fills its labels, then starts
	/// the avatar load. Layout is optional so batch callers such as AddInfos can reposition the
	/// grid once at the end instead of once per row.
	/// </summary>
	private void AddFriendItem(LinkFriendsInfo info, bool bReposition)
	{
		GameObject	objITEM = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		
		FriendsInfoFriendItem rItem = objITEM.GetComponent<FriendsInfoFriendItem>();
		info.linkObject = objITEM;
		// linkObject must be assigned before this call, or UpdateFriendLink logs an error and the
		// row stays unfilled.
		UpdateFriendLink(info);
		AutoMatchItemToObject(info, rItem);
		
		if (bReposition == true)
		{
			ugRoot.Reposition();
		}
	}
	
	private void UpdateFriendLink(LinkFriendsInfo LRI)
	{
		if (null == LRI)
		{
			Debug.Log("FriendsCatalogOfFriends:UpdateFriendLink, #ERROR LinkFriendsInfo == null");
			return;
		}
		
		if (null == LRI.linkObject)
		{
			Debug.Log("FriendsCatalogOfFriends:UpdateFriendLink, #ERROR LinkFriendsInfo.linkObject == null");
			return;
		}
		
		// The refresh is one-shot: the flag is cleared below, so a second call on the same link
		// does nothing until something sets bReadyUpdate again.
		if (false == LRI.bReadyUpdate)
			return;
		
		LRI.bReadyUpdate = false;
		
		FriendsInfoFriendItem rItem = LRI.linkObject.GetComponent<FriendsInfoFriendItem>();
		rItem.UpdateInfo(LRI.friendInfo);
	}

	
	/// <summary>
	/// Each call wraps the record in a new link and builds a new row; no existing row is looked up.
	/// bShow is set true just above, so the row is always created.
	/// </summary>
	private void AddOrEditFriendLink(stINFO_FRIENDINFO friendInfo, bool bReposition)
	{
		LinkFriendsInfo		info = new LinkFriendsInfo();

		info.friendInfo = friendInfo;
		
		info.bEnable = true;
		info.bReadyUpdate = true;
		info.bShow = true;
		
		if (true == info.bShow)
		{
			AddFriendItem(info, bReposition);
		}
	}
	
	/// <summary>
	/// Searches all rows, inactive ones included, for the first whose profile ID equals szID. With
	/// no match nothing changes; otherwise the row's texture is released, the row is destroyed and
	/// the grid is laid out again.
	/// </summary>
	private void DeleteFriendInfo(string szID)
	{
		FriendsInfoFriendItem[]		infoList = ugRoot.GetComponentsInChildren<FriendsInfoFriendItem>(true);
		int	nIDX = -1;
		
		for (int i=0; i<infoList.Length; i++)
		{
			if (infoList[i].INFO.stFRIENDPROFILE.szID.Equals(szID) == true)
			{
				nIDX = i;
				break;
			}
		}
		
		if (nIDX == -1)
			return;
		
		AvtDownloader.Instance.SetBreakUITexture(infoList[nIDX].utPhoto);
		// DestroyImmediate removes the row before Reposition runs, so the gap closes in the same
		// frame; a deferred Destroy would still be counted by the layout.
		DestroyImmediate(infoList[nIDX].gameObject);
		
		ugRoot.Reposition();
	}
	
	private void OnDeleteObjectEventHandler(GameObject obj)
	{
		// Ignored while the view is not focused.
		if (false == bFocusActive)
			return;
		
		FriendsInfoFriendItem rItem = obj.GetComponent<FriendsInfoFriendItem>();
		if (null == rItem)
		{
			Debug.Log("FriendsCatalogOfFriends:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
		DestroyImmediate(rItem.gameObject);
	}
	
	/// <summary>
	/// Releases the row's photo texture from AvtDownloader but keeps the row object, unlike
	/// OnDeleteObjectEventHandler.
	/// </summary>
	public void OnBreakObjectEventHandler(GameObject obj)
	{
		if (false == bFocusActive)
			return;
		
		FriendsInfoFriendItem rItem = obj.GetComponent<FriendsInfoFriendItem>();
		if (null == rItem)
		{
			Debug.Log("FriendsCatalogOfFriends:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}

		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}

	
	public bool	isFocus()
	{
		return bFocusActive;
	}
	
	/// <summary>
	/// Destroys the rows, resets the scroll bar to 0 and, with bIncludeList, moves the current
	/// records into the lookup list and starts INFOs empty. The previous lookup list is dropped.
	/// </summary>
	public void ResetContents(bool bIncludeList)
	{
		// Without the include-inactive flag, only active rows are found and destroyed.
		FriendsInfoFriendItem[] aItems = ugRoot.gameObject.GetComponentsInChildren<FriendsInfoFriendItem>();
		// i holds the count and j counts up, so index i-1-j walks from the last row to the first:
		// for 3 rows it visits 2, 1, 0.
		for (int i=aItems.Length, j=0; j<i; j++)
		{
			AvtDownloader.Instance.SetBreakUITexture(aItems[i-1-j].utPhoto);
			DestroyImmediate(aItems[i-1-j].gameObject);
		}
		usbScroll.value = 0;
		saveScrollValue = 0;

		if (true == bIncludeList)
		{
			this.INFOsForFind = this.INFOs;
			this.INFOs = new System.Collections.Generic.List<stINFO_FRIENDINFO>();
		}
	}

	/// <summary>
	/// Two passes over the same list, first nISCONNECTED 1 and then 0, put online friends ahead of
	/// offline ones in both INFOs and the grid. For example, the server order A off, B on, C off
	/// becomes B, A, C. Records with any other value are skipped.
	/// </summary>
	public void AddInfos(R_INFO_FRIENDLISTREQ infoList, bool bCreateItem)
	{
		for (int i=0; i<infoList.lFRIENDLIST.Count; i++)
		{
			stINFO_FRIENDINFO info = infoList.lFRIENDLIST[i];
			if (info.stCONNECTINFO.nISCONNECTED == 1)
			{
				this.AddInfo(info, bCreateItem);
			}
		}
		for (int i=0; i<infoList.lFRIENDLIST.Count; i++)
		{
			stINFO_FRIENDINFO info = infoList.lFRIENDLIST[i];
			if (info.stCONNECTINFO.nISCONNECTED == 0)
			{
				this.AddInfo(info, bCreateItem);
			}
		}
		
		ugRoot.Reposition();
	}
	
	/// <summary>
	/// Null records are logged and dropped. Every other record is kept in INFOs, and a row is built
	/// only when bCreateItem is true, without a layout pass.
	/// </summary>
	public void AddInfo(stINFO_FRIENDINFO info, bool bCreateItem)
	{
		if (null == info)
		{
			Debug.Log("FriendsCatalogOfFriends:AddInfos, #ERROR info == null");
			return;
		}
		
		INFOs.Add(info);
		
		if (true == bCreateItem)
		{
			AddOrEditFriendLink(info, false);
		}
	}

	/// <summary>
	/// Builds a row for every stored record. Existing rows are not cleared and the grid is not
	/// repositioned here.
	/// </summary>
	public void ReCreateItems()
	{
		for (int i=0; i<INFOs.Count; i++)
		{
			stINFO_FRIENDINFO info = INFOs[i];
			AddOrEditFriendLink(info, false);
		}
	}
	
	/// <summary>
	/// Removes the first record whose ID matches and returns true, or returns false when none
	/// matches. The row goes away only while focused. INFOsForFind is a separate list and is left
	/// unchanged, so isFriend can still report this ID.
	/// </summary>
	public bool DeleteItem(string szID)
	{
		for (int i=0; i<INFOs.Count; i++)
		{
			if (INFOs[i].stFRIENDPROFILE.szID.Equals(szID) == true)
			{
				stINFO_FRIENDINFO info = INFOs[i];
				// Returning right after the removal keeps the loop from continuing over the list
				// it has just changed.
				INFOs.Remove(info);
				
				//Destroy if ...
				if (true == bFocusActive)
				{
					DeleteFriendInfo(szID);
				}
				
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Reads only the records held before the last ResetContents(true), so friends added since then
	/// are not found until the next reset.
	/// </summary>
	public bool	isFriend(string szID)
	{
		for (int i=0; i<INFOsForFind.Count; i++)
		{
			if (INFOsForFind[i].stFRIENDPROFILE.szID.Equals(szID))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Focus is set before the reset so the handlers see the new state. The reset then clears the
	/// rows and rotates the lists, and the scroll bar is shown or hidden to match.
	/// </summary>
	public void EnableFocus(bool bFocus)
	{
		this.bFocusActive = bFocus;
		
		ResetContents(true);
		
		this.usbScroll.gameObject.SetActive(bFocus);
		
		if (bFocus == true)
		{
			//Activate로 변경되면
			FriendsSocketProcess.Instance.PP_FriendListReq();
		}
		else
		{
			Debug.Log("FriendsCatalogOfFriends, ResetContents...");
		}
	}
	
	/// <summary>
	/// Stores the record in PANEL_QA.argValue and opens a yes/no prompt with the friend's photo,
	/// ID, nickname and sex. The answer arrives in OnAddBlockQA, which reads the record back from
	/// argValue.
	/// </summary>
	public void OnAddBlockProcess(stINFO_FRIENDINFO info)
	{
		PANEL_QA.Instance.argValue = info;
		PANEL_QA_PHOTO.Instance.MessageYesNo(
			info.stFRIENDPROFILE.szPHOTO,
			info.stFRIENDPROFILE.szID,
			info.stFRIENDPROFILE.szNICK,
			info.stFRIENDPROFILE.nSEX,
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
		
		// The cast relies on argValue still holding the friend record stored by OnAddBlockProcess.
		// It is cleared right after so the next prompt starts empty.
		stINFO_FRIENDINFO info = (stINFO_FRIENDINFO)PANEL_QA.Instance.argValue;
		PANEL_QA.Instance.argValue = null;

		FriendsSocketProcess.Instance.PP_BlockFriend(
			1,
			info.stFRIENDPROFILE,
			info.stTYPE,
			0,0,0);
	}
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps a disabled catalog from getting icon
	/// callbacks and avoids a double subscription after re-enabling.
	/// </summary>
	void OnEnable()
	{
		webAppInfos.Instance.onDownloadedAppIconImageHandler += OnDownloadedAppIconImageHandler;
	}
	
	void OnDisable()
	{
		webAppInfos.Instance.onDownloadedAppIconImageHandler -= OnDownloadedAppIconImageHandler;
	}
	
	/// <summary>
	/// When any app icon finishes downloading, every active row retries AttachAppIcon. Rows that
	/// already have an icon return at once.
	/// </summary>
	void OnDownloadedAppIconImageHandler( APP_STATE info )
	{
		FriendsInfoFriendItem[] items = this.ugRoot.gameObject.GetComponentsInChildren<FriendsInfoFriendItem>();
		for (int i=items.Length, j=0; j<i; j++)
		{
			items[j].AttachAppIcon();
		}
	}
}
