/*
 * Keeps an ordered list of friend, message or block entries and a sliding window of at most
 * MAX_OBJECTS (15) entries that are displayed with grid GameObjects. Entries come from a pool in
 * which active -1 means free: nextFree hands one out, AddLink appends it to linkList, and the Del
 * methods remove it and free it. linkStartPoint marks where the window starts; the Move methods
 * shift it across entries that have bEnable set. CalcStartPoint sets bShow inside the window and
 * clears it outside. Events let the owner react to pool changes, sorting passes, grid deletions
 * and objects released from entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
/// One list entry. active is -1 while the entry is free in the pool and 0 once handed out. bEnable
/// marks entries that count toward the window, bShow marks those currently inside it, and
/// tempFindIndex records the linkList position where the last lookup found the entry.
/// </summary>
public class LinkFriendsInfo
{
	public int active;
	public stINFO_FRIENDINFO friendInfo;
    public stINFO_MESSAGE    messageInfo;
    public stINFO_BLOCKFRIEND blockInfo;
	public GameObject linkObject;
	public bool bEnable;
	public bool bShow;
	/// <summary>
	/// Set by CalcStartPoint on every entry it places in the window; Reset clears it.
	/// </summary>
	public bool bReadyUpdate;
	public int tempFindIndex;

	public LinkFriendsInfo()
	{
		Reset();
	}

	public void Reset()
	{
		active = -1;
		friendInfo = null;
        messageInfo = null;
        blockInfo   = null;
		linkObject = null;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
}

public class FriendsListRecycler
{
    /// <summary>
    /// Size of both the grid array and the display window.
    /// </summary>
    private const int MAX_OBJECTS = 15;

    public int nSerial = 0;

	/// <summary>
	/// objectList is the pool and holds every entry ever created; linkList holds only the entries
	/// currently in the list, in display order.
	/// </summary>
	private List<LinkFriendsInfo> objectList;
	private List<LinkFriendsInfo> linkList;
	/// <summary>
	/// Index in linkList of the window's first entry, or -1 when no window is set. It is public, so
	/// an onAllLinkStepEvent handler can set it during EventAllLinkStepForSort.
	/// </summary>
	public int linkStartPoint;

	/// <summary>
	/// Filled from index 0 with no gaps: DeleteGridObject shifts later slots down, and
	/// GetEntryGridObjects counts only up to the first null.
	/// </summary>
	private GameObject[] GridObjects;

	public FriendsListRecycler(int totalObjectsAtStart)
    {
		objectList = new List<LinkFriendsInfo>(totalObjectsAtStart);
		for(int i=0; i<totalObjectsAtStart; i++) {
			LinkFriendsInfo info = new LinkFriendsInfo();
			objectList.Add(info);
        }

		// linkList is still null at this point, so ResetLink only creates an empty list.
		ResetLink();

        GridObjects = new GameObject[FriendsListRecycler.MAX_OBJECTS];
		ResetGridObjects();
    }

	// -------------------------------------------------------------------------------------------
    public delegate void ListRecyclerChangedEventHandler(int available, int total);
    /// <summary>
    /// Raised with the free entry count and the pool size whenever an entry is handed out or freed.
    /// </summary>
    public event ListRecyclerChangedEventHandler onListRecyclerChanged;

    public delegate void AllLinkStepEventHandler(int nID, LinkFriendsInfo info);
    public event AllLinkStepEventHandler onAllLinkStepEvent;

    public delegate void OnDeleteObjectEventHandler(GameObject obj);
	/// <summary>
	/// onDeleteObjectEventHandler fires for grid objects dropped by AutoRefreshGridObjects;
	/// onBreakObjectEventHandler fires for objects detached from entries that leave the window in
	/// CalcStartPoint.
	/// </summary>
	public event OnDeleteObjectEventHandler onDeleteObjectEventHandler;

	public delegate void OnBreakObjectEventHandler(GameObject obj);
	public event OnBreakObjectEventHandler onBreakObjectEventHandler;

    private void fireRecycledEvent()
    {
        // Reports free entries against pool size, for example 3 and 10 when seven of ten entries
        // are handed out.
        if (onListRecyclerChanged != null) {
            var available = from item in objectList
                            where item.active == -1
                            select item;

            onListRecyclerChanged(available.Count(), objectList.Count);
        }
    }
	// -------------------------------------------------------------------------------------------
    public LinkFriendsInfo nextFree
    {
        get
        {
            LinkFriendsInfo objectInfo = (from item in objectList
                               where item.active == -1
                               select item).FirstOrDefault();
            
            // The pool grows by one entry when every entry is in use, and it never shrinks.
            if (objectInfo == null)
            {
                objectInfo = new LinkFriendsInfo();
                objectList.Add(objectInfo);
            }

            // The entry is marked used before the event fires, so the reported free count already
            // excludes it.
            objectInfo.active = 0;
			fireRecycledEvent();

			return objectInfo;
        }
    }
	// -------------------------------------------------------------------------------------------
	// FREE OBJECT
    public void  freeObject(LinkFriendsInfo objectToFree)
    {
        if(objectToFree == null) {
            return;
        }

		// Only returns the entry to the pool; callers must remove it from linkList first, as the
		// Del methods do.
		objectToFree.Reset();

		fireRecycledEvent();
    }
	// -------------------------------------------------------------------------------------------
	public void ResetGridObjects()
	{
		for(int i=0; i<FriendsListRecycler.MAX_OBJECTS; i++) {
			GridObjects[i] = null;
		}
	}

	public void SetGridObject(int index, GameObject obj)
	{
		if(index < 0 || index >= FriendsListRecycler.MAX_OBJECTS) {
			Debug.Log("FriendsListRecycler:SetGridObject, #ERROR index=" + index);
			return;
		}

		GridObjects[index] = obj;
	}
 
	public GameObject GetGridObject(int index)
	{
		if(index < 0 || index >= FriendsListRecycler.MAX_OBJECTS) {
			Debug.Log("FriendsListRecycler:GetGridObject, #ERROR index=" + index);
			return null;
		}

		return GridObjects[index];
	}

	public void DeleteGridObject(GameObject obj)
	{
		for(int i=0; i<FriendsListRecycler.MAX_OBJECTS; i++)
		{
			if(GridObjects[i] == obj)
			{
				// Shifts later slots down to keep the array gap-free, so A, B, C with B removed
				// becomes A, C followed by nulls. Only the first matching slot is removed.
				for(int j=i+1; j<FriendsListRecycler.MAX_OBJECTS; j++) 
				{
					GridObjects[j-1] = GridObjects[j];
				}
				GridObjects[FriendsListRecycler.MAX_OBJECTS-1] = null;
				break;
			}
		}
	}

	public int GetEntryGridObjects()
	{
		int entry = 0;
		for(int j=0; j<FriendsListRecycler.MAX_OBJECTS; j++) 
		{
			if(GridObjects[j]!=null) {
				entry++;
			} else {
				break;
			}
		}
		return entry;
	}

	public int AutoRefreshGridObjects()
	{
		int hasNoLink=0;

		// Unlinked objects are collected first and deleted after the scan, because
		// DeleteGridObject shifts the same array this loop is walking.
		List<GameObject> noLinkObjects = new List<GameObject>();
		for(int j=0; j<FriendsListRecycler.MAX_OBJECTS; j++)
		{
			GameObject testObj = GridObjects[j];
			if(testObj == null)
				break;

			bool bHasLink = false;		

			lock(linkList) {
				for(int i=0; i<linkList.Count; i++)
				{
					if(linkList[i].linkObject == testObj) {
						bHasLink = true;
						break;
					}
				}
			}

			if(bHasLink == false) {
				noLinkObjects.Add(testObj);
				hasNoLink++;
			}
		}

		if(hasNoLink>0) {
			for(int i=0; i<noLinkObjects.Count; i++) {
				DeleteGridObject(noLinkObjects[i]);
				
				// The owner is told about each removal, and the return value is the number of
				// objects removed.
				if(onDeleteObjectEventHandler!=null)
					onDeleteObjectEventHandler(noLinkObjects[i]);
			}
		}

		return hasNoLink;
	}

	// -------------------------------------------------------------------------------------------
	// LINK
	public void ResetLink()
	{
		if(linkList != null)
		{
			lock(linkList)
			{
				// Every linked entry goes back to the pool before the list is replaced.
				for(int i=0; i<linkList.Count; i++) {
					LinkFriendsInfo linkFriendInfo = linkList[i];
					freeObject(linkFriendInfo);
				}
			}
		}
		linkList = new List<LinkFriendsInfo>( );
		linkStartPoint = -1;
	}

	public int AddLink(LinkFriendsInfo srd)
	{
		// A null entry is not added, and 0 is returned.
		if(srd == null)
			return 0;

		lock(linkList) {
			linkList.Add(srd);
		}		
		
		return linkList.Count - 1;
	}

	/// <summary>
	/// Removes the matching entry from linkList, then returns it to the pool; an unknown ID changes
	/// nothing.
	/// </summary>
	public void DelFriendLink(string szID)
	{
		LinkFriendsInfo linkInfo = FindFriendLink(szID);
        if(linkInfo != null)
        {
			lock(linkList) {
				linkList.Remove(linkInfo);
			}

			freeObject(linkInfo);
        }
	}

    public void DelMessageLink(int hix, int lix)
    {
        LinkFriendsInfo linkInfo = FindMessageLink(hix, lix);
        if(linkInfo != null)
        {
			lock(linkList) {
				linkList.Remove(linkInfo);
			}

			freeObject(linkInfo);
        }
    }

    public void DelBlockLink(int hix, int lix)
    {
        LinkFriendsInfo linkInfo = FindBlockLink(hix, lix);
        if(linkInfo != null)
        {
			lock(linkList) {
				linkList.Remove(linkInfo);
			}

			freeObject(linkInfo);
        }
    }

	/// <summary>
	/// Linear search that returns the first match and records its position in tempFindIndex. Every
	/// entry in linkList must carry friendInfo, because it is read without a null check.
	/// FindMessageLink and FindBlockLink do the same with messageInfo and blockInfo, matching on
	/// the high and low index pair.
	/// </summary>
	public LinkFriendsInfo FindFriendLink(string szID) {
		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if(info.friendInfo.stFRIENDPROFILE.szID.Equals(szID)) {
					info.tempFindIndex = i;
					return info;
				}
			}
		}
		return null;
	}

	public LinkFriendsInfo FindMessageLink(int hIdx, int lIdx)	{
		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if((info.messageInfo.nHMSGIDX == hIdx) && (info.messageInfo.nLMSGIDX == lIdx)) {
					info.tempFindIndex = i;
					return info;
				}
			}
		}
		return null;
	}

	public LinkFriendsInfo FindBlockLink(int hIdx, int lIdx) {
		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if((info.blockInfo.nHIDX == hIdx) && (info.blockInfo.nLIDX == lIdx)) {
					info.tempFindIndex = i;
					return info;
				}
			}
		}
		return null;
	}

	public LinkFriendsInfo FindLink(GameObject obj) 
	{
		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if(info.linkObject == obj) {
					info.tempFindIndex = i;
					return info;
				}
			}
		}		
		return null;
	}

	public int GetEntryLink()
	{
		return linkList.Count;
	}

	/// <summary>
	/// Counts entries that are both enabled and inside the window.
	/// </summary>
	public int GetShowEntryLink()
	{
		int entry = 0;
		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				if(linkList[i].bEnable && linkList[i].bShow)
					entry++;
			}
		}
		return entry;
	}
	
	public LinkFriendsInfo GetLinkInfoOfIndex(int index)
	{
		if(index < linkList.Count) {
			return linkList[index];
		}

		Debug.Log("FriendsListRecycler:GetLinkInfoOfIndex, #ERROR index=" + index);
		return null;
	}

	/// <summary>
	/// Returns -1 for null or for an entry that is not in linkList.
	/// </summary>
	public int GetIndexOfLink(LinkFriendsInfo info)
	{
		if(info == null) {
			Debug.Log("FriendsListRecycler:GetIndexOfLink, #ERROR info == null");
			return -1;
		}

		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				if(linkList[i] == info)
					return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Clears linkStartPoint, refreshes tempFindIndex for each entry and passes the entry to
	/// onAllLinkStepEvent with ID 1. A handler may set linkStartPoint; if none does, the window
	/// starts at 0. A handler must be subscribed before this is called.
	/// </summary>
	public void EventAllLinkStepForSort()
	{
		lock(linkList) {
			linkStartPoint = -1;
			for(int i=0; i<linkList.Count; i++) {
				linkList[i].tempFindIndex = i;
				onAllLinkStepEvent(1, linkList[i]);
			}

			if(linkStartPoint == -1) {
				linkStartPoint = 0;
			}
		}
	}

	/// <summary>
	/// Counts shown entries from the window start up to, but not including, info. For example,
	/// start 2 with entry 2 shown, 3 hidden, 4 shown and info at 5 gives 2. Returns 0 when there is
	/// no window, for null, and when info is the first entry; an out-of-range result is only
	/// logged.
	/// </summary>
	public int GetShowIndex(LinkFriendsInfo info)
	{
		if(info == null || linkStartPoint == -1)
			return 0;

		int showIndex = 0;

		lock(linkList) {
			for(int i=linkStartPoint; i<linkList.Count; i++) {
				if(linkList[i] == info)
					break;

				if(linkList[i].bShow)
					showIndex++;
			}
		}

		if(showIndex < 0 || showIndex >= FriendsListRecycler.MAX_OBJECTS) {
			Debug.Log("FriendsListRecycler:GetShowIndex, #ERROR index=" + showIndex);
		}

		return showIndex;
	}

	/// <summary>
	/// Inverse of GetShowIndex: walks the shown entries from the start point and returns the one at
	/// position index, or null if there are not that many.
	/// </summary>
	public LinkFriendsInfo GetRoomInfoOfShowIndex(int index)
	{
		if(linkStartPoint == -1) {
			return null;
		}

		int showIndex = 0;

		lock(linkList) {
			for(int i=linkStartPoint; i<linkList.Count; i++) {
				if(linkList[i].bShow) {
					if(showIndex == index)
						return linkList[i];
					showIndex++;
				}
			}
		}

		return null;
	}

	/// <summary>
	/// True when info is enabled and falls within the first 15 enabled entries from the start
	/// point; with no start point, any enabled entry counts. The target is checked before entries
	/// are counted, so fifteen enabled entries ahead of it push it out.
	/// </summary>
	public bool isShowArea(LinkFriendsInfo info)
	{
		int startPoint = linkStartPoint;

		if(info.bEnable == false)
			return false;

		if(startPoint < 0)
			return true;

		lock(linkList) {
			int entry = 0;
			for(int i=startPoint; i<linkList.Count; i++) {
				if(linkList[i] == info)
					return true;
				if(linkList[i].bEnable) {
					entry++;
					if(entry >= FriendsListRecycler.MAX_OBJECTS)
						break;
				}
			}
		}
	
		return false;
	}

	/// <summary>
	/// When info is the window's first entry, the start moves to the next enabled entry after it;
	/// the resulting start point is returned.
	/// </summary>
	public int AutoRepositionStartPoint(LinkFriendsInfo info)
	{
		if(linkStartPoint != -1) {
			if(isStartPoint(info)) {
				linkStartPoint = GetNextEnableIndex(linkStartPoint);
				if(linkStartPoint == -1)
					linkStartPoint = GetBackEnableIndex(linkStartPoint);
			}
		}
		return linkStartPoint;
	}

	/// <summary>
	/// Places the window at the first enabled entry, or sets it to -1 if no entry is enabled.
	/// </summary>
	public int ResetFindStartPoint()
	{
		linkStartPoint = -1;

		lock(linkList) {
			for(int i=0; i<linkList.Count; i++) {
				if(linkList[i].bEnable) {
					linkStartPoint = i;
					break;
				}
			}
		}

		return linkStartPoint;
	}

	public bool isFirstStartPoint() 
	{
		// True when no enabled entry lies before the start, which includes a start of 0 or -1.
		if(GetBackEnableIndex(linkStartPoint) == -1)
			return true;
		return false;
	}

	public bool isStartPoint(LinkFriendsInfo info)
	{
		if(linkStartPoint >= 0 && linkList[linkStartPoint] == info)
			return true;
		return false;
	}

    public bool isShowFriend(string szID)
    {
        LinkFriendsInfo info = FindFriendLink(szID);
        // Unknown or disabled friends report false.
        if(info != null && info.bEnable)
            return info.bShow;
        
        return false;
    }

	/// <summary>
	/// Counts enabled entries after cur, stopping at maxCount. For example, cur 4 with enabled
	/// entries at 5, 7 and 9 and maxCount 2 gives 2.
	/// </summary>
	public int GetNextEnableCountOnMax(int cur, int maxCount)
	{
		int count = 0;

		if(cur < linkList.Count-1) {
			lock(linkList) {
				for(int i=cur+1; i<linkList.Count; i++) {
					LinkFriendsInfo info = linkList[i];

					if(info.bEnable) {
						count++;
						if(count >= maxCount)
							break;
					}
				}
			}
		}		

		return count;
	}

	/// <summary>
	/// Same count, walking from cur - 1 toward index 0.
	/// </summary>
	public int GetBackEnableCountOnMax(int cur, int maxCount)
	{
		int count = 0;

		if(cur > 0) {
			lock(linkList) {
				for(int i=cur-1; i>=0; i--) {
					LinkFriendsInfo info = linkList[i];
					if(info.bEnable) {
						count++;
						if(count >= maxCount)
							break;
					}
				}
			}
		}	

		return count;
	}

	/// <summary>
	/// Advances the start by count enabled entries; for example, start 3 and count 2 with enabled
	/// entries at 5, 6 and 8 moves it to 6. If fewer than count enabled entries follow, the start
	/// stays where it was.
	/// </summary>
	public int MoveNextLikeStartPoint(int count)
	{
		if(linkStartPoint == -1) {
			Debug.Log("FriendsListRecycler:MoveNextLikeStartPoint, #ERROR linkStartPoint == -1");
			return -1;
		}

		if(linkStartPoint < linkList.Count - 1 && count > 0) {
			lock(linkList) {
				for(int i=linkStartPoint+1; i<linkList.Count; i++) {
					LinkFriendsInfo info = linkList[i];
					if(info.bEnable) {
						count--;
						if(count <= 0) {
							linkStartPoint = i;
							break;
						}
					}
				}
			}
		}
		
		return linkStartPoint;
	}

	/// <summary>
	/// Mirror of MoveNextLikeStartPoint that walks backward.
	/// </summary>
	public int MoveBackLikeStartPoint(int count)
	{
		if(linkStartPoint == -1) {
			Debug.Log("FriendsListRecycler:MoveBackLikeStartPoint, #ERROR linkStartPoint == -1");
			return -1;
		}

		if(linkStartPoint > 0 && count > 0) {
			lock(linkList) {
				for(int i=linkStartPoint-1; i>=0; i--) {
					LinkFriendsInfo info = linkList[i];
					if(info.bEnable) {
						count--;
						if(count <= 0) {
							linkStartPoint = i;
							break;
						}
					}
				}
			}
		}
		
		return linkStartPoint;
	}

	/// <summary>
	/// Tests a move without making it. Returns true only if a forward move of moveCount enabled
	/// entries is possible and at least maxCount enabled entries, the new start included, lie from
	/// there to the end.
	/// </summary>
	public bool CheckNextEnableRoomInfos(int moveCount, int maxCount)
	{
		int startPoint = linkStartPoint;

		if(startPoint == -1) {
			Debug.Log("FriendsListRecycler:CheckBackEnableRoomInfos, #ERROR startPoint == -1");
			return false;
		}

		if(startPoint < linkList.Count-1 && moveCount > 0) {
			lock(linkList) {
				for(int i=startPoint+1; i<linkList.Count; i++) {
					LinkFriendsInfo info = linkList[i];
					if(info.bEnable) {
						moveCount--;
						if(moveCount <= 0) {
							startPoint = i;
							int entry  = 0;
							for(int j=startPoint; j<linkList.Count; j++)
							{
								if(linkList[j].bEnable) {
									entry++;
									if(entry >= maxCount) {
										return true;
									}
								}
							}
							break;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Backward version: the candidate start is found by walking back, but the maxCount enabled
	/// entries are still counted forward from it.
	/// </summary>
	public bool CheckBackEnableRoomInfos(int moveCount, int maxCount)
	{
		int startPoint = linkStartPoint;

		if(startPoint == -1) {
			Debug.Log("FriendsListRecycler:CheckBackEnableRoomInfos, #ERROR startPoint == -1");
			return false;
		}

		if(startPoint > 0 && moveCount > 0) {
			lock(linkList) {
				for(int i=startPoint-1; i>=0; i--) {
					LinkFriendsInfo info = linkList[i];
					if(info.bEnable) {
						moveCount--;
						if(moveCount <= 0) {
							startPoint = i;
							int entry  = 0;
							for(int j=startPoint; j<linkList.Count; j++)
							{
								if(linkList[j].bEnable) {
									entry++;
									if(entry >= maxCount) {
										return true;
									}
								}
							}
							break;
						}
					}
				}
			}
		}

		return false;
	}
	
	/// <summary>
	/// Returns the nearest enabled index after cur, or -1. The Back, Show and Hide variants differ
	/// only in direction and in also requiring bShow to be set or clear.
	/// </summary>
	private int GetNextEnableIndex(int cur)
	{
		int find = -1;

		if(cur < linkList.Count-1)
		{
			for(int i=cur+1; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable) {
					find = i;
					break;
				}
			}
		}

		return find;
	}

	private int GetBackEnableIndex(int cur)
	{
		int find = -1;

		if(cur > 0)
		{
			for(int i=cur-1; i>=0; i--) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable) {
					find = i;
					break;
				}
			}
		}

		return find;
	}

	private int GetNextShowIndex(int cur)
	{
		int find = -1;

		if(cur < linkList.Count-1)
		{
			for(int i=cur+1; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable && info.bShow) {
					find = i;
					break;
				}
			}
		}

		return find;
	}

	private int GetBackShowIndex(int cur)
	{
		int find = -1;

		if(cur > 0)
		{
			for(int i=cur-1; i>=0; i--) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable && info.bShow) {
					find = i;
					break;
				}
			}
		}

		return find;
	}
	
	private int GetNextHideIndex(int cur)
	{
		int find = -1;

		if(cur < linkList.Count-1)
		{
			for(int i=cur+1; i<linkList.Count; i++) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable && info.bShow==false) {
					find = i;
					break;
				}
			}
		}

		return find;
	}

	private int GetBackHideIndex(int cur)
	{
		int find = -1;

		if(cur > 0)
		{
			for(int i=cur-1; i>=0; i--) {
				LinkFriendsInfo info = linkList[i];
				if(info.bEnable && info.bShow==false) {
					find = i;
					break;
				}
			}
		}

		return find;
	}

	/// <summary>
	/// Rebuilds the window from startPoint in three passes. First, shown entries before startPoint
	/// are hidden, reported through onBreakObjectEventHandler and unlinked from their object.
	/// Second, up to 15 enabled entries from startPoint are marked shown and ready for update.
	/// Third, shown entries after the 15th are released the same way as in the first pass.
	/// </summary>
	public void CalcStartPoint(int startPoint)
	{
		if(linkList == null)
			return;

		if(linkList.Count == 0)
			return;

		// An unset start point leaves all flags untouched.
		if(startPoint == -1)
			return;

		lock(linkList) {
			for(int i=0; i<startPoint; i++) {
				if(linkList[i].bShow) {
					linkList[i].bShow = false;
					if(onBreakObjectEventHandler!=null)
						onBreakObjectEventHandler(linkList[i].linkObject);

					linkList[i].linkObject = null;
				}
			}
		}

		int cur = 0;
		int pos = 0;

		lock(linkList) {
			for(int i=startPoint; i<linkList.Count; i++)
			{
				cur = i;
				if(linkList[i].bEnable) {
					linkList[i].bShow = true;
					linkList[i].bReadyUpdate = true;
					pos++;

					if(pos>= FriendsListRecycler.MAX_OBJECTS) {
						break;
					}
				}
			}
		}

		// cur is the last index visited; for example, with 20 enabled entries and start 0 the loop
		// stops at 14, so entries 15 to 19 are released.
		cur++;
		if(cur >= linkList.Count) {
			return;
		}

		if(pos < FriendsListRecycler.MAX_OBJECTS) {
			return;
		}

		lock(linkList) {
			for(int i=cur; i<linkList.Count; i++)
			{
				if(linkList[i].bShow) {
					linkList[i].bShow = false;
					if(onBreakObjectEventHandler!=null)
						onBreakObjectEventHandler(linkList[i].linkObject);
					
					linkList[i].linkObject = null;
				}
			}
		}
	}
}
